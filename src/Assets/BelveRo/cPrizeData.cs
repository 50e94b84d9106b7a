/*
 * Reads and changes per-table prize counts kept in cMasterPrefs, where each table maps a prize id
 * to an mPrizeSet holding yellow, blue and red counts (colors 0, 1 and 2). Lookups go through
 * GetPrizeForTable and GetCountForPrizeWithColor, and HasEnoughPrize is built on them. Additions
 * and recipe consumption all funnel into AddTablePrizeCount with a signed amount. IsImportantPrize
 * asks cQuestData for the card in progress and reports whether a matching prize cell on it is
 * still locked.
 */
using UnityEngine;

public static class cPrizeData {
    /// <summary>
    /// Returns null when the table has no prize dictionary or lacks the id, so callers must handle
    /// null.
    /// </summary>
    public static mPrizeSet GetPrizeForTable(int tableId, int prizeId) {
        var tablePrizes = cMasterPrefs.Instance.GetTablePrizes(tableId);
        if (tablePrizes != null && tablePrizes.ContainsKey(prizeId)) {
            return tablePrizes[prizeId];
        }
        return null;
    }

    public static int GetCountForPrizeWithColor(int tableId, int prizeId, int color) {
        var prizeSet = GetPrizeForTable(tableId, prizeId);
        if (prizeSet == null) {
            return 0;
        }
        // Color codes are 0 yellow, 1 blue and 2 red. Any other code returns -1, while a missing
        // prize set returns 0.
        switch (color) {
            case 0:
                return prizeSet.yellowCount;
            case 1:
                return prizeSet.blueCount;
            case 2:
                return prizeSet.redCount;
        }
        return -1;
    }

    public static int GetAllPrizesCount(int tableId) {
        var tablePrizes = cMasterPrefs.Instance.GetTablePrizes(tableId);
        int count = 0;
        if (tablePrizes == null) {
            return count;
        } else {
            int prizeSetCount = tablePrizes.Count;
            // Keys are read as 1 through Count, so this expects contiguous ids starting at 1, as
            // GetConvertedPrizes builds them; a gap would make the indexer throw.
            for (int key = 1; key <= prizeSetCount; key++) {
                mPrizeSet prizeSet = tablePrizes[key];
                count += prizeSet.yellowCount;
                count += prizeSet.blueCount;
                count += prizeSet.redCount;
            }
            return count;
        }
    }

    public static bool HasEnoughPrize (int tableId, int prizeId, int color, int reqQuantity) {
        return GetCountForPrizeWithColor(tableId, prizeId, color) >= reqQuantity;
    }

    public static void AddPrize(int tableId, int prizeId, int color) {
        cMasterPrefs.Instance.AddTablePrizeCount(tableId, prizeId, color, 1);
    }

    public static void ConsumePrizeWithRecipe(int tableId, mRecipe recipe) {
        // The recipe slots pair with fixed colors: prize1 is taken from yellow, prize2 from blue
        // and prize3 from red.
        ConsumePrizeWithAmount(tableId, recipe.prize1, 0, recipe.prize1Count);
        ConsumePrizeWithAmount(tableId, recipe.prize2, 1, recipe.prize2Count);
        ConsumePrizeWithAmount(tableId, recipe.prize3, 2, recipe.prize3Count);
    }

    public static void ConsumePrizeWithAmount(int tableId, int prizeId, int color, int decrement) {
        // Negates the amount, so a decrement of 3 becomes -3. Nothing here checks the stock before
        // subtracting.
        cMasterPrefs.Instance.AddTablePrizeCount(tableId, prizeId, color, (-1 * decrement));
    }

    public static bool IsImportantPrize(int tableId, int prizeId, int PrizeColor) {
        bool isImportantPrize = false;
        // Any exception while looking up the quest card or its cells is swallowed and treated as
        // not important.
        try {
            if (tableId == cMasterPrefs.TABLE_ID_MAIN) {
                int currentQuestIdTable1 = cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.TABLE_ID_MAIN);
                if (currentQuestIdTable1 == -1) {
                    return false;
                }
                isImportantPrize = IsPrizeRequiredForQuest(currentQuestIdTable1, prizeId, PrizeColor);
            } else {
                int currentQuestIdTable2 = cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.TABLE_ID_JUNGLE);
                if (currentQuestIdTable2 == -1) {
                    return false;
                }
                isImportantPrize = IsPrizeRequiredForQuest(currentQuestIdTable2, prizeId, PrizeColor);
            }
        } catch (System.Exception) {
            return false;
        }
        return isImportantPrize;
    }

    private static bool IsPrizeRequiredForQuest(int questId, int prizeId, int PrizeColor) {
        // Only cells that are still locked count, so a prize stops being important once the cell
        // it fills is unlocked.
        for (int i = 0; i < gEconomy.questCardsList[questId].questCells; i++) {
            bool isLocked = cQuestData.IsQuestCellLocked(questId, i);
            if (isLocked) {
                mQuestCell cell = gEconomy.questCardsList[questId].cellsList[i];
                if (cell.type == QuestPartType.Prize && prizeId == cell.prizeId && PrizeColor == cell.prizeColor) {
                    return true;
                }
            }
        }
        return false;
    }
}
