// A reward spawned on the table at a level up (cData.SpawnLevelupReward).
public class mlevelupReward
{
	public enum RewardType
	{
		token,
		coins25,
		potion,
		chips
	}

	public RewardType rewardType;
	public int chipId;
}
