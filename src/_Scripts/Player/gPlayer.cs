// The old save's data (before cMasterPrefs), as cPlayerPrefs loads it
public static class gPlayer
{
	public static mPlayer data;
	public static mPlayerExt dataExt;
	public static mPlayerExt2 dataExt2;
	public static mStoredPrizes storedPrizes;
}
