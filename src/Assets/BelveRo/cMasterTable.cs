// Upgrade ids of the coin lab
public static class cMasterTable
{
	/// <summary>
	/// First and last bound the coin upgrade ids, 1 to 10 inclusive.
	/// </summary>
	public const int CONST_COIN_UPGRADE_FIRST = 1;
	public const int CONST_COIN_UPGRADE_MAGNET = 3;
	public const int CONST_COIN_UPGRADE_LAST = 10;

	/// <summary>
	/// The karma potion dialog passes the tornado's 5 to cUpgradesData.IsCorrespondingCardUnlocked.
	/// </summary>
	public const int CONST_PROPERTY_TORNADO = 5;
	public const int CONST_PROPERTY_PIGME = 7;
	public const int CONST_PROPERTY_ANGRY_MONKEY = 8;
	public const int CONST_PROPERTY_FENCE = 9;
	public const int CONST_PROPERTY_SPIRIT = 10;

	public const int CONST_SPECIAL_UPGRADE_FIRST = 1;
	public const int CONST_SPECIAL_UPGRADE_LAST = 4;
}
