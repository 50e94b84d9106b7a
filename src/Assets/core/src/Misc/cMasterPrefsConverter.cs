/*
 * Converts player data from gPlayer.data and gPlayer.dataExt into the structures cMasterPrefs
 * uses: table item states, per-table prize sets keyed by prize id, upgrade states keyed by id,
 * quest card bitmasks, an empty achievements map and notification info. Each method builds fresh
 * objects from the source and returns them without writing anything back. Ids in the prize and
 * upgrade results start at 1, which matches how cPrizeData walks prize keys.
 */
using System.Collections.Generic;
using UnityEngine;

public static class cMasterPrefsConverter {
    public static List<mTableItemState> GetConvertedTableItems(int tableId) {
        List<mTableItem> oldTableItems = null;
        // Only the main and jungle tables have item lists; any other id yields null, as does a
        // missing list.
        switch (tableId) {
            case cMasterPrefs.TABLE_ID_MAIN:
                oldTableItems = gPlayer.data.tableItems;
                break;
            case cMasterPrefs.TABLE_ID_JUNGLE:
                oldTableItems = gPlayer.dataExt.tableItems_Jungle;
                break;
        }
        if (oldTableItems == null) {
            return null;
        }
        List<mTableItemState> itemStates = new List<mTableItemState>();
        // Each old item becomes a new mTableItemState through Populate, keeping the list order.
        foreach (mTableItem oldTableItem in oldTableItems) {
            mTableItemState itemState = new mTableItemState();
            itemState.Populate(oldTableItem);
            itemStates.Add(itemState);
        }
        return itemStates;
    }

    public static Dictionary<int, mPrizeSet> GetConvertedPrizes(int tableId) {
        // Produces keys 1 to 10, one per stored prize, which GetAllPrizesCount relies on when it
        // walks keys 1..Count.
        Dictionary<int, mPrizeSet> tablePrizes = new Dictionary<int, mPrizeSet>();
        ConvertPrize(1, gPlayer.storedPrizes.prize1, tableId, tablePrizes);
        ConvertPrize(2, gPlayer.storedPrizes.prize2, tableId, tablePrizes);
        ConvertPrize(3, gPlayer.storedPrizes.prize3, tableId, tablePrizes);
        ConvertPrize(4, gPlayer.storedPrizes.prize4, tableId, tablePrizes);
        ConvertPrize(5, gPlayer.storedPrizes.prize5, tableId, tablePrizes);
        ConvertPrize(6, gPlayer.storedPrizes.prize6, tableId, tablePrizes);
        ConvertPrize(7, gPlayer.storedPrizes.prize7, tableId, tablePrizes);
        ConvertPrize(8, gPlayer.storedPrizes.prize8, tableId, tablePrizes);
        ConvertPrize(9, gPlayer.storedPrizes.prize9, tableId, tablePrizes);
        ConvertPrize(10, gPlayer.storedPrizes.prize10, tableId, tablePrizes);
        return tablePrizes;
    }

    private static void ConvertPrize(int prizeId, mPrizeStored[,] prize2D, int tableId, Dictionary<int, mPrizeSet> tablePrizesDict) {
        mPrizeSet prizeSet = new mPrizeSet();
        // The stored arrays are indexed [tableId, color], with column 0 yellow, 1 blue and 2 red.
        prizeSet.yellowCount = prize2D[tableId, 0].totalCount;
        prizeSet.blueCount = prize2D[tableId, 1].totalCount;
        prizeSet.redCount = prize2D[tableId, 2].totalCount;

        // Add throws on a repeated key, but each id is added only once to this fresh dictionary.
        tablePrizesDict.Add(prizeId, prizeSet);
    }

    public static Dictionary<int, mUpgradeState> GetConvertedUpgrades(UpgradeType upgradeType_) {
        // Any type other than Chip or Karma is treated as Special.
        if (upgradeType_ == UpgradeType.Chip) {
            return GetConvertedCoinUpgrades();
        } else if (upgradeType_ == UpgradeType.Karma) {
            return GetConvertedKarmaUpgrades();
        } else {
            return GetConvertedSpecialUpgrades();
        }
    }

    private static Dictionary<int, mUpgradeState> GetConvertedCoinUpgrades() {
        Dictionary<int, mUpgradeState> coinUpgrades = new Dictionary<int, mUpgradeState>();
        int totalCoinUpgradesCount = gPlayer.data.coinUpgrades.Length;
        for (int index = 0; index < totalCoinUpgradesCount; index++) {
            mUpgradeSlot oldUpgrade = gPlayer.data.coinUpgrades[index];
            mUpgradeState newUpgrade = new mUpgradeState();
            newUpgrade.SetResearchTime(oldUpgrade.researchStartTime);
            newUpgrade.slotState = (int)oldUpgrade.slotState;
            // Ids are 1-based, so array slot 0 becomes coin 1.
            int coinId = index + 1;
            // Levels come from separate named fields rather than from the slot, and ids beyond 10
            // get level 0.
            newUpgrade.upgradelevel = GetOldCoinLevelById(coinId);

            coinUpgrades.Add(coinId, newUpgrade);
        }
        return coinUpgrades;
    }

    private static int GetOldCoinLevelById(int coinId) {
        switch (coinId) {
            case 1: return gPlayer.data.levelBonusCoin;
            case 2: return gPlayer.data.levelXPCoin;
            case 3: return gPlayer.data.levelMagnetCoin;
            case 4: return gPlayer.data.levelKarmaCoin;
            case 5: return gPlayer.data.levelCoinBlitz;
            case 6: return gPlayer.data.levelCometCoin;
            case 7: return gPlayer.data.levelSidePortalCoin;
            case 8: return gPlayer.data.levelPrizeCoin;
            case 9: return gPlayer.data.levelPremiumCoin;
            case 10: return gPlayer.data.levelJokerCoin;
        }
        return 0;
    }

