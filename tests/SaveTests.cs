/*
 * Checks the save layer through its static data classes: the move from the old XML save, karma
 * type and fill per table, upgrade readiness and research, prize counts and the needed pool, and
 * tutorial bits. Most tests begin with Game.NewPlayer on an empty save folder. Those that check
 * persistence store values and then call Game.Restart, which reruns the game's static initializers
 * over the same folder, so the values read back come from the save. Xml builds the strings that
 * the old save layout kept under its PlayerPrefs keys.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// <summary>The save, karma per table, upgrade rules, prizes and pools, tutorial steps, the old save.</summary>
public class SaveTests
{
	const int Main = cMasterPrefs.TABLE_ID_MAIN;
	const int Jungle = cMasterPrefs.TABLE_ID_JUNGLE;

	static string Xml<T>(T data)
	{
		// XmlSerializer writes the object into a StringWriter, and the whole XML text is returned
		// as a string.
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(T)).Serialize(writer, data);
		return writer.ToString();
	}

	static void GiveAllPrizes(int count)
	{
		// Adds count of each prize id from 1 to 10, in each of the three colours, on both tables:
		// sixty calls in all.
		for (int prizeId = 1; prizeId <= 10; prizeId++)
			for (int color = 0; color < 3; color++)
			{
				cMasterPrefs.Instance.AddTablePrizeCount(Main, prizeId, color, count);
				cMasterPrefs.Instance.AddTablePrizeCount(Jungle, prizeId, color, count);
			}
	}

	[Fact]
	public void OldXmlSaveBecomesTheNewSave()
	{
		Game.NewPlayer();
		// The new player's save is cleared, so at restart only the two old XML strings written
		// below are there to convert.
		PlayerPrefs.DeleteAll();
		mPlayer old = new mPlayer { level = 12, xp = gEconomy.levels[12].exp + 1, coins = 345, karmaType = 2, karma = 40f, levelXPCoin = 3, levelPowerupCoinQuake = 4, tableItems = new List<mTableItem>() };
		// All these prizes share one array of three nulls; only prize4 gets its own, with 7 in its
		// first colour.
		old.prize1 = old.prize2 = old.prize3 = old.prize5 = old.prize6 = old.prize7 = old.prize8 = old.prize9 = old.prize10 = new mPrizeStored[3];
		old.prize4 = new mPrizeStored[] { new mPrizeStored { totalCount = 7 }, null, null };
		mPlayerExt ext = new mPlayerExt();
		ext.SetDefaultData();
		ext.levelPowerupFence = 5;
		ext.prizes[1][2] = new mPrizeStored { totalCount = 3 };
		// Card index 0 has all twelve cells done, and card index 1 only its cell 1. The converter
		// is expected to move the player on to CurrentQuestCard 2, with state 1 << 1, which is 2.
		ext.questCardsExt[0].cellsStateList = Enumerable.Repeat(true, 12).ToArray();
		ext.questCardsExt[1].cellsStateList[1] = true;
		PlayerPrefs.SetString(cPlayerPrefs.kSaveKey, Xml(old));
		PlayerPrefs.SetString(mPlayerExt.kSaveKey, Xml(ext));
		Game.Restart();

		Assert.Equal(12, cMasterPrefs.Instance.Level);
		Assert.Equal(345, cMasterPrefs.Instance.Coins);
		Assert.Equal(7, cPrizeData.GetCountForPrizeWithColor(Main, 4, 0));
		Assert.Equal(3, cPrizeData.GetCountForPrizeWithColor(Jungle, 2, 2));
		// The old flat fields map to new ids: levelXPCoin to chip 2, levelPowerupCoinQuake to
		// karma 2, and levelPowerupFence to karma 9.
		Assert.Equal(3, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2));
		Assert.Equal(4, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 2));
		Assert.Equal(5, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 9));
		Assert.Equal(2, cTableCurrentKarmas.GetKarmaTypeForTable(Main));
		Assert.Equal(40f, cTableCurrentKarmas.GetKarmaFillForTable(Main));
		Assert.Equal(2, cMasterPrefs.Instance.CurrentQuestCard);
		Assert.Equal(1 << 1, cMasterPrefs.Instance.currentQuestCardState);
	}

	[Fact]
	public void ConverterTurnsQuestCellsIntoBits()
	{
		cPlayerPrefs.InitializeOldPrefsObjectsIfNull();
		gPlayer.dataExt.SetDefaultData();
		bool[] cells = gPlayer.dataExt.questCardsExt[4].cellsStateList;
		cells[0] = cells[3] = cells[11] = true;
		// Card index 4 is quest card 5. Cells 0, 3 and 11 give 1 + 8 + 2048 = 2057. Card 6's cells
		// are untouched, so it gives 0.
		Assert.Equal(1 | 1 << 3 | 1 << 11, cMasterPrefsConverter.GetConvertedQuestCardState(5));
		Assert.Equal(0, cMasterPrefsConverter.GetConvertedQuestCardState(6));
	}

	[Fact]
	public void KarmaPerTableIsKeptAcrossARestart()
	{
		Game.NewPlayer();
		cTableCurrentKarmas.SetKarmaTypeForTable(Jungle, 8);
		// The two updates add up, 30 + 20 = 50, rather than the second replacing the first.
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(30f);
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(20f);
		Game.Restart();
		Assert.Equal(8, cTableCurrentKarmas.GetKarmaTypeForTable(Jungle));
		Assert.Equal(50f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
	}

	[Theory]
	[InlineData(Main, 3, 3)]
	[InlineData(Main, 0, 4)]
	[InlineData(Main, 7, 4)]
	[InlineData(Jungle, 10, 10)]
	[InlineData(Jungle, 2, 6)]
	public void KarmaTypeIsValidatedPerTable(int tableId, int karmaType, int expected)
	{
		Game.NewPlayer();
		cTableCurrentKarmas.SetKarmaTypeForTable(tableId, karmaType);
		Assert.Equal(expected, cTableCurrentKarmas.GetKarmaTypeForTable(tableId));
	}

	[Theory]
	[InlineData(150f, 100f)]
	[InlineData(-5f, 0f)]
	public void KarmaFillIsClamped(float fill, float expected)
	{
		Game.NewPlayer();
		cTableCurrentKarmas.SetKarmaFillForTable(Main, fill);
		Assert.Equal(expected, cTableCurrentKarmas.GetKarmaFillForTable(Main));
	}

	[Fact]
	public void UpgradeBecomesReadyWithItsRecipeAndResearchRaisesItsLevel()
	{
		Game.NewPlayer();
		Assert.Equal(0, cUpgradesData.GetRecepiesReadyCount());
		mRecipe recipe = cData.GetRecipeForUpgrade(UpgradeType.Chip, 2, 1);
		// One prize1 of chip 2's level-1 recipe, in colour 0, is enough to make chip 2 the first
		// ready chip.
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, recipe.prize1, 0);
		Assert.Equal(2, cUpgradesData.GetFirstUpgradeReadyId(UpgradeType.Chip));
		cUpgradesData.StartUpgradeResearch(UpgradeType.Chip, 2);
		Assert.True(cUpgradesData.IsUpgradeInProgress(UpgradeType.Chip, 2));
		// Once research starts, chip 2 leaves the ready list and no chip is ready, which reads as
		// −1.
		Assert.Equal(-1, cUpgradesData.GetFirstUpgradeReadyId(UpgradeType.Chip));
		cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 2);
		Assert.Equal(2, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2));
		Assert.Equal(18f / 170f, cUpgradesData.GetAllUpgradesProgressPercentage(), 4);
	}

	[Fact]
	public void ReadinessSkipsPlaceholdersLockedPowersAndResearch()
	{
		Game.NewPlayer();
		GiveAllPrizes(50);
		// chips without the magnet, karma 6 (7..10 wait for their quest cards), specials without 3
		Assert.Equal(9 + 1 + 3, cUpgradesData.GetRecepiesReadyCount());
		cMasterPrefs.Instance.CurrentQuestCard = cQuestData.MAX_QUEST + 1;
		// Past MAX_QUEST every card counts as done, so karma types 7 to 10 become ready too: 9 + 5
		// + 3.
		Assert.Equal(9 + 5 + 3, cUpgradesData.GetRecepiesReadyCount());
		cUpgradesData.StartUpgradeResearch(UpgradeType.Special, 1);
		// Starting research on special 1 takes it out of the ready count.
		Assert.Equal(9 + 5 + 2, cUpgradesData.GetRecepiesReadyCount());
	}

	[Fact]
	public void PrizesAreCountedPerColourConsumedByRecipesAndImportantForTheQuest()
	{
		Game.NewPlayer();
		// The first prize cell of card index 1 names a prize and colour. The test expects that
		// pair to be important, and the same prize in the next colour not to be.
		mQuestCell cell = gEconomy.questCardsList[1].cellsList.First(c => c.type == QuestPartType.Prize);
		cPrizeData.AddPrize(Main, cell.prizeId, cell.prizeColor);
		cPrizeData.AddPrize(Main, cell.prizeId, cell.prizeColor);
		Assert.Equal(2, cPrizeData.GetCountForPrizeWithColor(Main, cell.prizeId, cell.prizeColor));
		Assert.False(cPrizeData.HasEnoughPrize(Main, 11, 0, 1));
		Assert.Equal(2, cPrizeData.GetAllPrizesCount(Main));
		Assert.True(cPrizeData.IsImportantPrize(Main, cell.prizeId, cell.prizeColor));
		Assert.False(cPrizeData.IsImportantPrize(Main, cell.prizeId, (cell.prizeColor + 1) % 3));
		cPrizeData.ConsumePrizeWithRecipe(Main, new mRecipe { prize1 = cell.prizeId, prize1Count = 1, prize2 = 1, prize3 = 1 });
		// The recipe uses one of the two quest prizes, so the table's total drops from 2 to 1.
		Assert.Equal(1, cPrizeData.GetAllPrizesCount(Main));
	}

	[Fact]
	public void NeededPoolHoldsTheQuestPrizesUntilAllCardsAreRevealed()
	{
		Game.NewPlayer();
		mQuestCell cell = gEconomy.questCardsList[1].cellsList.First(c => c.type == QuestPartType.Prize);
		cPool.InitializeNeededPools();
		Assert.True(cPool.IsNeededPrizeAvailable());
		Assert.Equal(cell.prizeId, cPool.GetPrizeFromNeededPools().id);
		cPool.InitializeNeededPool((int)gConstants.TableLeagues.Ocean);
		Assert.Equal(cell.prizeId, cPool.neededPoolOcean[0].id);
		cMasterPrefs.Instance.CurrentQuestCard = cQuestData.MAX_QUEST + 1;
		cPool.InitializeNeededPools();
		// Once every card is revealed, no needed prize is left, and GetPrizeFromNeededPools is
		// expected to give id 10.
		Assert.False(cPool.IsNeededPrizeAvailable());
		Assert.Equal(10, cPool.GetPrizeFromNeededPools().id);
	}

	[Theory]
	[InlineData(TutorialSteps.tStepMainMenu, 1, false)]
	[InlineData(TutorialSteps.tStepMainMenu, 3, true)]
	[InlineData(TutorialSteps.tStepKarmaPortion, 2, true)]
	[InlineData(TutorialSteps.tStepTapHere, 3, false)]
	public void TutorialStepsFollowTheLevelAndTheirOwnBit(TutorialSteps step, int level, bool shown)
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.Level = level;
		// Every bit of TutorialInfo is set except the step's own. Marking the step done sets that
		// bit as well, so all bits are set, which reads as −1 in an int.
		cMasterPrefs.Instance.TutorialInfo = ~(1 << (int)step);
		Assert.Equal(shown, cTutorialData.ShouldShowTutorial(step));
		cTutorialData.MarkTutorialStepComplete(step);
		Assert.Equal(-1, cMasterPrefs.Instance.TutorialInfo);
	}
}
