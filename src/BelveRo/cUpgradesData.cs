/*
 * Reads and changes upgrade state kept by cMasterPrefs for three kinds, Chip, Karma and Special,
 * each keyed by id with a level, a slot state and a research start time. Research starts with
 * StartUpgradeResearch and ends with IncrementUpgradeLevel, each of which saves that kind's
 * upgrades. Readiness queries check id range, exclusions and unlock conditions, then require a
 * level below 10, the recipe's items and no research in progress. Counting and progress helpers
 * walk id ranges built on those queries.
 */
using System;

public static class cUpgradesData {

    /*
     * ===================================================================================
     * ========================================FETTING====================================
     * ===================================================================================
     */

    public static mUpgradeState GetUpgrade(UpgradeType upgradeType_, int upgradedId) {
        return cMasterPrefs.Instance.GetUpgrade(upgradeType_, upgradedId);
    }

    public static int GetUpgradeLevel(UpgradeType upgradeType_, int upgradedId) {
        // Returns -1 when the upgrade is missing, so a missing upgrade never meets a level
        // requirement of 0 or more.
        mUpgradeState upgradeState = GetUpgrade(upgradeType_, upgradedId);
        if (upgradeState != null) {
            return upgradeState.upgradelevel;
        }
        return -1;
    }

    public static int GetUpgradeState(UpgradeType upgradeType_, int upgradedId) {
        mUpgradeState upgradeState = GetUpgrade(upgradeType_, upgradedId);
        if (upgradeState != null) {
            return upgradeState.slotState;
        }
        // A missing upgrade reports slot state 0.
        return 0;
    }

    public static bool IsUpgradeInProgress(UpgradeType upgradeType_, int upgradeId) {
        mUpgradeState upgradeState = GetUpgrade(upgradeType_, upgradeId);
        return upgradeState != null && upgradeState.slotState == (int)UpgradeStates.Researching;
    }

    /*
    * ===================================================================================
    * ========================================SETTING====================================
    * ===================================================================================
    */

    public static void StartUpgradeResearch(UpgradeType upgradeType_, int upgradedId) {
        mUpgradeState upgrade = GetUpgrade(upgradeType_, upgradedId);
        if (upgrade != null) {
            // Records local time as the research start. Missing upgrades are left alone and
            // nothing is saved.
            upgrade.SetResearchTime(System.DateTime.Now);
            upgrade.slotState = (int)UpgradeStates.Researching;
            SaveUpgrades(upgradeType_);
        }
    }

    public static void IncrementUpgradeLevel(UpgradeType upgradeType_, int upgradedId) {
        mUpgradeState upgrade = GetUpgrade(upgradeType_, upgradedId);
        // Level 10 is the cap: a level-9 upgrade becomes 10, after which this call does nothing.
        if (upgrade != null && IsValidUpgrade(upgrade.upgradelevel)) {
            upgrade.upgradelevel = upgrade.upgradelevel + 1;
            upgrade.slotState = (int)UpgradeStates.NotUpgrading;
            // The research time is cleared and the slot returns to NotUpgrading, so the upgrade no
            // longer reads as in progress.
            upgrade.researchStartTimeUnix = 0;
            SaveUpgrades(upgradeType_);
            if (upgradeType_ == UpgradeType.Chip) {
                UpdateCoinUpgradeAchievements(upgradedId);
            }
        }
    }

    private static void SaveUpgrades(UpgradeType upgradeType_) {
        cMasterPrefs.Instance.SaveUpgrades(upgradeType_);
    }
    /*
    * ===================================================================================
    * ========================================QUERYING===================================
    * ===================================================================================
    */

    public static bool IsUpgradeReady(UpgradeType upgradeType_, int upgradeId) {
        // Any type other than Chip or Karma is handled as Special.
        if (upgradeType_ == UpgradeType.Chip) {
            return IsCoinUpgradeReady(upgradeId);
        } else if (upgradeType_ == UpgradeType.Karma) {
            return IsKarmaUpgradeReady(upgradeId);
        } else {
            return IsSpecialUpdradeReady(upgradeId);
        }
    }

