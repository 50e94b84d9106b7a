/*
 * XmlSerializer fills these fields from the old save. ConvertOldPrefs copies the currency, XP,
 * level, sound, notification and karma fields, and mStoredPrizes.Populate joins prize1–prize10
 * with the jungle's rows.
 */
using System.Collections.Generic;

// The old save (XML under cPlayerPrefs.kSaveKey): the ocean table's player
public class mPlayer
{
	public bool soundOn;
	public bool notificationsOn;
	public int level;
	public int xp;
	public int coins;
	public int spinTokens;
	public int dollars;
	/// <summary>
	/// karma is the ocean table's fill and karmaType its kind; conversion puts both at index 0 of
	/// the per-table arrays.
	/// </summary>
	public float karma;
	public int karmaType;

	public int levelBonusCoin;
	public int levelXPCoin;
	public int levelMagnetCoin;
	public int levelKarmaCoin;
	public int levelCoinBlitz;
	public int levelCometCoin;
	public int levelSidePortalCoin;
	public int levelPrizeCoin;
	public int levelPremiumCoin;
	public int levelJokerCoin;
	public int levelCoinRegenTime;
	public int levelCoinRegenTotal;
	public int levelPrizeLuck;
	public int levelSpecialCoinLuck;
	public int levelPowerupCoinCage;
	public int levelPowerupCoinCannon;
	public int levelPowerupMegaDozer;
	public int levelPowerupCoinQuake;

	/// <summary>
	/// A new object starts with 10 coin, 4 karma and 4 special upgrade slots, each a fresh
	/// mUpgradeSlot.
	/// </summary>
	public mUpgradeSlot[] coinUpgrades = mUpgradeSlot.NewSlots(10);
	public mUpgradeSlot[] karmaUpgrades = mUpgradeSlot.NewSlots(4);
	public mUpgradeSlot[] specialUpgrades = mUpgradeSlot.NewSlots(4);

	// each prize per colour: yellow, blue, red
	public mPrizeStored[] prize1;
	public mPrizeStored[] prize2;
	public mPrizeStored[] prize3;
	public mPrizeStored[] prize4;
	public mPrizeStored[] prize5;
	public mPrizeStored[] prize6;
	public mPrizeStored[] prize7;
	public mPrizeStored[] prize8;
	public mPrizeStored[] prize9;
	public mPrizeStored[] prize10;

	public List<mTableItem> tableItems;
}
