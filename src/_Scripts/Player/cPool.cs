/*
 * Picks prizes by drawing from three lists kept for each table. The needed pool is built from the
 * locked prize cells of the current quest card, a fixed pool holds every quest prize, and another
 * fixed pool holds prizes that no quest uses. Initialize fills the fixed jungle lists and rebuilds
 * the jungle needed pool, while InitializeNeededPool can rebuild either table's needed pool and
 * records whether that table has no card in progress. GetPrizeFromAllThreePools rolls a number to
 * choose a pool for the current table, falling back to the quest pool when nothing is needed;
 * GetRandomBoughtPrize splits between the quest and not-needed pools. The getters ask cTable for
 * the current table at call time, so the pools must be built before any prize is drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cPool
{
	/// <summary>
	/// Rebuilt by InitializeNeededPool; holds only the prizes still locked on the quest card in
	/// progress.
	/// </summary>
	public static List<mPoolPrize> neededPoolOcean = new List<mPoolPrize>();
    public static List<mPoolPrize> neededPoolJungle = new List<mPoolPrize>();
	public static List<mPoolPrize> allQuestPoolOcean = new List<mPoolPrize>();
	public static List<mPoolPrize> allQuestPoolJungle = new List<mPoolPrize>();
	private static List<mPoolPrize> notNeededPoolOcean = new List<mPoolPrize>();
    private static List<mPoolPrize> notNeededPoolJungle = new List<mPoolPrize>();
	/// <summary>
	/// True once a table has no quest card in progress. IsNeededPrizeAvailable then reports nothing
	/// needed, whatever the list holds.
	/// </summary>
	private static bool IsOceansAllCardsRevealed = false;
    private static bool IsJunglesAllCardsRevealed = false;

    public static void Initialize()
    {
        // The fixed lists are appended to without being cleared, so calling Initialize twice
        // duplicates their entries.
        InitializeNotNeededPools();
		InitializeAllQuestPools();
        InitializeNeededPools();
    }

    public static void InitializeNeededPools()
    {
		// The jungle flag is reset before the rebuild, and InitializeNeededPool then sets it again
		// from the quest data.
		IsJunglesAllCardsRevealed = false;
        InitializeNeededPool((int)gConstants.TableLeagues.Jungle);
    }

    public static void InitializeNotNeededPools()
    {
        InitializeNotNeededPoolJungle();
    }

    public static void InitializeAllQuestPools()
    {
        InitializeAllQuestPoolJungle();
    }
	
    public static void InitializeNeededPool(int tableId)
    {
        List<mPoolPrize> neededPool = neededPoolOcean;
        // Any table id other than jungle writes into the ocean list.
        if (tableId == (int)gConstants.TableLeagues.Jungle) neededPool = neededPoolJungle;

        neededPool.Clear();

        // A result of -1 means no card is in progress. The table is then flagged as all revealed,
        // and its needed pool stays empty after the Clear above.
        int currentCard = cQuestData.GetCurrentQuestCardInProgressId(tableId);

        bool isAllCardsRevealed = currentCard == -1;
        SetAllCardsRevealed(tableId, isAllCardsRevealed);

        if(!isAllCardsRevealed)
        {
            mQuestCard card = gEconomy.questCardsList[currentCard];

            // Only the first questCells cells of the card are scanned. A cell is added when it is
            // a prize cell and still locked, so a card with locked prize cells 2 and 5 yields two
            // entries carrying those cells' prize id and color.
            for (int i = 0; i < card.questCells; i++)
            {
                mQuestCell cell = card.cellsList[i];

                if (cell.type == (int)gConstants.QuestCells.Prize && cQuestData.IsQuestCellLocked(currentCard, i))
                {
                    mPoolPrize pool = new mPoolPrize();
                    pool.id = cell.prizeId;
                    pool.color = cell.prizeColor;
                    neededPool.Add(pool);
                }
            }
        }
    }

    private static void SetAllCardsRevealed(int tableId, bool allRevealed)
    {
        // Table ids other than ocean and jungle leave both flags unchanged.
        if(tableId == (int)gConstants.TableLeagues.Ocean)
        {
            IsOceansAllCardsRevealed = allRevealed;
        }else if(tableId == (int)gConstants.TableLeagues.Jungle)
        {
            IsJunglesAllCardsRevealed = allRevealed;
        }
    }

    private static void InitializeNotNeededPoolOcean()
    {
        mPoolPrize pool;

        // A single mPoolPrize is filled field by field: color is set once per group, and id is
        // changed before each Add.
        pool = new mPoolPrize();
        pool.color = 0;
        pool.id = 2; notNeededPoolOcean.Add(pool);
        pool.id = 3; notNeededPoolOcean.Add(pool);
        pool.id = 4; notNeededPoolOcean.Add(pool);
        pool.id = 5; notNeededPoolOcean.Add(pool);
        pool.id = 6; notNeededPoolOcean.Add(pool);
        pool.id = 7; notNeededPoolOcean.Add(pool);

        pool.color = 1;
        pool.id = 1; notNeededPoolOcean.Add(pool);
        pool.id = 3; notNeededPoolOcean.Add(pool);
        pool.id = 5; notNeededPoolOcean.Add(pool);
        pool.id = 8; notNeededPoolOcean.Add(pool);

        pool.color = 2;
        pool.id = 1; notNeededPoolOcean.Add(pool);
        pool.id = 2; notNeededPoolOcean.Add(pool);
        pool.id = 4; notNeededPoolOcean.Add(pool);
        pool.id = 6; notNeededPoolOcean.Add(pool);
        pool.id = 7; notNeededPoolOcean.Add(pool);
        pool.id = 8; notNeededPoolOcean.Add(pool);
    }

    private static void InitializeNotNeededPoolJungle()
    {
        mPoolPrize pool;

        pool = new mPoolPrize();
        pool.color = 0;
        pool.id = 2; notNeededPoolJungle.Add(pool);
		pool.id = 3; notNeededPoolJungle.Add(pool);
        pool.id = 4; notNeededPoolJungle.Add(pool);
        pool.id = 5; notNeededPoolJungle.Add(pool);

        pool.color = 1;
        pool.id = 1; notNeededPoolJungle.Add(pool);
        pool.id = 5; notNeededPoolJungle.Add(pool);
        pool.id = 8; notNeededPoolJungle.Add(pool);

        pool.color = 2;
        pool.id = 1; notNeededPoolJungle.Add(pool);
		pool.id = 2; notNeededPoolJungle.Add(pool);
		pool.id = 3; notNeededPoolJungle.Add(pool);
		pool.id = 4; notNeededPoolJungle.Add(pool);
        pool.id = 6; notNeededPoolJungle.Add(pool);
        pool.id = 7; notNeededPoolJungle.Add(pool);
        pool.id = 8; notNeededPoolJungle.Add(pool);
    }

    public static void InitializeAllQuestPoolOcean()
    {
        mPoolPrize pool;

        pool = new mPoolPrize();
        pool.color = 0;
        pool.id = 1; allQuestPoolOcean.Add(pool);
        pool.id = 10; allQuestPoolOcean.Add(pool);
        pool.id = 9; allQuestPoolOcean.Add(pool);
        pool.id = 8; allQuestPoolOcean.Add(pool);

        pool.color = 1;
        pool.id = 2; allQuestPoolOcean.Add(pool);
        pool.id = 9; allQuestPoolOcean.Add(pool);
        pool.id = 4; allQuestPoolOcean.Add(pool);
        pool.id = 10; allQuestPoolOcean.Add(pool);
        pool.id = 6; allQuestPoolOcean.Add(pool);
        pool.id = 7; allQuestPoolOcean.Add(pool);

        pool.color = 2;
        pool.id = 10; allQuestPoolOcean.Add(pool);
        pool.id = 3; allQuestPoolOcean.Add(pool);
        pool.id = 9; allQuestPoolOcean.Add(pool);
        pool.id = 5; allQuestPoolOcean.Add(pool);
        pool.id = 9; allQuestPoolOcean.Add(pool);
        pool.id = 10; allQuestPoolOcean.Add(pool);
    }

    public static void InitializeAllQuestPoolJungle()
    {
        mPoolPrize pool;

        pool = new mPoolPrize();
        pool.color = 0;
        pool.id = 1; allQuestPoolJungle.Add(pool);
        pool.id = 6; allQuestPoolJungle.Add(pool);
        pool.id = 7; allQuestPoolJungle.Add(pool);
        pool.id = 10; allQuestPoolJungle.Add(pool);
        pool.id = 9; allQuestPoolJungle.Add(pool);
        pool.id = 8; allQuestPoolJungle.Add(pool);

        pool.color = 1;
        pool.id = 2; allQuestPoolJungle.Add(pool);
        pool.id = 9; allQuestPoolJungle.Add(pool);
        pool.id = 3; allQuestPoolJungle.Add(pool);
        pool.id = 4; allQuestPoolJungle.Add(pool);
        pool.id = 10; allQuestPoolJungle.Add(pool);
        pool.id = 6; allQuestPoolJungle.Add(pool);

        pool.color = 2;
        pool.id = 10; allQuestPoolJungle.Add(pool);
        pool.id = 9; allQuestPoolJungle.Add(pool);
        pool.id = 5; allQuestPoolJungle.Add(pool);
        pool.id = 9; allQuestPoolJungle.Add(pool);
    }
	
	/// <summary>
	/// Gets a random prize based on probabilties between the neededpool (12%), all quest pool (8%),  the not needed pool (remaining)
	/// </summary>
	/// <returns></returns>
	public static mPoolPrize GetPrizeFromAllThreePools()
	{
        int neededPercentThreshold = 12;

        // Range with integer bounds excludes the upper bound, so the roll runs from 1 to 99. Rolls
        // 1–12 take the needed branch, 13–20 the quest pool and 21–99 the not-needed pool; a roll
        // of 15, for example, returns a quest prize.
        int probability = UnityEngine.Random.Range(1, 100);

        // 12% should be from needed pools if available
        if (probability <= neededPercentThreshold)
        {
            // Needed pool if available
            if (IsNeededPrizeAvailable())
            {
                mPoolPrize prize = GetPrizeFromNeededPools();
                return prize;
            }
            
            // Use quest pool if neededpools are not available
            mPoolPrize allQuestPrize = GetPrizeFromAllQuestPools();
            return allQuestPrize;
        }
        // 8% should be from quest pools
        else if (probability <= 20)
        {
            mPoolPrize allQuestPrize = GetPrizeFromAllQuestPools();
            return allQuestPrize;
        }
        
		// 80% not needed prizes from notneededpool
		mPoolPrize notNeededPoolPrize = GetPrizeFromNotNeededPools();     
        return notNeededPoolPrize;
	}
    /// <summary>
    /// Checks if any prize needed based on quest data or quest card is completed
    /// </summary>
    /// <returns></returns>
	public static bool IsNeededPrizeAvailable()
	{
		// A table with every card revealed reports nothing needed before its list is looked at.
		if (cTable.IsOceanTable() && IsOceansAllCardsRevealed) return false;
        if (cTable.IsJungleTable() && IsJunglesAllCardsRevealed) return false;

		List<mPoolPrize> NeededPool = GetNeededPoolForCurrentTable();
        
        return NeededPool.Count > 0;
	}
    /// <summary>
    /// Needed pool for specific quest card or quest card completed states.
    /// </summary>
    /// <returns></returns>
    private static List<mPoolPrize> GetNeededPoolForCurrentTable()
    {
        List<mPoolPrize> NeededPool = neededPoolOcean;
        // Any table that is not jungle uses the ocean list.
        if (cTable.IsJungleTable()) NeededPool = neededPoolJungle;

        return NeededPool;
    }
    /// <summary>
    /// Gets a prize from available needed pool
    /// </summary>
    /// <returns></returns>
    public static mPoolPrize GetPrizeFromNeededPools()
    {
        // This method is public, so the check is repeated here. On an empty list Range(0, 0)
        // returns 0, and indexing with it would fail.
        if (IsNeededPrizeAvailable())
        {
            List<mPoolPrize> NeededPool = GetNeededPoolForCurrentTable();

            int randomIndex = UnityEngine.Random.Range(0, NeededPool.Count);

            return NeededPool[randomIndex];
        }

        // fill water for no needed prizes
        mPoolPrize prize = new mPoolPrize();
        prize.id = 10;

        return prize;
    }

	public static mPoolPrize GetRandomBoughtPrize()
	{
		// two categories
		int probability = UnityEngine.Random.Range(0, 100);

		if (probability <= 40)
		{
			mPoolPrize prize = GetPrizeFromAllQuestPools();
			return prize;
		}
		else
		{
			mPoolPrize prize = GetPrizeFromNotNeededPools();
			return prize;
		}
	}
    /// <summary>
    /// Gets prize randomly from pools that are not needed by any of the quest cards or if all cards completed by the current card.
    /// </summary>
    private static mPoolPrize GetPrizeFromNotNeededPools()
    {
        // Any table that is not ocean uses the jungle list. The chosen list must not be empty,
        // because an index drawn from an empty list would fail.
        List<mPoolPrize> NotNeededPool = cTable.IsOceanTable() ? notNeededPoolOcean : notNeededPoolJungle;

        int randomIndex = UnityEngine.Random.Range(0, NotNeededPool.Count);

        return NotNeededPool[randomIndex];
    }
    /// <summary>
    /// Gets prize randomly from the pools of all quest card prizes.
    /// </summary>
    private static mPoolPrize GetPrizeFromAllQuestPools()
    {
        // Same table rule as above; for example, a jungle table with 16 entries draws an index
        // from 0 to 15.
        List<mPoolPrize> allQuestPool = cTable.IsOceanTable() ? allQuestPoolOcean : allQuestPoolJungle;

        int randomIndex = UnityEngine.Random.Range(0, allQuestPool.Count);

        return allQuestPool[randomIndex];
    }
    
	public static mPoolPrize GetRandomPrizeFromAllPrizes()
    {
        // make sure this matches # of tables because color #'s are still hard coded.
        return new mPoolPrize
        {
            id = UnityEngine.Random.Range(1, 11),
            color = UnityEngine.Random.Range(0, 3)
        };
    }
}
