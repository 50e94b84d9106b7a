/*
 * Tracks progress through numbered quest cards, storing only the current card's cells as a bitmask
 * in cMasterPrefs.currentQuestCardState, with bit n set when cell n is unlocked. Cards below
 * CurrentQuestCard count as fully unlocked and cards above it as locked, so most queries branch on
 * that comparison rather than on stored data. UnlockQuestCell sets a bit, then
 * CalculateCardStateForCurrentQuest compares the set-bit count with the card's questCells from
 * gEconomy. On a match it pays the reward, and UnlockNextQuest advances CurrentQuestCard and
 * clears the mask. Readiness checks test each locked cell's requirement against player currencies,
 * prizes and upgrade levels.
 */
using UnityEngine;

public static class cQuestData {

    /// <summary>
    /// Twelve cells fit in bits 0 to 11 of the int mask, so a full card is 4095.
    /// </summary>
    private const int TOTAL_CELLS_PER_CARD = 12;
    public const int MAX_QUEST = 70;

    /// <summary>
    /// Returned when a card's state is asked for outside the range or tier it is stored for.
    /// </summary>
    private const int CARD_DATA_NOT_LOADED = -1;
    private const int CARD_STATE_LOCKED = 0;
    private const int CARD_STATE_IN_PROGRESS = 1;
    private const int CARD_STATE_REVEALED = 2;

    private static bool needToCalculateNextCardStateAsWell = false;

    private static int questCardCannonState = CARD_DATA_NOT_LOADED;
    private static int questCardShieldState = CARD_DATA_NOT_LOADED;
    private static int questCardDozerState = CARD_DATA_NOT_LOADED;
    private static int questCardTornadoState = CARD_DATA_NOT_LOADED;
    private static int questCardPigmyState = CARD_DATA_NOT_LOADED;
    private static int questCardAngryMonkeyState = CARD_DATA_NOT_LOADED;
    private static int questCardFenceState = CARD_DATA_NOT_LOADED;
    private static int questCardSpiritState = CARD_DATA_NOT_LOADED;

    public static void UnlockQuestCell(int tierId, int cellId) {
        // Cells of any card other than the current one are ignored, because only the current
        // card's mask is stored.
        if (tierId == cMasterPrefs.Instance.CurrentQuestCard) {
            cMasterPrefs.Instance.currentQuestCardState = GetIntWithBitSet(GetCurrentTierQuestData(tierId), cellId);

            // The check runs right after the bit is saved, so completing the last cell advances to
            // the next card in the same call.
            CalculateCardStateForCurrentQuest(tierId, cMasterPrefs.Instance.currentQuestCardState);
            cQuest.RefresCellUnLockedLabel(tierId);
        }
    }

    public static void CalculateCardStateForCurrentQuest(int tierId, int cardState) {
        int cellrsUnlocked = GetNumberOfSetBits(cardState);
        mQuestCard questCard = gEconomy.questCardsList[tierId];
        // Compares against the card's own questCells rather than TOTAL_CELLS_PER_CARD, so cards
        // with fewer than 12 cells can complete.
        if (cellrsUnlocked == questCard.questCells) {
            GiveRewardOnQuestComplete(questCard);
            // The reward is paid first, then the card number advances; after UnlockNextQuest,
            // CurrentQuestCard points at the next tier.
            UnlockNextQuest();
            // Finishing the final card also hides the crown and calls destroyLastQuestScale on the
            // last quest island.
            if (tierId == MAX_QUEST) {
                cQuest.refs.CrownObject.SetActive(false);
                cQuest.refs.questIslands[cQuest.refs.questIslands.Length - 1].destroyLastQuestScale();                
            }
        }
    }

    private static void GiveRewardOnQuestComplete(mQuestCard questCard) {
        // Reward types other than Coins, Token and Potion give nothing.
        switch (questCard.rewardType) {
            case QuestRewardTypes.Coins: cMasterPrefs.Instance.Coins += questCard.rewardQuantity; break;
            case QuestRewardTypes.Token: cMasterPrefs.Instance.SpinTokens += questCard.rewardQuantity; break;
            case QuestRewardTypes.Potion: cMasterPrefs.Instance.InstantKarmaCount += questCard.rewardQuantity; break;
        }
    }

    private static void UnlockNextQuest() {
        cMasterPrefs.Instance.CurrentQuestCard = cMasterPrefs.Instance.CurrentQuestCard + 1;
        // The mask is cleared before the UI marks the finished card (CurrentQuestCard - 1) and the
        // completion flag is raised.
        cMasterPrefs.Instance.currentQuestCardState = ResetCardStates(cMasterPrefs.Instance.CurrentQuestCard);
        cPool.InitializeNeededPool((int)gConstants.TableLeagues.Jungle);
        cQuest.SetQuestCardLocked(cMasterPrefs.Instance.CurrentQuestCard - 1);
        cQuest.isQuestCompleted = true;
        cLeaderboards.ValidateQuestCardsAchievement();
    }

