// What a quest cell asks for (mQuestCell.type)
public static class QuestPartType
{
	/// <summary>
	/// Cell types count from 1, so a type of 0 in the economy matches none of these.
	/// </summary>
	public const int Flying = 1;
	public const int Paw = 2;
	public const int Prize = 3;
	public const int Chip = 4;
	public const int Karma = 5;
	public const int Level = 6;
	public const int CoinScored = 7;
	public const int Diamonds = 8;
	public const int Combo = 9;
	public const int Spin = 10;
	public const int Ability = 11;
}

/// <summary>
/// gEconomy.Fill reads rewardType with Enum.Parse, so the economy must spell these names exactly.
/// </summary>
public enum QuestRewardTypes
{
	Coins,
	Token,
	Potion
}
