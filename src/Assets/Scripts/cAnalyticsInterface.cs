using UnityEngine;

// The game's analytics events; with no analytics service here they go to the log.
public static class cAnalyticsInterface
{
	public static int coinsBanked;
	public static int coinsGuttered;

	public static void BankFree()
	{
		Debug.Log("Analytics: BankFree opened, coins banked " + coinsBanked + ", guttered " + coinsGuttered);
	}

	public static void BankFreeEarned(string source, string item, int amount)
	{
		Debug.Log("Analytics: BankFreeEarned " + source + " " + amount + " " + item);
	}
}