    /*
 * ===================================================================================
 * ================================GETTERS AND SETTERS================================
 * ===================================================================================
 */

    private static int GetCurrentTierQuestData(int tierId) {
        // Any tier other than the current one, or outside 0..MAX_QUEST, gets the not-loaded value
        // instead of the stored mask.
        if (tierId < 0 || tierId > MAX_QUEST || tierId != cMasterPrefs.Instance.CurrentQuestCard) {
            return cQuestData.CARD_DATA_NOT_LOADED;
        }
        return cMasterPrefs.Instance.currentQuestCardState;
    }

    public static int GetUnlockedQuestCount() {
        // Card numbering starts at 1, so with CurrentQuestCard 5 there are 4 finished cards.
        return cMasterPrefs.Instance.CurrentQuestCard - 1;
    }

    public static bool IsQuestCardRevealed(int tierId) {
        // True for the current card as well as for finished ones.
        return cMasterPrefs.Instance.CurrentQuestCard >= tierId;
    }

    public static bool IsQuestCardInProgress(int tierId) {
        return cMasterPrefs.Instance.CurrentQuestCard == tierId;
    }

    public static int GetQuestCardStateInfo(int tierId) {
        // Example: with CurrentQuestCard 5, tier 3 gives 4095, tier 7 gives 0 and tier 5 gives the
        // stored mask.
        if (tierId < cMasterPrefs.Instance.CurrentQuestCard) {
            return CompletedCardState(tierId);
        } else if (tierId > cMasterPrefs.Instance.CurrentQuestCard) {
            return LockedCardState(tierId);
        } else {
            return cMasterPrefs.Instance.currentQuestCardState;
        }
    }

    public static int GetCurrentQuestCardInProgressId(int tableId) {
        // The result depends only on CurrentQuestCard, so either table gets the same id. A value
        // of -1 means no card is in progress, including after the final card.
        if (cMasterPrefs.Instance.CurrentQuestCard > 0 && cMasterPrefs.Instance.CurrentQuestCard <= MAX_QUEST) {
            return cMasterPrefs.Instance.CurrentQuestCard;
        }
        return -1;
    }

    public static int GetReadyToUnlockQuestCellsOfCurrentQuest() {
        int currentQuestId = cMasterPrefs.Instance.CurrentQuestCard;
        if (currentQuestId < 0) {
            return 0;
        }
        // Past MAX_QUEST every card is done, so nothing is ready.
        int unlockedCount = currentQuestId > MAX_QUEST ? 0 : GetReadyToUnlockQuestCells(currentQuestId);
        return unlockedCount;
    }

    public static int GetReadyToUnlockQuestCells(int tierId) {
        mQuestCard questCard = gEconomy.questCardsList[tierId];
        int readyQuestCellCount = 0;
        // Counts cells whose requirement is met but that are still locked.
        for (int cellId = 0; cellId < questCard.questCells; cellId++) {
            if (IsQuestCellReadyToUnlock(tierId, cellId)) {
                readyQuestCellCount++;
            }
        }
        return readyQuestCellCount;
    }

