public class mWelcomeBackDialogInfo
{
	public int earnedCoins;
	public int incentiveCoins;
	public int level;
	public int currentCoins;
	public int xpToNextLevel;
	public int regenLimit;
	public int playRegenTime;
	public int offlineRegenTime;
	public int spinTokensToAward;
}
