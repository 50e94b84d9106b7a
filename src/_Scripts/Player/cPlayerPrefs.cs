using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Fills gPlayer from the PlayerPrefs XML save, the server response or a fresh default profile.
/// </summary>
public static class cPlayerPrefs
{
    #region Constants

    public const string kSaveKey = "game_save";
    public const string kNotFound = "not_found";
    public static bool IsDefaultUser = false;

	public const string kXPUpdate1 = "kXPUpdate1";
	public const string kAppReviewed = "kAppReviewed";
	
    #endregion Constants
	
    #region OLD PLAYER PREFS LOADING

	public static bool LoadOldPrefsFromDisk()
    {
        // kNotFound is the default value, so a missing key (or a value equal to "not_found") takes
        // the new-player path.
        string saveObject = PlayerPrefs.GetString(kSaveKey, kNotFound);

        if (saveObject == kNotFound)
        {
            PlayerNotFound();
            return false;
        }

        XmlSerializer serializer = new XmlSerializer(typeof(mPlayer));
        StringReader reader = new StringReader(saveObject);
        // XmlSerializer throws on malformed XML, and that exception propagates to the caller.
        gPlayer.data = (mPlayer)serializer.Deserialize(reader);

        // null check
        if (gPlayer.data == null)
        {
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.BadPrefsDataNullLoad, saveObject);
            PlayerNotFound();
            return false;
        }