    public static bool IsQuestCellReadyToUnlock(int tierId, int cellId) {
        mQuestCard questCard = gEconomy.questCardsList[tierId];
        // This counter is only ever 0 or 1; it records whether the cell's single requirement is
        // met.
        int readyQuestCellCount = 0;
        mQuestCell cell = questCard.cellsList[cellId];
        bool isAlreadyUnLocked = IsQuestCellUnLocked(tierId, cellId);
        // A cell that is already unlocked is never ready again.
        if (isAlreadyUnLocked) {
            return false;
        }
        switch (cell.type) {
            case QuestPartType.Flying:
                if (cData.HasEnoughBonusCoins(cell.quantity)) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Paw:
                if (cData.HasEnoughPartyBucks(cell.quantity)) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Prize:
                // Prize requirements are checked against the table the player is on now, not
                // against a table stored on the cell.
                if (cPrizeData.HasEnoughPrize(cMasterPrefs.Instance.TableId, cell.prizeId, cell.prizeColor, cell.quantity)) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Chip:
                // Upgrade-based cells reuse prizeId as the upgrade id and quantity as the needed
                // level. A missing upgrade reads as level -1.
                if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId) >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Karma:
                if (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId) >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Level:
                if (cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId) >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.CoinScored:
                if (cMasterPrefs.Instance.CoinScore >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Diamonds:
                if (cMasterPrefs.Instance.Diamonds >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Combo:
                if (cMasterPrefs.Instance.SlotWinUsedCount >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Spin:
                if (cMasterPrefs.Instance.SpinWheelUsedCount >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
            case QuestPartType.Ability:
                if (cMasterPrefs.Instance.InstantKarmaUsedCount >= cell.quantity) {
                    readyQuestCellCount++;
                }
                break;
        }
        // Cell types without a case here are never ready.
        return readyQuestCellCount > 0;
    }

    private static int GetCalculatedStateFromCardData(int cardState) {
        int cellrsUnlocked = GetNumberOfSetBits(cardState);
        // Compares with 12 rather than the card's questCells, and raises
        // needToCalculateNextCardStateAsWell when the card is full.
        if (cellrsUnlocked == TOTAL_CELLS_PER_CARD) {
            // This card is fully unlocked so card is done                
            needToCalculateNextCardStateAsWell = true;
            return CARD_STATE_REVEALED;
        } else {
            // This card is partially unlocked            
            return CARD_STATE_IN_PROGRESS;
        }
    }

    public static bool IsQuestCellLocked(int tierId, int cellId) {
        return !IsQuestCellUnLocked(tierId, cellId);
    }

    public static bool IsQuestCellUnLocked(int tierId, int cellId) {
        // Earlier cards read as fully unlocked and later ones as locked, without any stored data.
        if (tierId < cMasterPrefs.Instance.CurrentQuestCard) {
            return true;
        } else if (tierId > cMasterPrefs.Instance.CurrentQuestCard) {
            return false;
        } else {
            return IsBitSet(cMasterPrefs.Instance.currentQuestCardState, cellId);
        }
    }

    public static int GetUnlockedQuestCellsCount(int tierId) {
        if (tierId < cMasterPrefs.Instance.CurrentQuestCard) {
            // Finished cards report 12, whatever their questCells.
            return TOTAL_CELLS_PER_CARD;
        } else if (tierId > cMasterPrefs.Instance.CurrentQuestCard) {
            return 0;
        } else {
            return GetNumberOfSetBits(cMasterPrefs.Instance.currentQuestCardState);
        }
    }

    /*
    * ===================================================================================
    * ==============================UTILITY BIT OPERATIONS===============================
    * ===================================================================================
    */

    private static int GetIntWithBitSet(int cardState, int cellId) {
        // Example: state 5 (bits 0 and 2) with cellId 1 gives 7.
        return cardState | (1 << cellId);
    }

    private static bool IsBitSet(int cardState, int cellId) {
        return (cardState & (1 << cellId)) != 0;
    }

    /// <summary>
    /// Shifts right one bit at a time. Zero or negative input returns 0 because the loop needs
    /// number &gt; 0. Example: 11 (binary 1011) gives 3.
    /// </summary>
    public static int GetNumberOfSetBits(int number) {
        int setBitsCount = 0;
        while (number > 0) {
            if ((number & 1) == 1) {
                setBitsCount++;
            }
            number = number >> 1;
        }
        return setBitsCount;
    }

    /// <summary>
    /// Every cell is set false, so the result is 0 whether or not tierId is in range.
    /// </summary>
    private static int ResetCardStates(int tierId) {
        if (tierId < 0 || tierId > (MAX_QUEST + 1)) {
            return 0;
        }
        var cellStates = new bool[TOTAL_CELLS_PER_CARD];

        for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
            cellStates[i] = false;
        }

        int cardState = 0;
        for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
            if (cellStates[i]) {
                cardState |= 1 << i;
            }
        }

        return cardState;
    }

    /// <summary>
    /// Builds 4095 (all 12 bits) for a tier below the current card, returns 0 out of range, and
    /// returns -1 otherwise.
    /// </summary>
    private static int CompletedCardState(int tierId) {
        if (tierId < 0 || tierId > MAX_QUEST) {
            return 0;
        }

        if (tierId < cMasterPrefs.Instance.CurrentQuestCard) {
            var cellStates = new bool[TOTAL_CELLS_PER_CARD];
            for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
                cellStates[i] = true;
            }

            int cardState = 0;
            for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
                if (cellStates[i]) {
                    cardState |= 1 << i;
                }
            }

            return cardState;
        }

        return CARD_DATA_NOT_LOADED;
    }

    /// <summary>
    /// Gives 0 for a tier above the current card or out of range, and -1 otherwise.
    /// </summary>
    private static int LockedCardState(int tierId) {
        if (tierId < 0 || tierId > MAX_QUEST) {
            return 0;
        }

        if (tierId > cMasterPrefs.Instance.CurrentQuestCard) {
            var cellStates = new bool[TOTAL_CELLS_PER_CARD];
            for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
                cellStates[i] = false;
            }

            int cardState = 0;
            for (int i = 0; i < TOTAL_CELLS_PER_CARD; i++) {
                if (cellStates[i]) {
                    cardState |= 1 << i;
                }
            }

            return cardState;
        }

        return CARD_DATA_NOT_LOADED;
    }
}
