/*
 * Each property reads or writes its own PlayerPrefs string, keyed by the property's name through
 * CallerMemberName and held as JSON, so reads go to PlayerPrefs every time; only the upgrade
 * dictionaries are cached. Table and upgrade data live under a prefix plus the table id or upgrade
 * type. Load converts the old save only when no "Level" key exists, and ConvertOldPrefs writes
 * Level last, so a conversion cut short is redone at the next start.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UnityEngine;

// The save: each value kept in PlayerPrefs under its name (JSON), so a restart reads it back.
// Its first load builds it from the old save (cPlayerPrefs, cMasterPrefsConverter).
public class cMasterPrefs
{
	public const int TABLE_ID_MAIN = 0;
	public const int TABLE_ID_JUNGLE = 1;

	/// <summary>
	/// IncludeFields is needed because the m* models use public fields; without it they would be
	/// saved as empty objects.
	/// </summary>
	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };
	static cMasterPrefs instance;

	/// <summary>
	/// Cache filled by GetUpgrade; edits to its entries reach PlayerPrefs only through
	/// SaveUpgrades.
	/// </summary>
	Dictionary<UpgradeType, Dictionary<int, mUpgradeState>> upgrades = new Dictionary<UpgradeType, Dictionary<int, mUpgradeState>>();

	public static cMasterPrefs Instance
	{
		get
		{
			if (instance == null)
			{
				Load();
			}
			return instance;
		}
	}

	// Reads the save anew (the game's start).
	public static void Load()
	{
		instance = new cMasterPrefs();
		if (!PlayerPrefs.HasKey("Level"))
		{
			instance.ConvertOldPrefs();
		}
	}

	#region Values

	/// <summary>
	/// The key is the property name, so Coins lives under "Coins" and renaming a property loses its
	/// saved value. An unset key reads as the default, e.g. 0 coins or false for sound.
	/// </summary>
	public int Coins { get { return Get<int>(); } set { Set(value); } }
	public int Dollars { get { return Get<int>(); } set { Set(value); } }
	public int GoldBars { get { return Get<int>(); } set { Set(value); } }
	public int Diamonds { get { return Get<int>(); } set { Set(value); } }
	public int SpinTokens { get { return Get<int>(); } set { Set(value); } }
	public int InstantKarmaCount { get { return Get<int>(); } set { Set(value); } }
	public int InstantKarmaUsedCount { get { return Get<int>(); } set { Set(value); } }
	public int SlotWinUsedCount { get { return Get<int>(); } set { Set(value); } }
	public int SpinWheelUsedCount { get { return Get<int>(); } set { Set(value); } }
	public int PrizeDropperCoins { get { return Get<int>(); } set { Set(value); } }
	public int Level { get { return Get<int>(); } set { Set(value); } }
	public int XP { get { return Get<int>(); } set { Set(value); } }
	public int CoinScore { get { return Get<int>(); } set { Set(value); } }

	public bool AfxSoundOn { get { return Get<bool>(); } set { Set(value); } }
	public bool MusicSoundOn { get { return Get<bool>(); } set { Set(value); } }
	public bool NotificationsOn { get { return Get<bool>(); } set { Set(value); } }
	public bool VibrationOn { get { return Get<bool>(); } set { Set(value); } }

	public int TableId { get { return Get<int>(); } set { Set(value); } }
	/// <summary>
	/// One entry per table, indexed by table id (0 main, 1 jungle), as ConvertOldPrefs builds them.
	/// </summary>
	public int[] TablesSelectedkarmaTypes { get { return Get<int[]>(); } set { Set(value); } }
	public float[] TablesSelectedkarmaFills { get { return Get<float[]>(); } set { Set(value); } }

	public int CurrentQuestCard { get { return Get<int>(); } set { Set(value); } }
	public int currentQuestCardState { get { return Get<int>(); } set { Set(value); } }
	public int TutorialInfo { get { return Get<int>(); } set { Set(value); } }
	public Dictionary<int, int> Achievements { get { return Get<Dictionary<int, int>>(); } set { Set(value); } }

	public int ConsectivePlayDays { get { return Get<int>(); } set { Set(value); } }
	public DateTime NextAwardTimeStamp { get { return Get<DateTime>(); } set { Set(value); } }
	public int LoginDailogCanceled { get { return Get<int>(); } set { Set(value); } }
	public float LoginDailogShownTime { get { return Get<float>(); } set { Set(value); } }
	public bool ShouldShowEventRewardBtn { get { return Get<bool>(); } set { Set(value); } }
	public double LastTimeStamp { get { return Get<double>(); } set { Set(value); } }

	public string UserFbId { get { return Get<string>(); } set { Set(value); } }
	public string OldUserDeviceToken { get { return Get<string>(); } set { Set(value); } }

	#endregion

	#region Tables and upgrades

	public Dictionary<int, mPrizeSet> GetTablePrizes(int tableId)
	{
		// Keys join prefix and id, e.g. "TablePrizes1" for the jungle; an unset key gives null.
		return Get<Dictionary<int, mPrizeSet>>("TablePrizes" + tableId);
	}

	/// <summary>
	/// Adds count to one colour of the prize and writes the dictionary back. prizeId must be
	/// present or the indexer throws, and a color other than 0, 1 or 2 adds nothing yet still
	/// rewrites.
	/// </summary>
	public void AddTablePrizeCount(int tableId, int prizeId, int color, int count)
	{
		Dictionary<int, mPrizeSet> tablePrizes = GetTablePrizes(tableId);
		mPrizeSet prizeSet = tablePrizes[prizeId];
		switch (color)
		{
			case 0: prizeSet.yellowCount += count; break;
			case 1: prizeSet.blueCount += count; break;
			case 2: prizeSet.redCount += count; break;
		}
		Set(tablePrizes, "TablePrizes" + tableId);
	}

	public List<mTableItemState> GetTableItems(int tableId)
	{
		return Get<List<mTableItemState>>("TableItems" + tableId);
	}

	// The items on the table now (gSimulation.tableItems_Ocean) become the table's items in the save.
	public void CopyTableItemsToPrefsData()
	{
		// Only items whose instance still exists are kept, each with its world position and Euler
		// rotation.
		List<mTableItemState> items = new List<mTableItemState>();
		foreach (mTableInstance item in gSimulation.tableItems_Ocean)
		{
			if (item.instance != null)
			{
				Vector3 position = item.instance.transform.position;
				Vector3 rotation = item.instance.transform.eulerAngles;
				items.Add(new mTableItemState { type = item.type, x = position.x, y = position.y, z = position.z, rotX = rotation.x, rotY = rotation.y, rotZ = rotation.z });
			}
		}
		Set(items, "TableItems" + TableId);
	}

	// The upgrades of a type stay loaded, so a change made to one is saved by SaveUpgrades.
	public mUpgradeState GetUpgrade(UpgradeType upgradeType, int upgradeId)
	{
		// The first call for a type loads and caches its dictionary. Later calls reuse it, so
		// edits to the returned states build up until SaveUpgrades.
		if (!upgrades.ContainsKey(upgradeType))
		{
			upgrades[upgradeType] = Get<Dictionary<int, mUpgradeState>>("Upgrades" + upgradeType);
		}
		mUpgradeState upgrade;
		upgrades[upgradeType].TryGetValue(upgradeId, out upgrade);
		return upgrade;
	}

	public void SaveUpgrades(UpgradeType upgradeType)
	{
		// Throws unless GetUpgrade has already loaded this type, because only GetUpgrade fills the
		// cache.
		Set(upgrades[upgradeType], "Upgrades" + upgradeType);
	}

	#endregion

	#region First load

	void ConvertOldPrefs()
	{
		// These three run first because Populate and the reads below go through gPlayer.
		cPlayerPrefs.LoadOldPrefsFromDisk();
		cPlayerPrefs.InitializeOldPrefsObjectsIfNull();
		gPlayer.storedPrizes.Populate();
		mPlayer old = gPlayer.data;

		Coins = old.coins;
		Dollars = old.dollars;
		SpinTokens = old.spinTokens;
		XP = old.xp;
		GoldBars = gPlayer.dataExt2.goldBars;
		InstantKarmaCount = gPlayer.dataExt2.instantKarmaCount;
		AfxSoundOn = old.soundOn;
		MusicSoundOn = gPlayer.dataExt2.musicOn;
		VibrationOn = gPlayer.dataExt2.vibrationOn;
		NotificationsOn = old.notificationsOn;
		// A converted save starts on the jungle table. The karma arrays put the old ocean values
		// at index 0 (TABLE_ID_MAIN) and zero for the jungle.
		TableId = TABLE_ID_JUNGLE;
		TablesSelectedkarmaTypes = new int[] { old.karmaType, 0 };
		TablesSelectedkarmaFills = new float[] { old.karma, 0f };

		foreach (int tableId in new int[] { TABLE_ID_MAIN, TABLE_ID_JUNGLE })
		{
			Set(cMasterPrefsConverter.GetConvertedTableItems(tableId), "TableItems" + tableId);
			Set(cMasterPrefsConverter.GetConvertedPrizes(tableId), "TablePrizes" + tableId);
		}
		foreach (UpgradeType upgradeType in Enum.GetValues(typeof(UpgradeType)))
		{
			Set(cMasterPrefsConverter.GetConvertedUpgrades(upgradeType), "Upgrades" + upgradeType);
		}

		// the quest card in progress: the first whose cells are not all unlocked
		CurrentQuestCard = cQuestData.MAX_QUEST + 1;
		// Tiers start at 1, and a card is done when its set bits reach its cell count: 12 of 12
		// moves on, while 11 of 12 stops here. If every card is done, the card stays MAX_QUEST + 1
		// and its state is left unset.
		for (int tierId = 1; tierId <= cQuestData.MAX_QUEST; tierId++)
		{
			int cardState = cMasterPrefsConverter.GetConvertedQuestCardState(tierId);
			if (cQuestData.GetNumberOfSetBits(cardState) < gEconomy.questCardsList[tierId].questCells)
			{
				CurrentQuestCard = tierId;
				currentQuestCardState = cardState;
				break;
			}
		}

		Achievements = cMasterPrefsConverter.InitializeAchievements();
		Set(cMasterPrefsConverter.GetConvertedNotification(), "NotificationInfo");
		Level = old.level;
	}

	#endregion

	static T Get<T>([CallerMemberName] string key = null)
	{
		// A key that was never set yields null, so the result is default(T): 0, false, or a null
		// array or dictionary.
		string saved = PlayerPrefs.GetString(key, null);
		return saved == null ? default(T) : JsonSerializer.Deserialize<T>(saved, jsonOptions);
	}

	static void Set<T>(T value, [CallerMemberName] string key = null)
	{
		PlayerPrefs.SetString(key, JsonSerializer.Serialize(value, jsonOptions));
	}
}