    private static Dictionary<int, mUpgradeState> GetConvertedKarmaUpgrades() {
        Dictionary<int, mUpgradeState> karmaUpgrades = new Dictionary<int, mUpgradeState>();
        // Ids 1 to 4 come from the first four slots of gPlayer.data.karmaUpgrades and ids 5 to 10
        // from the first six of gPlayer.dataExt.karmaUpgrades, so karmaId keeps counting across
        // both loops.
        int firstTablePowersCount = 4;
        int karmaId = 1;
        for (int index = 0; index < firstTablePowersCount; index++) {
            ConvertKarmaUpgrade(karmaId, gPlayer.data.karmaUpgrades[index], karmaUpgrades);
            karmaId++;
        }

        int secondTablePowersCount = 6;
        for (int index = 0; index < secondTablePowersCount; index++) {
            ConvertKarmaUpgrade(karmaId, gPlayer.dataExt.karmaUpgrades[index], karmaUpgrades);
            karmaId++;
        }
        return karmaUpgrades;
    }

    private static void ConvertKarmaUpgrade(int karmaId, mUpgradeSlot oldInfo, Dictionary<int, mUpgradeState> karmaUpgrades) {
        mUpgradeState newUpgrade = new mUpgradeState();
        newUpgrade.SetResearchTime(oldInfo.researchStartTime);
        newUpgrade.slotState = (int)oldInfo.slotState;
        newUpgrade.upgradelevel = GetOldKarmaLevelById(karmaId);

        karmaUpgrades.Add(karmaId, newUpgrade);
    }

    private static int GetOldKarmaLevelById(int karmaId) {
        // Cases 5 to 10 are listed out of order, but each id maps to one dataExt field. Unknown
        // ids get 0.
        switch (karmaId) {
            //First table powers
            case 1: return gPlayer.data.levelPowerupCoinCage;
            case 2: return gPlayer.data.levelPowerupCoinQuake;
            case 3: return gPlayer.data.levelPowerupMegaDozer;
            case 4: return gPlayer.data.levelPowerupCoinCannon;
            //Second tables powers
            case 5: return gPlayer.dataExt.levelPowerupTornado;
            case 9: return gPlayer.dataExt.levelPowerupFence;
            case 6: return gPlayer.dataExt.levelPowerupMonkeyDrum;
            case 8: return gPlayer.dataExt.levelPowerupAngryMonkey;
            case 7: return gPlayer.dataExt.levelPowerupPigme;
            case 10: return gPlayer.dataExt.levelPowerupSpirt;
        }
        return 0;
    }

    private static Dictionary<int, mUpgradeState> GetConvertedSpecialUpgrades() {
        Dictionary<int, mUpgradeState> specialUpgrades = new Dictionary<int, mUpgradeState>();

        int totalSpecialUpgradesCount = gPlayer.data.specialUpgrades.Length;
        for (int index = 0; index < totalSpecialUpgradesCount; index++) {
            mUpgradeSlot oldUpgrade = gPlayer.data.specialUpgrades[index];
            // Slot index 0 becomes special id 1, with its level taken from GetOldSpecialLevelById;
            // ids past 4 get level 0.
            int specialId = index + 1;
            mUpgradeState newUpgrade = new mUpgradeState();
            newUpgrade.SetResearchTime(oldUpgrade.researchStartTime);
            newUpgrade.slotState = (int)oldUpgrade.slotState;
            newUpgrade.upgradelevel = GetOldSpecialLevelById(specialId);
            specialUpgrades.Add(specialId, newUpgrade);
        }
        return specialUpgrades;
    }

    private static int GetOldSpecialLevelById(int specialId) {
        switch (specialId) {
            case 1: return gPlayer.data.levelCoinRegenTime;
            case 2: return gPlayer.data.levelCoinRegenTotal;
            case 3: return gPlayer.data.levelPrizeLuck;
            case 4: return gPlayer.data.levelSpecialCoinLuck;
        }
        return 0;
    }

    public static int GetConvertedQuestCardState(int tierId) {
        if (tierId < 0 || tierId > cQuestData.MAX_QUEST) {
            return 0;
        }
        // Tiers are 1-based while the stored list is 0-based, so tier 1 reads entry 0.
        int questCardIndex = tierId - 1;
        bool[] oldCardCells = gPlayer.dataExt.questCardsExt[questCardIndex].cellsStateList;
        int newCardState = 0;
        // Packs 12 booleans into a mask. Example: if cells 0 and 3 are true, the result is 1 + 8 =
        // 9.
        for (int i = 0; i < 12; i++) {
            if (oldCardCells[i]) {
                newCardState |= 1 << i;
            }
        }

        return newCardState;
    }

    public static Dictionary<int, int> InitializeAchievements() {
        Dictionary<int, int> achievements = new Dictionary<int, int>();
        // Keys run from 0 to 39, each starting at 0.
        for (int i = 0; i < 40; i++) {
            achievements.Add(i, 0);
        }
        return achievements;
    }

    public static mNotificationInfo GetConvertedNotification() {
        // Missing old notification data gives null rather than an empty object.
        if (gPlayer.dataExt.notificationInfo == null) {
            return null;
        }
        mNotificationInfo notificationInfo = new mNotificationInfo();
        notificationInfo.PopulateWithOldData( gPlayer.dataExt.notificationInfo);
        return notificationInfo;
    }
}
