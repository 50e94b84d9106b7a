/*
 * Holds the game's economy rules as static helpers over the player state in cMasterPrefs, the
 * runtime state in gSimulation and the tuning tables in gEconomy. XP adders raise cMasterPrefs XP
 * and then call CheckLevelUp, which advances at most one level per call. Upgrade effects are read
 * from gEconomy dictionaries keyed by type id and upgrade level. Several karma effects choose the
 * row column from the current table's karma fill. The limiter and regen timers advance only when
 * their update methods are called, by comparing Time.time with stamps stored in gSimulation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DebugUtility;

//connects the logic into the data manage right here. [where all the lightweight instances live]
//cData should only carry out the actual stuff [the logging -- handled else where]
public static class cData
{
    // Remaining amount of ASL game can give out as virtual-coins-from-prize-game
    public static int PrizeCoinLimit = 0;

    /// <summary>
    /// Indexed directly by chip id in GetNameStringForId. Ids 0 and 1 share the same key, and an id
    /// outside 0..9 yields an empty name there.
    /// </summary>
    static string [] CoinNameStrings = new string[]{"KEY_GOLD_BAR_CHIP", "KEY_GOLD_BAR_CHIP", "Mad Magnet", "KEY_KARMA_CHIP", "KEY_BLITZ_CHIP", "KEY_COMET_CHIP", "KEY_PORTAL_CHIP", "KEY_PRIZE_CHIP", "KEY_BUCK_CHIP", "KEY_JOKER_CHIP"};

    /// <summary>
    /// Indexed only through GetKarmaUpgradeName, which can redirect ids 6, 7 and 8 to the super
    /// entries at positions 10, 11 and 12 once the matching quest card is revealed.
    /// </summary>
    static string [] KarmaNameStrings = new string[]{
        "Coin Shield",      //UPGRADE VALUES/COST RATIOS DIDN'T CHANGE, ID ORDER CHANGED - CELL ORDER IN CSV
        "Coin Quake",
        "Mega Dozer",
        "Coin Cannon",
        "Coin Tornado",
        "KEY_CANDY_HAMMER",
        "KEY_GUM_BALLS",
        "KEY_MEGA_DOZER",
        "KEY_LOLLY_WALL",
        "KEY_COCA_WIND",
        "KEY_SUPER_GUM_BALLS",
        "KEY_SUPER_MEGA_DOZER",
        "KEY_SUPER_LOLLY_WALL" };

	/// <summary>
	/// Indexed directly by special upgrade id in GetNameStringForId.
	/// </summary>
	static string [] SpecialsNameStrings = new string[]{"KEY_OFFLINE_REGEN", "KEY_MAX_REGEN", "Prize Luck", "KEY_CHIPS_LUCK"};

    /// <summary>
    /// Reopens the allowance that AddPrizeDropperCoins caps at three grants.
    /// </summary>
    public static void ResetPrizeCoinLimit()
    {
        PrizeCoinLimit = 0;
    }

	/// <summary>
	/// XP is withheld while no more than xpMuteTime seconds have passed since xpMuteStamp. The
	/// level check still runs, so a call can return true from XP gained earlier.
	/// </summary>
	public static bool AddBasicCoinCollectXP()
	{
		int xpAmount = gEconomy.generalSettings.coinsToXP ; 
		
		if(Time.time - gSimulation.xpMuteStamp > gSimulation.xpMuteTime)
		{
			cMasterPrefs.Instance.XP += xpAmount;
		}
		return CheckLevelUp();
	}
	
	/// <summary>
	/// Same mute rule as AddBasicCoinCollectXP, with the amount taken from specialToXP.
	/// </summary>
	public static bool AddSpecialCollectionXP()
	{
		int xpAmount = gEconomy.generalSettings.specialToXP  ; 
		
		if(Time.time - gSimulation.xpMuteStamp > gSimulation.xpMuteTime)
		{
			cMasterPrefs.Instance.XP += xpAmount;
		}
		return CheckLevelUp();
	}
	
	/// <summary>
	/// Same mute rule, but the caller supplies the amount.
	/// </summary>
	public static bool AddXPCoinCollectXP(int xpToAdd)
	{
		if(Time.time - gSimulation.xpMuteStamp > gSimulation.xpMuteTime)
		{
			cMasterPrefs.Instance.XP += xpToAdd;
		}
		return CheckLevelUp();
	}
	
	/// <summary>
	/// Unlike the collect methods, reward XP ignores the mute window and is always added.
	/// </summary>
	public static bool AddRewardXP(int xpToAdd)
	{
		{
			cMasterPrefs.Instance.XP += xpToAdd;
		}
		return CheckLevelUp();
	}
	
	/// <summary>
	/// Level 999 is the cap and returns false, and gEconomy.levels needs an entry for Level + 1.
	/// The test is strict and only one level is gained per call. With Level 4 and levels[5].exp at
	/// 100, XP 100 stays at level 4, XP 101 moves to 5, and XP far past levels[6] still reaches
	/// only 5 on this call.
	/// </summary>
	public static bool CheckLevelUp()
	{
		if(cMasterPrefs.Instance.Level == 999) //i.e. max level
			return false;
		
		float nextLevelXPThreshold = gEconomy.levels[cMasterPrefs.Instance.Level + 1].exp;
		
		if(cMasterPrefs.Instance.XP > nextLevelXPThreshold)
		{	
			cMasterPrefs.Instance.Level++;
			
			cLeaderboards.ValidateLevelUpAchievement();

			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the fraction of the way from the current level's threshold to the next; thresholds
	/// 200 and 300 with XP 250 give 0.5. At level 999 there is no next entry, so the next threshold
	/// is XP plus the size of the last level step.
	/// </summary>
	public static float GetXPProgress()
	{
		float prevLevelXPThreshold = gEconomy.levels[cMasterPrefs.Instance.Level].exp;
		float nextLevelXPThreshold;
        if (cMasterPrefs.Instance.Level != 999)
        {
            nextLevelXPThreshold = gEconomy.levels[cMasterPrefs.Instance.Level + 1].exp;
        }
        else
        {
            nextLevelXPThreshold = (float)cMasterPrefs.Instance.XP + (gEconomy.levels[cMasterPrefs.Instance.Level].exp-gEconomy.levels[cMasterPrefs.Instance.Level - 1].exp);
        }
		
		// Clamped from below at 0.05, so XP 201 in the example above gives 0.05 instead of 0.01.
		return Mathf.Max (0.05f, (cMasterPrefs.Instance.XP - prevLevelXPThreshold) / (nextLevelXPThreshold - prevLevelXPThreshold));
			
	}
	
	/// <summary>
	/// Spends one limiter charge and restarts the wait. UpdateLimiter then moves from writeWaitMode
	/// to waitingFillMode once limiterWaitTime has passed.
	/// </summary>
	public static void DecLimiter()
	{		
		gSimulation.limiterMode = gConstants.LimiterModes.writeWaitMode;
		gSimulation.limiterWaitingStartStamp = Time.time;
		gSimulation.limiterCount--;
	}
	
	/// <summary>
	/// Refills one charge per limiterFillInterval while in waitingFillMode, and switches to
	/// writeFreeMode when the count reaches exactly 5. Returns true only on a call that added a
	/// charge.
	/// </summary>
	public static bool UpdateLimiter()
	{
		bool limiterFillUpdatedThisFrame = false;
		if(gSimulation.limiterMode == gConstants.LimiterModes.writeWaitMode)
		{
			float time = Time.time;
			float timePassed = time - gSimulation.limiterWaitingStartStamp;
			if(timePassed > gSimulation.limiterWaitTime)
			{
				gSimulation.limiterMode = gConstants.LimiterModes.waitingFillMode; 
			}
			
		}
		else if(gSimulation.limiterMode == gConstants.LimiterModes.waitingFillMode )
		{
			float time = Time.time;
			// The interval is measured from the last fill, not from entering fill mode, so the
			// first charge can arrive on the first call after the wait ends.
			float timePassed = time - gSimulation.limiterLastFillStamp;
			if(timePassed > gSimulation.limiterFillInterval )
			{
				gSimulation.limiterCount++;
				gSimulation.limiterLastFillStamp = time;
				limiterFillUpdatedThisFrame = true;
				if(gSimulation.limiterCount == 5)
				{
					gSimulation.limiterMode = gConstants.LimiterModes.writeFreeMode;
				}
			}
		}
		
		return limiterFillUpdatedThisFrame;
	}
	
	/// <summary>
	/// Counts down by one on each call made more than a second after the previous tick, and a
	/// longer gap still removes only one. When the count passes 0 it wraps to the online regen
	/// rate, so with rate 10 the values run 10, 9 ... 0 and then 10 again instead of -1.
	/// </summary>
	public static int DecRegenTimer()
	{
		float time = Time.time;
		float timePassed = time - gSimulation.regenTimerLastUpdateStamp;
		if(timePassed > 1.0f)
		{
			gSimulation.regenTimer--;
			gSimulation.regenTimerLastUpdateStamp = time;
			if(gSimulation.regenTimer == -1)
			{
				gSimulation.regenTimer = GetOnlineRegenRate();
				gSimulation.regenTimerLastUpdateStamp = time;
			}
		}
		
		return gSimulation.regenTimer;
	}
	
	public static int GetXPForXPCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.XP);
		// Upgrade rows are keyed by type id, an underscore and the level, so type 2 at level 3
		// gives "2_3". Each gEconomy upgrade lookup in this class uses this key shape.
		string upgradeID = (int) gConstants.ChipType.XP + "_" + level;
		int xpFromXPCoin = (int)(gEconomy.upgradesChip[upgradeID].value1);
		
		return xpFromXPCoin;
	}
	
	public static float GetKarmaForKarmaCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Karma);
		string upgradeID = (int) gConstants.ChipType.Karma + "_" + level;
		// value1 is scaled by 100, so a table value of 0.15 gives 15.
		float karmaFromKarmaCoin = (gEconomy.upgradesChip[upgradeID].value1 * 100.0f);
		
		return karmaFromKarmaCoin;
	}
	
	public static float GetGoldBarCoinPercentage()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Bonus);
		string upgradeID = (int) gConstants.ChipType.Bonus + "_" + level;
		float goldBarPercentageFromGoldBarCoin = (gEconomy.upgradesChip[upgradeID].value1 );
		
		return goldBarPercentageFromGoldBarCoin;
	}
	
	public static int GetDollarsForPremiumCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Premium);
		string upgradeID = (int)gConstants.ChipType.Premium + "_" + level;
		// value1 is the chance of a double payout: with 0.25, a random value below 0.25 returns 2
		// and anything else returns 1.
		float chanceFor2x = (gEconomy.upgradesChip[upgradeID].value1 );
		float value = UnityEngine.Random.value;
		int result = 0;
		if(value < chanceFor2x)
		{
			result = 2;
		}
		else
		{
			result = 1;
		}
		
		return result;
	}
	
	public static int GetCoinsForBlitzCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Blitz);
		string upgradeID = (int)gConstants.ChipType.Blitz + "_" + level;
		int coinsFromBlitzCoin = (int)(gEconomy.upgradesChip[upgradeID].value1);
		
		return coinsFromBlitzCoin;
	}
	
	public static float GetTimeForPortalCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.SidePortal);
		string upgradeID = (int) gConstants.ChipType.SidePortal + "_" + level;
		float timeFromPortalCoin = (gEconomy.upgradesChip[upgradeID].value1);
		
		return timeFromPortalCoin;
	}
	
	public static float GetPushForMegaDozer()
	{
		// The multiplier below is 3 at or above maxKarma, 2 at or above midKarma, and 1 otherwise.
		float targetKarma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.MegaDozer);
		int pushMultiplyer = 1;
       
		if(targetKarma >= gEconomy.generalSettings.maxKarma)
		{
			pushMultiplyer = 3;
		}
		else if(targetKarma >= gEconomy.generalSettings.midKarma)
		{
			pushMultiplyer = 2;
		}
		// For example, dozerMaxPos 5, megaKarmaLevelUnit 0.5, megaUpgradeUnit 0.2, mid karma and
		// upgrade level 3 give 5 + 1 + 0.6 = 6.6.
		float dozerPush = gSimulation.dozerMaxPos + ( pushMultiplyer  * gSimulation.megaKarmaLevelUnit) + (level * gSimulation.megaUpgradeUnit);	
		
		return dozerPush;
	}
	
	public static float GetQuakeDuration()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.CoinQuake);
		string upgradeID = (int)gConstants.KarmaType.CoinQuake + "_" + level;
		
		// isShieldRumble forces the level-2 row (2f becomes "2" in the key) and is cleared here,
		// so it affects one call only. GetMonkeyDrumDuration reads and clears the same flag, so
		// whichever runs first consumes it.
		if(cTable.isShieldRumble)
		{
			upgradeID = (int)gConstants.KarmaType.CoinQuake + "_" + 2f;
			cTable.isShieldRumble = false;
		}
		
		// Columns by karma fill: value3 below midKarma, value2 from midKarma, and value1 from
		// maxKarma.
		float quakeDuration = gEconomy.upgradesKarma[upgradeID].value3;
		
		float targetKarma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

		if(targetKarma >= gEconomy.generalSettings.maxKarma)
		{
			quakeDuration = gEconomy.upgradesKarma[upgradeID].value1;
		}
		else if(targetKarma >= gEconomy.generalSettings.midKarma)
		{
			quakeDuration = gEconomy.upgradesKarma[upgradeID].value2;
		}
		
		// The chosen table value is doubled, so 4 becomes 8.
		return quakeDuration * 2;
	}
	
	public static float GetTimeForCoinShield()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.CoinShield);
		string upgradeID = (int)gConstants.KarmaType.CoinShield + "_" + level;
		float shieldDuration = gEconomy.upgradesKarma[upgradeID].value3;
		
		float targetKarma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

		if(targetKarma >= gEconomy.generalSettings.maxKarma)
		{
			shieldDuration = gEconomy.upgradesKarma[upgradeID].value1;
		}
		else if(targetKarma >= gEconomy.generalSettings.midKarma)
		{
			shieldDuration = gEconomy.upgradesKarma[upgradeID].value2;
		}
		
		return shieldDuration;
	}
	
	public static int GetBallsForCoinCannon()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.CoinCannon);
		string upgradeID = (int)gConstants.KarmaType.CoinCannon + "_" + level;
		// The column value is cast to int, so fractional table values are truncated.
		int coins = (int)(gEconomy.upgradesKarma[upgradeID].value3);

		float targetKarma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		
		if(targetKarma >= gEconomy.generalSettings.maxKarma)
		{
			coins = (int)(gEconomy.upgradesKarma[upgradeID].value1);
		}
		else if(targetKarma >= gEconomy.generalSettings.midKarma)
		{
			coins = (int)(gEconomy.upgradesKarma[upgradeID].value2);
		}
		
		return coins;
	}
	
	public static mTornado GetTornadoInfo()
	{
		int type = 0;
		
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

		if(karma >= gEconomy.generalSettings.maxKarma)
		{
			type = 2;
		}
		else if(karma >= gEconomy.generalSettings.midKarma && karma < gEconomy.generalSettings.maxKarma)
		{
			type = 1;
		}
		
		// initialize runs on every call, before tornadoList is read.
		gTornadoSettings.initialize();
		
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , cMasterTable.CONST_PROPERTY_TORNADO);
		
		// Index is level + type - 1, so level 2 with mid karma (type 1) reads entry 2. The list
		// order has to follow this layout.
		return gTornadoSettings.tornadoList[(level)+type-1];
	}
	
	/// <summary>
	/// Same tier and index rule as GetTornadoInfo, but the level comes from the GumBalls upgrade.
	/// </summary>
	public static mTornado GetSpirtInfo()
	{
		int type = 0;
		
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

		if(karma >= gEconomy.generalSettings.maxKarma)
		{
			type = 2;
		}
		else if(karma >= gEconomy.generalSettings.midKarma && karma < gEconomy.generalSettings.maxKarma)
		{
			type = 1;
		}

		gTornadoSettings.initialize();
		
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.GumBalls);
		
		return gTornadoSettings.tornadoList[(level)+type-1];
	}

	public static float GetTimeForFence()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.LollyWall);
		string upgradeID =(int)gConstants.KarmaType.LollyWall + "_" + level;
		float fenceDuration = gEconomy.upgradesKarma[upgradeID].value3;
		
		float targetKarma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
       
		if(targetKarma >= gEconomy.generalSettings.maxKarma)
		{
			fenceDuration = gEconomy.upgradesKarma[upgradeID].value1;
		}
		else if(targetKarma >= gEconomy.generalSettings.midKarma)
		{
			fenceDuration = gEconomy.upgradesKarma[upgradeID].value2;
		}
		
		
		return fenceDuration;
	}
	
	public static float GetMonkeyDrumDuration()
	{
		// Same forced-row and doubling logic as GetQuakeDuration, applied to the LollyWalls rows.
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.LollyWalls);	
		string upgradeID = (int)gConstants.KarmaType.LollyWalls + "_" + level;
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		if(cTable.isShieldRumble)
		{	

			upgradeID = (int)gConstants.KarmaType.LollyWalls + "_"+ 2f ;
			cTable.isShieldRumble = false;
		}
		float monkeyDrumDuration = gEconomy.upgradesKarma[upgradeID].value3;
		if(karma >= gEconomy.generalSettings.maxKarma)
		{
			monkeyDrumDuration = gEconomy.upgradesKarma[upgradeID].value1;
		}
		else if(karma >= gEconomy.generalSettings.midKarma)
		{
			monkeyDrumDuration = gEconomy.upgradesKarma[upgradeID].value2;
		}
		
		return monkeyDrumDuration * 2;
	}
	
	public static int GetUmbrellaForPigme()
	{
		
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.LollyWallSuper);
		string upgradeID = (int)gConstants.KarmaType.LollyWallSuper + "_" + level;
		int umbrella= (int)(gEconomy.upgradesKarma[upgradeID].value3);
		
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
	
		if(karma >= gEconomy.generalSettings.maxKarma)
		{
			umbrella = (int)(gEconomy.upgradesKarma[upgradeID].value1);
		}
		else if(karma >= gEconomy.generalSettings.midKarma)
		{
			umbrella = (int)(gEconomy.upgradesKarma[upgradeID].value2);
		}
		
		
		return umbrella;
	}
	
	/// <summary>
	/// Same formula as GetPushForMegaDozer, but the karma fill is passed in and the level comes
	/// from MegaDozerSuper.
	/// </summary>
	public static float GetPushForAngryMonkeyMegaDozer(float karma)
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma , (int)gConstants.KarmaType.MegaDozerSuper);
       
		int pushMultiplyer = 1;
	
		if(karma >= gEconomy.generalSettings.maxKarma)
		{
			pushMultiplyer = 3;
		}
		else if(karma >= gEconomy.generalSettings.midKarma)
		{
			pushMultiplyer = 2;
		}
		float dozerPush = gSimulation.dozerMaxPos + ( pushMultiplyer  * gSimulation.megaKarmaLevelUnit) + ((level  ) * gSimulation.megaUpgradeUnit);	
		return dozerPush;
	}
	
	/// <summary>
	/// Chip and Karma use their own tables, and every other upgrade type is looked up in the
	/// special table.
	/// </summary>
	public static mRecipe GetRecipeForUpgrade(UpgradeType upgradeType_, int upgradeId, int level)
	{
		if(upgradeType_ == UpgradeType.Chip)
		{
			return GetRecipeForCoinUpgrade(upgradeId, level);
		}
		else if(upgradeType_ == UpgradeType.Karma)
		{
			return GetRecipeForKarmaUpgrade(upgradeId, level);
		}
		else
		{		
			return GetRecipeForSpecialUpgrade(upgradeId, level);
		}
	}
	
	/// <summary>
	/// Copies the three prize/count pairs of one upgrade row into a new mRecipe. The Karma and
	/// Special versions below do the same on their tables.
	/// </summary>
	public static mRecipe GetRecipeForCoinUpgrade(int chipId, int level)
	{	
		string upgradeID = chipId + "_" + level;
		mRecipe result = new mRecipe();
		result.prize1 = gEconomy.upgradesChip[upgradeID].prize1;
		result.prize1Count = gEconomy.upgradesChip[upgradeID].prize1Count;
		result.prize2		  = gEconomy.upgradesChip[upgradeID].prize2;
		result.prize2Count =gEconomy.upgradesChip[upgradeID].prize2Count;
		result.prize3		  =gEconomy.upgradesChip[upgradeID].prize3;
		result.prize3Count  =gEconomy.upgradesChip[upgradeID].prize3Count;
		return result;
	}
	
	public static mRecipe GetRecipeForKarmaUpgrade(int karmaId, int level)
	{	
		string upgradeID = karmaId + "_" + level;
		
		mRecipe result = new mRecipe();
		
		result.prize1 = gEconomy.upgradesKarma[upgradeID].prize1;
		result.prize1Count = gEconomy.upgradesKarma[upgradeID].prize1Count;
		result.prize2		  = gEconomy.upgradesKarma[upgradeID].prize2;
		result.prize2Count =gEconomy.upgradesKarma[upgradeID].prize2Count;
		result.prize3		  =gEconomy.upgradesKarma[upgradeID].prize3;
		result.prize3Count  =gEconomy.upgradesKarma[upgradeID].prize3Count;
		
		return result;
    }

	public static mRecipe GetRecipeForSpecialUpgrade(int specialId, int level)
	{	
		string upgradeID = specialId + "_" + level;
		
		mRecipe result = new mRecipe();
		
		result.prize1 = gEconomy.upgradesSpecial[upgradeID].prize1;
		result.prize1Count = gEconomy.upgradesSpecial[upgradeID].prize1Count;
		result.prize2		  = gEconomy.upgradesSpecial[upgradeID].prize2;
		result.prize2Count =gEconomy.upgradesSpecial[upgradeID].prize2Count;
		result.prize3		  =gEconomy.upgradesSpecial[upgradeID].prize3;
		result.prize3Count  =gEconomy.upgradesSpecial[upgradeID].prize3Count;
		
		return result;
	}
	
	public static List<int> GetPrizeIdsForPrizeCoin()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Prize);
		List<int> result = new List<int>();
		string upgradeID = (int)gConstants.ChipType.Prize + "_" + level;
		
		// value1 caps the quality of the first id and value2 sets how many ids to return. Counts
		// outside 1..3 fall back to 1.
		int maxQuality = (int)gEconomy.upgradesChip[upgradeID].value1;
		int totalTypes = (int)gEconomy.upgradesChip[upgradeID].value2;
        
		if(totalTypes < 1 ||totalTypes > 3)
		{
			totalTypes = 1;
		}
		
		switch(totalTypes)
		{
			case(1):
			// Integer Random.Range excludes its upper bound, so this yields 1..maxQuality.
			result.Add(UnityEngine.Random.Range(1, maxQuality+1));	
			break;
			case(2):		
			result.Add(UnityEngine.Random.Range(1, maxQuality+1));
			// The second id is 1..level-3, so at upgrade level 5 it is 1 or 2.
			result.Add(UnityEngine.Random.Range(1 , level -2));
			break;
			default:
			result.Add(UnityEngine.Random.Range(1, maxQuality+1));
			// In the three-id case the second id is 4 or 5 and the third is 1 or 2.
			result.Add(UnityEngine.Random.Range(4 , 6));
			result.Add(UnityEngine.Random.Range(1 , 3));		
			break;
		}
		
		return result;
	}
	
	public static List<int> GetCoinIdsForJokerCoin()//per upgrade
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip , (int)gConstants.ChipType.Joker);
		List<int> result = new List<int>();
		string upgradeID = (int)gConstants.ChipType.Joker + "_" + level;
		
		
		int maxQuality = (int)gEconomy.upgradesChip[upgradeID].value1;//quality level
		List<int> availableTypes = new List<int>();
		
		//initial the available types of coins
		foreach(KeyValuePair<string, mUpgradeChip> entry in gEconomy.upgradesChip)
		{
			// The type id comes from the first character of the key.
			int currentType = (int)Char.GetNumericValue( entry.Key[0] );
			
			// Blitz special and second-life chips are never offered, and each type enters the list
			// once.
			if(  currentType == (int)gConstants.ChipType.BlitzSpecial 
			  || currentType == (int)gConstants.ChipType.SecondLife
			  || availableTypes.Contains(currentType))
			{
				continue;
			}
			
			// A type qualifies if any of its rows has a quality at or below the joker's value1.
			if(entry.Value.quality <= maxQuality)
				availableTypes.Add(currentType);
		}
		
		//select coins randomly from the available ones. Only two will be chosen
		for(int i = 0 ; i < 2 ; i++)
		{
			// Picks are made with replacement, so both can be the same type. The list must not be
			// empty, or index 0 is out of range.
			int indexNum = UnityEngine.Random.Range(0, availableTypes.Count);
			result.Add(availableTypes[indexNum]);
		}
		
		//add two more virtual coins - this is the feature we discussed being hidden as a suprise
		result.Add((int)gConstants.ChipType.Virtual);
		result.Add((int)gConstants.ChipType.Virtual);

		return result;
	}
	
	public static int GetOnlineRegenRate()
	{
		//fixed value on config.
		return gSimulation.fixedOnlineRegenRate;
	}
	
	public static int GetOfflineRegenRate()
	{	
		// The level's base offline rate plus the OfflineRegen upgrade's value2, so 300 plus 60
		// gives 360.
		int regenRateInSecs = gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenOffline;
		
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Special , (int)gConstants.SpecialType.OfflineRegen);
		string upgradeID = (int)gConstants.SpecialType.OfflineRegen + "_" + level;
		int coins = (int)(gEconomy.upgradesSpecial[upgradeID].value2);
		
		return regenRateInSecs + coins;
	}
	
	public static int GetRegenMax()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Special , (int)gConstants.SpecialType.MaxRegen);
		// The level's regen cap plus the MaxRegen upgrade's value1.
		int max = gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenLimit;
		string upgradeID = (int)gConstants.SpecialType.MaxRegen + "_" + level;
		int maxFromUpgrade = (int)(gEconomy.upgradesSpecial[upgradeID].value1);
		
		return max + maxFromUpgrade;
	}
	
	public static int GetXPToNextLevel()
	{
		if(cMasterPrefs.Instance.Level == 999) //is max level
		{
			return 0;
		}
		else
		{
			// Can be zero or negative if XP has reached the threshold before CheckLevelUp ran.
			return gEconomy.levels[cMasterPrefs.Instance.Level + 1].exp - cMasterPrefs.Instance.XP;
		}
	}
	
	
	public static int AddSpinTokens(int tokens)
	{
		cMasterPrefs.Instance.SpinTokens += tokens;
		return cMasterPrefs.Instance.SpinTokens;
	}
	
	public static int AddDiamond(int diamond)
	{
		cMasterPrefs.Instance.Diamonds += diamond;
			
		// The diamond achievement is checked after every add, whatever the amount.
		cLeaderboards.ValidateWinADiamondAchievement();
		return cMasterPrefs.Instance.Diamonds;
	}
	
	public static int AddCoins(int coins)
	{
		cMasterPrefs.Instance.Coins += coins;
		return cMasterPrefs.Instance.Coins;
	}
	
	public static void AddCoinScore(int coinScore)
	{
		if(cMasterPrefs.Instance.CoinScore >= int.MaxValue)
            return; 
        else
		{
			cMasterPrefs.Instance.CoinScore += coinScore;	
			cLeaderboards.ValidateCoinsAchievement();
    	}
	}
	
	public static void AddPrizeDropperCoins()
	{
		// At most three grants are allowed until ResetPrizeCoinLimit runs; a fourth call leaves
		// both counters unchanged.
		if(PrizeCoinLimit<3)
		{
			PrizeCoinLimit++;
			cMasterPrefs.Instance.PrizeDropperCoins++;
		}
	}
	
	public static void ResetPrizeDroperCoins()
	{
		cMasterPrefs.Instance.PrizeDropperCoins = 0;
	}
	
	public static int SubCoins(int coins)
	{
		cMasterPrefs.Instance.Coins -= coins;
		return cMasterPrefs.Instance.Coins;
	}
	
	public static void AddGoldbars(int quantity)
	{
		cMasterPrefs.Instance.GoldBars += quantity;
	}

	public static int AddDollars(int dollars)
	{
		cMasterPrefs.Instance.Dollars += dollars;
		return cMasterPrefs.Instance.Dollars;
	}
	
	public static void AddKarma (float karma)
	{
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(karma);
	}
	
	public static void AddPotions(int amount)
	{
		cMasterPrefs.Instance.InstantKarmaCount += amount;
	}
	
	public static void SubPotions(int amount)
	{
		cMasterPrefs.Instance.InstantKarmaCount -= amount;
	}
	
	public static int GetTableCoinsCount()
	{
		int count = 0;
		foreach(mTableInstance table in gSimulation.tableItems_Ocean)
		{			
			// Counts only entries whose instance is still set. Unity's overloaded null test also
			// treats destroyed objects as null.
			if(table.instance!=null)
			{
				count++;
			}
		}
		
		return	count;
	}

	public static bool HasEnoughBonusCoins(int quantity)
	{
		// Compares against the GoldBars balance.
		return cMasterPrefs.Instance.GoldBars>=quantity;
	}
	
	public static bool HasEnoughPartyBucks(int quantity)
	{
		if(cMasterPrefs.Instance.Dollars>=quantity)
			return true;
		return false;
	}
    
    public static bool IsLoginDialogCanceled()
    {
        return cMasterPrefs.Instance.LoginDailogCanceled == 1;
    }
    
    public static void CancelLoginDialog()
    {
        cMasterPrefs.Instance.LoginDailogCanceled = 1;
    }
    
    public static void LoginDialogShown()
    {
        // Stores the current UTC time as a float Unix timestamp. LoginDialogShownStamp subtracts
        // it from the current time to give the time elapsed.
        cMasterPrefs.Instance.LoginDailogShownTime = (float) cNotifications.ConvertToUnixTimestamp(DateTime.UtcNow);
    }
    
    public static float LoginDialogShownStamp()
    {
        return (float) (cNotifications.ConvertToUnixTimestamp(DateTime.UtcNow) - cMasterPrefs.Instance.LoginDailogShownTime);
    }
    
	public static void SetWelcomeBackDialogInfo()
	{
		
		//if the player came here out of withot offlineregen(i.e. that was due to the inactivedialog or other game logic) we  don't do anything here
		if(gSimulation.difLastTimeStamp < GetOfflineRegenRate() || cUI.activeId != cUI.UI.mainMenu)//not 'come' 'back' if one was not ever gone
			return;

		mWelcomeBackDialogInfo info;
		
		info = new mWelcomeBackDialogInfo();
		
		// Regen coins are moved into the dialog and zeroed, so a later call can't count them
		// again. Incentive coins are added to earnedCoins but left in gSimulation.
		if(gSimulation.regenCoins > 0)
		{
			info.earnedCoins = gSimulation.regenCoins;
			gSimulation.regenCoins = 0; // for avoding double coin instance
		}
		
		if(gSimulation.incentiveCoins > 0)
		{
			info.incentiveCoins = gSimulation.incentiveCoins;
		}
		info.earnedCoins = info.earnedCoins + gSimulation.incentiveCoins;
	
		info.level = cMasterPrefs.Instance.Level;
		
		info.currentCoins = cMasterPrefs.Instance.Coins;

		info.xpToNextLevel = GetXPToNextLevel();
		
		info.regenLimit = GetRegenMax();

		info.playRegenTime = GetOnlineRegenRate();

		info.offlineRegenTime = GetOfflineRegenRate();

		//Calculate the consective days instantly at welcome back instead of daily bonus screen
		int rewardTokens =0;		
		// The stored stamp is the next award day. Opening on that date adds one to the streak, a
		// later date resets it to 1, and an earlier date leaves it unchanged and awards no tokens.
		// With the stamp on a Tuesday, opening that Tuesday with streak 3 awards 4 tokens, while
		// opening on Thursday awards 1.
		DateTime previousTimeStamp = cMasterPrefs.Instance.NextAwardTimeStamp;			
		int timeDifference = DateTime.Now.Date.CompareTo(previousTimeStamp.Date); 
		if(timeDifference >= 0)
		{		
			if(DateTime.Now.Date.Equals(previousTimeStamp.Date) == true)
			{	
				cMasterPrefs.Instance.ConsectivePlayDays = cMasterPrefs.Instance.ConsectivePlayDays + 1;	
			}			
			else
			{
				cMasterPrefs.Instance.ConsectivePlayDays = 1;
			}		
			rewardTokens =  cMasterPrefs.Instance.ConsectivePlayDays;			
			// Moves the award day to one day from now, so a visit on that next day continues the
			// streak.
			cMasterPrefs.Instance.NextAwardTimeStamp = DateTime.Now.AddDays(1);
		}
		
		info.spinTokensToAward = rewardTokens;	
			
		cHudDialogs.ShowWelcomeBackDialog(info);
	}
    
    public static void SpawnLevelupReward()
    {
        GameObject rewardCoin = null;
        
        // Spawns one table object per entry in levelupRewards, then plays the special-appear sound
        // and attaches a spawn effect to each.
        foreach(mlevelupReward reward in gSimulation.levelupRewards)
        {
            if(reward.rewardType == mlevelupReward.RewardType.token)
            {
                rewardCoin = cSpawner.TableSpawn(cSpawner.coinRefData.spinToken);
            }
            else if(reward.rewardType == mlevelupReward.RewardType.coins25)
            {
                rewardCoin = cSpawner.TableSpawn(cSpawner.coinRefData.coin25);
            }
            else if(reward.rewardType == mlevelupReward.RewardType.potion)
            {
                rewardCoin = cSpawner.TableSpawn(cSpawner.coinRefData.potion);
            }
            else if(reward.rewardType == mlevelupReward.RewardType.chips)
            {
                GameObject formerCoin = cSpawner.coinRefData.coinTypeBonus;
                // Chip ids without a case here, including 1 and 3, spawn the bonus coin.
                switch(reward.chipId)
                {
                case 2:
                    formerCoin = cSpawner.coinRefData.coinTypeXP;
                    break;
                case 4:
                    formerCoin = cSpawner.coinRefData.coinTypeKarma ;
                    break;
                case 5:
                    formerCoin = cSpawner.coinRefData.coinTypeBlitz ;
                    break;
                case 6:
                    formerCoin = cSpawner.coinRefData.coinTypeComet ;
                    break;
                case 7:
                    formerCoin = cSpawner.coinRefData.coinTypeSidePortal ;
                    break;
                case 8:
                    formerCoin = cSpawner.coinRefData.coinTypePrize ;
                    break;
                case 9:
                    formerCoin = cSpawner.coinRefData.coinTypePremium ;
                    break;
                case 10:
                    formerCoin = cSpawner.coinRefData.coinTypeJoker ;
                    break;
                default:
                    formerCoin = cSpawner.coinRefData.coinTypeBonus;
                    break;
                }
                rewardCoin = cSpawner.TableSpawn(formerCoin);
            }
            
            if(reward != null)
            {
                cAudio.PlaySound(cAudio.Sound.specialAppear);
                Quaternion rotationPFX = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                GameObject instancedParticle = (GameObject) GameObject.Instantiate(cSpawner.coinRefData.pfx_special_spawn, rewardCoin.transform.position, rotationPFX);
                // Parented to the spawned coin so the effect follows it.
                instancedParticle.transform.parent = rewardCoin.transform;
            }
        }
    }
	
    /// <summary>
    /// Shifts to a 1-based cell id for the quest checks and back to 0-based for the index. Id 6
    /// becomes cell 7; with quest card 41 revealed it becomes 11, so index 10 (KEY_SUPER_GUM_BALLS)
    /// replaces KEY_GUM_BALLS.
    /// </summary>
    private static string GetKarmaUpgradeName(int cellID)
    {
        cellID++;
        
        if (cellID == 7 && (cQuestData.IsQuestCardRevealed(41) == true)) cellID = 11;
        else if (cellID == 8 && (cQuestData.IsQuestCardRevealed(51) == true)) cellID = 12;
        else if (cellID == 9 && (cQuestData.IsQuestCardRevealed(61) == true)) cellID = 13;

        return KarmaNameStrings[cellID - 1];
    }

	/// <summary>
	/// Returns an empty string for an id outside the matching array, and for any other upgrade
	/// type.
	/// </summary>
	public static string GetNameStringForId(int id, UpgradeType upgradeType)
	{
		string result = string.Empty;
		
		switch(upgradeType)
		{
		case UpgradeType.Chip:
			{
				if(id >= 0 && id < CoinNameStrings.Length)
				{
					result = CoinNameStrings[id];
				}
				break;
			}
		case UpgradeType.Karma:
			{
                if (id >= 0 && id < KarmaNameStrings.Length)
                {
                    result = GetKarmaUpgradeName(id);
                }
                
                break;
			}
		case UpgradeType.Special:
			{
				if(id >= 0 && id <  SpecialsNameStrings.Length)
				{
					result = SpecialsNameStrings[id];
				}		
				break;
			}
		}
        
        return result;
	}
}