    private static bool IsCoinUpgradeReady(int coinId) {
        if (coinId < cMasterTable.CONST_COIN_UPGRADE_FIRST || coinId > cMasterTable.CONST_COIN_UPGRADE_LAST) {
            return false;
        }
        if (coinId == cMasterTable.CONST_COIN_UPGRADE_MAGNET) {
            // Magnet coin upgrade shoudld not be considered anywhere as it is just a place holder now
            return false;
        }
        return HasRecipieAndNotUpgrading(UpgradeType.Chip, coinId);
    }

    private static bool IsKarmaUpgradeReady(int karmaId) {
        // Ids 1 to 10 pass the range check; whether one is locked also depends on
        // IsCorrespondingCardUnlocked.
        if (karmaId < 1 || karmaId > 10) {
            return false;
        }
        if (IsCorrespondingCardUnlocked(karmaId)) {
            return HasRecipieAndNotUpgrading(UpgradeType.Karma, karmaId);
        }
        return false;
    }

    public static bool IsCorrespondingCardUnlocked(int karmaId) {
        // These karma ids need the listed quest tier to be reached. Tier 71 is one past MAX_QUEST,
        // so that one unlocks only once the final card is finished. Ids without a case are always
        // unlocked.
        switch (karmaId) {
            case cMasterTable.CONST_PROPERTY_TORNADO:
                return cQuestData.IsQuestCardRevealed(4);
            case cMasterTable.CONST_PROPERTY_FENCE:
                return cQuestData.IsQuestCardRevealed(31);
            case cMasterTable.CONST_PROPERTY_ANGRY_MONKEY:
                return cQuestData.IsQuestCardRevealed(21);
            case cMasterTable.CONST_PROPERTY_PIGME:
                return cQuestData.IsQuestCardRevealed(11);
            case cMasterTable.CONST_PROPERTY_SPIRIT:
                return cQuestData.IsQuestCardRevealed(71);
        }
        return true;
    }

    private static bool IsSpecialUpdradeReady(int specialId) {
        if (specialId < cMasterTable.CONST_SPECIAL_UPGRADE_FIRST || specialId > cMasterTable.CONST_SPECIAL_UPGRADE_LAST) {
            return false;
        }
        if (specialId == 3) {
            // This special upgrade is not considered anywhere
            return false;
        }
        return HasRecipieAndNotUpgrading(UpgradeType.Special, specialId);
    }

    private static bool HasRecipieAndNotUpgrading (UpgradeType upType, int upId) {
        int upgradeLevel = GetUpgradeLevel(upType, upId);
        // At level 10 or above there is no further recipe to meet.
        if (upgradeLevel >= 10) {
            return false;
        }

        // Karma ids 9 and 10 have their items checked as second-table items.
        bool isForSecondTable = (upType == UpgradeType.Karma && (upId >= 9));
        mRecipe recipe = cData.GetRecipeForUpgrade(upType, upId, upgradeLevel);
        // The recipe is looked up for the current level, so it is the cost of reaching the next
        // level.
        return cCoinLab.PlayerHasItems(recipe, isForSecondTable) && !IsUpgradeInProgress(upType, upId);
    }

    public static int GetRecepiesReadyCount() {
        return GetUpgradesReadyCount(UpgradeType.Chip) + GetUpgradesReadyCount(UpgradeType.Karma) + GetUpgradesReadyCount(UpgradeType.Special);
    }

    private static int GetUpgradesReadyCount(UpgradeType upType) {
        int readyCount = 0;
        int firstUpgradeId = GetFirstUpgradeId(upType);
        int lastUpgradeId = GetLastUpgradeId(upType);
        // Both bounds are inclusive, and each id goes through the same checks as IsUpgradeReady.
        for (int upgradeId = firstUpgradeId; upgradeId <= lastUpgradeId; upgradeId++) {
            if (IsUpgradeReady(upType, upgradeId)) {
                readyCount += 1;
            }
        }
        return readyCount;
    }

