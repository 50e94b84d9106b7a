/*
 * Each Validate call counts one step towards all five tiers of its group, whether or not the
 * player is signed in. The score and both screens go to PlayGameServices only when signed in, and
 * the Show methods start sign-in otherwise.
 */
using System.Collections.Generic;

// The coin score leaderboard and the achievements on Play Games. Achievement progress is kept in the save;
// an achievement whose steps are all done is unlocked on Play Games when the player is signed in.
public static class cLeaderboards
{
	private const string LEADERBOARD_COIN_SCORE = "leaderboard_coin_score";
	private const int TIERS = 5;

	private enum AchievementGroup
	{
		LevelUp,
		Coins,
		WinADiamond,
		QuestCards,
		Slot,
		UpgradeChips
	}

	// Steps of each group's achievements, easiest first; achievement id = group * TIERS + tier.
	private static readonly int[][] achievementSteps = new int[][]
	{
		new int[] { 5, 10, 25, 50, 100 },
		new int[] { 1000, 10000, 50000, 100000, 1000000 },
		new int[] { 1, 5, 10, 25, 50 },
		new int[] { 1, 10, 25, 50, 70 },
		new int[] { 10, 50, 100, 500, 1000 },
		new int[] { 1, 10, 25, 50, 100 }
	};

	public static void ReportCoinScore()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.submitScore(LEADERBOARD_COIN_SCORE, cMasterPrefs.Instance.CoinScore);
		}
	}

	/// <summary>
	/// Signed out, a tap starts sign-in instead of opening the board.
	/// </summary>
	public static void ShowLeaderboard()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.showLeaderboard(LEADERBOARD_COIN_SCORE);
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	public static void ShowAchievements()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.showAchievements();
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	#region Achievements
	public static void ValidateLevelUpAchievement()
	{
		AdvanceAchievements(AchievementGroup.LevelUp);
	}

	public static void ValidateCoinsAchievement()
	{
		AdvanceAchievements(AchievementGroup.Coins);
	}

	public static void ValidateWinADiamondAchievement()
	{
		AdvanceAchievements(AchievementGroup.WinADiamond);
	}

	public static void ValidateQuestCardsAchievement()
	{
		AdvanceAchievements(AchievementGroup.QuestCards);
	}

	public static void ValidateSlotAchievement()
	{
		AdvanceAchievements(AchievementGroup.Slot);
	}

	public static void ValidateUpgradeChipsAchievement()
	{
		AdvanceAchievements(AchievementGroup.UpgradeChips);
	}

	/// <summary>
	/// Starting from zero, the tenth ValidateLevelUpAchievement holds tier 0 at its cap of 5,
	/// brings tier 1 to 10 and unlocks achievement_1, and leaves tier 2 at 10 of 25.
	/// </summary>
	private static void AdvanceAchievements(AchievementGroup group)
	{
		Dictionary<int, int> achievements = cMasterPrefs.Instance.Achievements;
		for (int tier = 0; tier < TIERS; tier++)
		{
			// Ids run 0 to 29, e.g. Coins tier 2 is 1 × 5 + 2 = 7; the saved dictionary needs
			// every key, or the lookup throws.
			int id = (int)group * TIERS + tier;
			int steps = achievementSteps[(int)group][tier];
			if (achievements[id] < steps)
			{
				achievements[id]++;
			}
			// This is true again on every later call, so a tier reached while signed out unlocks
			// at its group's next step once signed in.
			if (achievements[id] == steps && PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("achievement_" + id);
			}
		}
		cMasterPrefs.Instance.Achievements = achievements;
	}
	#endregion
}
