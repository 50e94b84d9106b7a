using System.Collections.Generic;
using UnityEngine;

// The running game's state and tuning: what is kept while the game runs and not in the save.
public static class gSimulation
{
	public enum Platform
	{
		Editor,
		Android,
		iOS,
		Amazon
	}

	public static Platform platform = Platform.Editor;
	public static string releaseVersion = "1.0";

	public static bool isDevelopmentBuild = Debug.isDebugBuild;
	public static bool isMenuOpened = false;
	public static bool isMenuRedirected = false;
	public static bool mainSceneUnloaded = false;
	public static bool isZombiedlgShownOnTap = false;
	public static bool collectPortalCoins = false;

	public static string crashMailTo = "mailto:support@coinpartyzombies.example?subject=Crash%20report&body=_OS_%0A_Version_%0A_Platform_%0A_DID_%0A_Level_%0A_CALLSTACK_";
	public static string supportMailTo = "mailto:support@coinpartyzombies.example?subject=Feedback&body=_OS_%0A_Version_%0A_Platform_%0A_DID_%0A_Level_";
	public static string helpURL = "http://help.coinpartyzombies.example/";

	// dozer
	public static float dozerSpeed = 1.0f;
	public static float dozerSpeedFast = 2.0f;
	public static float dozerBackSpeed = 1.0f;
	public static float dozerMaxPos = 1.0f;
	public static float megaKarmaLevelUnit = 0.25f;
	public static float megaUpgradeUnit = 0.1f;

	// tap limiter: five drops, refilled one at a time once the player waits
	public static gConstants.LimiterModes limiterMode = gConstants.LimiterModes.writeFreeMode;
	public static int limiterCount = 5;
	public static float limiterWaitTime = 1.0f;
	public static float limiterFillInterval = 0.5f;
	public static float limiterWaitingStartStamp = 0f;
	public static float limiterLastFillStamp = 0f;

	// coin regen
	public static int fixedOnlineRegenRate = 30;
	public static int regenTimer = 30;
	public static float regenTimerLastUpdateStamp = 0f;
	public static int regenCoins = 0;
	public static int incentiveCoins = 0;
	public static double difLastTimeStamp = 0;

	// table
	public static List<mTableInstance> tableItems_Ocean = new List<mTableInstance>();
	public static List<mlevelupReward> levelupRewards = new List<mlevelupReward>();
	public static int tableSpecialCoinCount = 0;
	public static int spinTokenCount = 0;
	public static float zombieTrigger = 50f;
	public static float prizeFloatSpeed = 0.01f;
	public static float prizeRotSpeed = 2f;

	// XP blast-outs are muted for a while after the coin counter overflows
	public static float xpMuteStamp = 0f;
	public static float xpMuteTime = 1.0f;
}