        if (gPlayer.data.xp < 2) // doesn't check regular invalid Xp level, just super low xp, because I wanted to make sure it's 
                                 // actually bad data and not the regular type of old data which doesn't affect people becuase it's old level data anyway. 
                                 // this will only be sent at level 1 anyway on data load, where this is a non-issue.
        { 
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.BadPrefsInvalidExpLoad, saveObject);
        }

        // Saves at exactly level 300 get their XP brought into range by
        // Patch300EconomyLevelUsersXp.
        if (gPlayer.data.level == 300)
        {
            Patch300EconomyLevelUsersXp();
        }
			
        // The extension objects are created only after data has loaded. Junk pools are cleared
        // after dataExt.Load so that whatever it loaded is discarded.
        gPlayer.dataExt = new mPlayerExt();
        gPlayer.storedPrizes = new mStoredPrizes();

        gPlayer.dataExt.Load();

        gPlayer.dataExt2 = new mPlayerExt2();
		gPlayer.dataExt2.Load();
		gPlayer.dataExt.ClearJunkPoolPrefsOnDisk(); // there are entries in various pools that are not used at all. For space saving just get rid of them.

        return true;
    }

	private static void PlayerNotFound()
    {
        SetDefaultData();
        
        IsDefaultUser = true;
    }

    #endregion OLD PLAYER PREFS LOADING

    #region Server JSON response player prefs loading

    /// <summary>
    /// data and dataExt are replaced outright, but dataExt2 is loaded in place, so it must already
    /// exist.
    /// </summary>
    public static void LoadPrefsFromServerResponse(mPlayerJson jsonPlayer, Dictionary<string, object> user_data)
    {        
        gPlayer.data = jsonPlayer.player;
        gPlayer.dataExt = jsonPlayer.playerExt;
        gPlayer.dataExt2.LoadExt2FromServerResponse(user_data);

        // Clear junk arrays right away ...this is only for old V1 Players - V2 players don't store this stuff server-side.
        // Hypothetically, no one should have data in these variables at this point, so nothing happens 
        ClearJunkPrefs(); 
    }

    /// <summary>
    /// Clear junk arrays right away.
    /// Needed because we don't want this stuff taking up bandwidth at serialize/deserialize points, since they are effectively immutable.
    /// </summary>	
	private static void ClearJunkPrefs() // there are arrays that are not used at all. For space saving, just get rid of them.
	{
		gPlayer.dataExt.spawnPool.Clear();
		gPlayer.dataExt.vodooSpawnPool.Clear();
		gPlayer.dataExt.notNeededPool.Clear();
	}
	
	/// <summary>
	/// XP outside the range from levels[299].exp to levels[301].exp is reset to ten below
	/// levels[301].exp. With thresholds 1000 and 5000, 6000 becomes 4990 and 3000 is kept.
	/// </summary>
	private static void Patch300EconomyLevelUsersXp()
	{
		// These are different. level up on 300 immediately, but give the XP up to 301. Level 302 doesn't exist, so if it happens, set it to 301.-XP
		int tierTwo = gEconomy.levels[301].exp;
		int regularLevelThree = gEconomy.levels[300].exp;
		int regularLevelUp = gEconomy.levels[299].exp;
		
		if (gPlayer.data.xp > tierTwo || gPlayer.data.xp < regularLevelUp)
		{
			gPlayer.data.xp = tierTwo - 10;	
		}
	}

    #endregion Server JSON response player prefs loading

    #region Default Stuff

    /// <summary>
    /// A new profile starts at level 1 with 1 XP and every upgrade at 1. LoadDefaultTables runs
    /// last and replaces the empty tableItems list.
    /// </summary>
    private static void SetDefaultData()
    {
        gPlayer.data = new mPlayer();

        gPlayer.data.soundOn = true;
        gPlayer.data.notificationsOn = true;
        gPlayer.data.level = 1;
        gPlayer.data.xp = 1; // 0xp at level 1 is odd
        gPlayer.data.coins = gEconomy.generalSettings.defaultCoins;
        gPlayer.data.spinTokens = 1;
        gPlayer.data.dollars = gEconomy.generalSettings.defaultDollars;
        gPlayer.data.levelBonusCoin = 1;
        gPlayer.data.levelXPCoin = 1;
        gPlayer.data.levelMagnetCoin = 1;
        gPlayer.data.levelKarmaCoin = 1;
        gPlayer.data.levelCoinBlitz = 1;
        gPlayer.data.levelCometCoin = 1;
        gPlayer.data.levelSidePortalCoin = 1;
        gPlayer.data.levelPrizeCoin = 1;
        gPlayer.data.levelPremiumCoin = 1;
        gPlayer.data.levelJokerCoin = 1;
        gPlayer.data.levelCoinRegenTime = 1;
        gPlayer.data.levelCoinRegenTotal = 1;
        gPlayer.data.levelPrizeLuck = 1;
        gPlayer.data.levelSpecialCoinLuck = 1;
        gPlayer.data.levelPowerupCoinCage = 1;
        gPlayer.data.levelPowerupCoinCannon = 1;
        gPlayer.data.levelPowerupMegaDozer = 1;
        gPlayer.data.levelPowerupCoinQuake = 1;
        gPlayer.data.prize1 = new mPrizeStored[3];
        gPlayer.data.prize2 = new mPrizeStored[3];
        gPlayer.data.prize3 = new mPrizeStored[3];
        gPlayer.data.prize4 = new mPrizeStored[3];
        gPlayer.data.prize5 = new mPrizeStored[3];
        gPlayer.data.prize6 = new mPrizeStored[3];
        gPlayer.data.prize7 = new mPrizeStored[3];
        gPlayer.data.prize8 = new mPrizeStored[3];
        gPlayer.data.prize9 = new mPrizeStored[3];
        gPlayer.data.prize10 = new mPrizeStored[3];
        gPlayer.data.karma = 0f;
        gPlayer.data.karmaType = 4;
        gPlayer.data.tableItems = new List<mTableItem>();
        gPlayer.dataExt = new mPlayerExt();
        gPlayer.dataExt.SetDefaultData();
        gPlayer.dataExt2 = new mPlayerExt2();
        gPlayer.dataExt2.SetDefaultData();

        LoadDefaultTables();
    }
    
	/// <summary>
	/// Only null objects are created. Existing data is kept.
	/// </summary>
	public static void InitializeOldPrefsObjectsIfNull()
    {
        if(gPlayer.data == null)
            gPlayer.data = new mPlayer();

        if(gPlayer.dataExt == null)
            gPlayer.dataExt = new mPlayerExt();

        if(gPlayer.dataExt2 == null)
            gPlayer.dataExt2 = new mPlayerExt2();

        if(gPlayer.storedPrizes == null)
            gPlayer.storedPrizes = new mStoredPrizes();
    }

    private static void LoadDefaultTables()
    {
          // Resources.Load returns null when the asset is missing, and ToString then throws.
          TextAsset defaultTableSeriliazed = Resources.Load("defaultTableSeriliazed") as TextAsset;

          XmlSerializer serializer = new XmlSerializer(typeof(List<mTableItem>));
          StringReader reader = new StringReader(defaultTableSeriliazed.ToString());
          gPlayer.data.tableItems = (List<mTableItem>)serializer.Deserialize(reader);						
						
          // The text is deserialized a second time so ocean and jungle get separate lists instead
          // of sharing one object.
          serializer = new XmlSerializer(typeof(List<mTableItem>));
          reader = new StringReader(defaultTableSeriliazed.ToString());
          gPlayer.dataExt.tableItems_Jungle = (List<mTableItem>)serializer.Deserialize(reader);	
    }	
	
    #endregion Default Stuff
}