    public static int GetFirstUpgradeReadyId(UpgradeType upType) {
        // A result of -1 means no upgrade of this type is ready.
        int firstUpgradeReadyId = -1;
        int firstUpgradeId = GetFirstUpgradeId(upType);
        int lastUpgradeId = GetLastUpgradeId(upType);
        for (int upgradeId = firstUpgradeId; upgradeId <= lastUpgradeId; upgradeId++) {
            if (IsUpgradeReady(upType, upgradeId)) {
                firstUpgradeReadyId = upgradeId;
                break;
            }
        }
        return firstUpgradeReadyId;
    }

    private static int GetFirstUpgradeId(UpgradeType upType) {
        int firstUpgradeId = cMasterTable.CONST_COIN_UPGRADE_FIRST;
        switch (upType) {
            case UpgradeType.Chip:
                firstUpgradeId = cMasterTable.CONST_COIN_UPGRADE_FIRST;
                break;
            case UpgradeType.Karma:
                // Karma counting covers ids 6 to 10 only, although IsKarmaUpgradeReady accepts 1
                // to 10.
                firstUpgradeId = 6;
                break;
            case UpgradeType.Special:
                firstUpgradeId = cMasterTable.CONST_SPECIAL_UPGRADE_FIRST;
                break;
        }

        return firstUpgradeId;
    }

    private static int GetLastUpgradeId(UpgradeType upType) {
        // Unknown types fall back to the first coin id for both bounds, which gives a one-id
        // range.
        int lastUpgradeId = cMasterTable.CONST_COIN_UPGRADE_FIRST;
        switch (upType) {
            case UpgradeType.Chip:
                lastUpgradeId = cMasterTable.CONST_COIN_UPGRADE_LAST;
                break;
            case UpgradeType.Karma:
                lastUpgradeId = 10;
                break;
            case UpgradeType.Special:
                lastUpgradeId = cMasterTable.CONST_SPECIAL_UPGRADE_LAST;
                break;
        }

        return lastUpgradeId;
    }

    public static float GetAllUpgradesProgressPercentage() {
        int totalUpgradesCount = 0;
        int currentUpgradesLevel = 0;

        // Each counted upgrade can add up to 10 levels; excluded ids add nothing to either sum.
        for (int i = cMasterTable.CONST_COIN_UPGRADE_FIRST; i <= cMasterTable.CONST_COIN_UPGRADE_LAST; i++) {
            if (i == cMasterTable.CONST_COIN_UPGRADE_MAGNET) {
                continue;
            }
            currentUpgradesLevel += GetUpgradeLevel(UpgradeType.Chip, i);
            totalUpgradesCount += 10;
        }

        for (int i = 6; i <= 10; i++) {
            currentUpgradesLevel += GetUpgradeLevel(UpgradeType.Karma, i);
            totalUpgradesCount += 10;
        }

        for (int i = cMasterTable.CONST_SPECIAL_UPGRADE_FIRST; i <= cMasterTable.CONST_SPECIAL_UPGRADE_LAST; i++) {
            if (i == 3) {
                continue;
            }
            currentUpgradesLevel += GetUpgradeLevel(UpgradeType.Special, i);
            totalUpgradesCount += 10;
        }

        // Gives a fraction from 0 to 1, not a percentage. Example: two counted upgrades at levels
        // 3 and 5 give 8 / 20 = 0.4. A missing upgrade adds -1 to the level sum.
        return ((float)currentUpgradesLevel / (float)totalUpgradesCount);
    }

    public static bool IsValidUpgrade(int currentLevel) {
        return currentLevel < 10;
    }

    private static void UpdateCoinUpgradeAchievements(int coinId) {
        // Only the chip achievement check runs; coinId is not passed on to it.
        cLeaderboards.ValidateUpgradeChipsAchievement();
    }
}
