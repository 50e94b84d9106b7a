using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The coin lab, the quests and their fireworks.</summary>
public class LabQuestTests
{
	/// <summary>
	/// Colour 0 is the colour GiveRecipe adds the recipe's first prize in.
	/// </summary>
	static int YellowCount(mRecipe recipe) { return cPrizeData.GetCountForPrizeWithColor(cMasterPrefs.Instance.TableId, recipe.prize1, 0); }

	static int Level(int coinId) { return cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, coinId); }

	/// <summary>
	/// This adds exactly the prizes the next level's recipe asks for, prize1 to prize3 in colours 0
	/// to 2.
	/// </summary>
	static mRecipe GiveRecipe(int id, UpgradeType type = UpgradeType.Chip)
	{
		mRecipe recipe = cData.GetRecipeForUpgrade(type, id, cUpgradesData.GetUpgradeLevel(type, id));
		cMasterPrefs.Instance.AddTablePrizeCount(cMasterPrefs.Instance.TableId, recipe.prize1, 0, recipe.prize1Count);
		cMasterPrefs.Instance.AddTablePrizeCount(cMasterPrefs.Instance.TableId, recipe.prize2, 1, recipe.prize2Count);
		cMasterPrefs.Instance.AddTablePrizeCount(cMasterPrefs.Instance.TableId, recipe.prize3, 2, recipe.prize3Count);
		return recipe;
	}

	[Fact]
	public void ResearchWithTheRecipeConsumesItAndTheSpeedUpRaisesTheLevel()
	{
		Game.Open(cUI.UI.coinLab);
		mRecipe recipe = GiveRecipe(1);
		// before is the yellow count once the research has used its share of the recipe.
		int before = YellowCount(recipe) - recipe.prize1Count, level = Level(1);
		// The speed-up is paid in dollars; the check below needs fewer than these 100.
		cMasterPrefs.Instance.Dollars = 100;
		World.Click("researchChip1");
		Assert.True(cUpgradesData.IsUpgradeInProgress(UpgradeType.Chip, 1));
		Assert.Equal(before, YellowCount(recipe));
		World.Click("speedUpChip1");
		Assert.Equal((level + 1).ToString(), Game.Label("levelLabelChip1"));
		Assert.True(cMasterPrefs.Instance.Dollars < 100);
		World.Click("infoChip1");
		Assert.True(Game.Shown("infoText"));
		World.Click("tab_karma");
		Assert.False(Game.Shown("slotChip1"));
		Assert.True(Game.Shown("slotKarma6"));
	}

	[Fact]
	public void ResearchIsRefusedWithoutTheRecipeOrWhileAnotherRuns()
	{
		Game.Open(cUI.UI.coinLab);
		World.Click("researchChip2");
		Assert.False(cUpgradesData.IsUpgradeInProgress(UpgradeType.Chip, 2));
		Assert.True(Game.Shown("dlgNeedRecipeTweenables0"));
		World.Click("btnCloseRecipe");
		Assert.False(Game.Shown("dlgNeedRecipeTweenables0"));
		GiveRecipe(1);
		mRecipe recipe = GiveRecipe(2);
		World.Click("researchChip1");
		// Started while chip 1 is researching, chip 2 is refused and keeps its recipe items.
		cCoinLab.StartResearch(2);
		Assert.False(cUpgradesData.IsUpgradeInProgress(UpgradeType.Chip, 2));
		Assert.True(cCoinLab.PlayerHasItems(recipe, false));
	}

	[Fact]
	public void InstantUpgradeIsRefusedWithoutDollars()
	{
		Game.Open(cUI.UI.coinLab);
		mRecipe recipe = GiveRecipe(1);
		int level = Level(1);
		cMasterPrefs.Instance.Dollars = 0;
		World.Click("instantChip1");
		Assert.Equal(level, Level(1));
		Assert.True(Game.Shown("dlgNeedDollarsTweenables0"));
		Assert.True(cCoinLab.PlayerHasItems(recipe, false));
		cMasterPrefs.Instance.Dollars = 100;
		World.Click("btnCloseDollars");
		World.Click("instantChip1");
		Assert.Equal((level + 1).ToString(), Game.Label("levelLabelChip1"));
	}

	[Fact]
	public void KarmaResearchIsRefusedUntilItsQuestCardIsRevealed()
	{
		Game.Open(cUI.UI.coinLab);
		GiveRecipe(9, UpgradeType.Karma);
		World.Click("tab_karma");
		World.Click("researchKarma9");
		Assert.False(cUpgradesData.IsUpgradeInProgress(UpgradeType.Karma, 9));
		// Card 31 is the card this test takes to reveal karma 9.
		cMasterPrefs.Instance.CurrentQuestCard = 31;
		World.Click("researchKarma9");
		Assert.True(cUpgradesData.IsUpgradeInProgress(UpgradeType.Karma, 9));
	}

	[Fact]
	public void AResearchWhoseTimeRanOutCompletes()
	{
		Game.Open(cUI.UI.coinLab);
		GiveRecipe(4);
		int level = Level(4);
		World.Click("researchChip4");
		// The research end is moved to a day ago, so the next update finds it run out.
		cUpgradesData.GetUpgrade(UpgradeType.Chip, 4).SetResearchTime(DateTime.Now.AddDays(-1));
		World.Wait(1.1f);
		Assert.Equal((level + 1).ToString(), Game.Label("levelLabelChip4"));
		Assert.False(cUpgradesData.IsUpgradeInProgress(UpgradeType.Chip, 4));
	}

	[Theory]
	[InlineData(QuestPartType.Flying)]
	[InlineData(QuestPartType.Paw)]
	[InlineData(QuestPartType.Prize)]
	[InlineData(QuestPartType.Chip)]
	[InlineData(QuestPartType.Karma)]
	[InlineData(QuestPartType.Level)]
	[InlineData(QuestPartType.CoinScored)]
	[InlineData(QuestPartType.Diamonds)]
	[InlineData(QuestPartType.Combo)]
	[InlineData(QuestPartType.Spin)]
	[InlineData(QuestPartType.Ability)]
	public void ACellIsReadyToUnlockWhenItsFigureReachesItsQuantity(int type)
	{
		Game.NewPlayer();
		mQuestCard card = gEconomy.questCardsList[cMasterPrefs.Instance.CurrentQuestCard];
		// The card gets a single cell of quantity 3, so 2 falls short and 3 is ready.
		card.cellsList[0] = new mQuestCell { type = type, prizeId = 1, prizeColor = 0, quantity = 3 };
		card.questCells = 1;
		Reach(type, 2);
		Assert.Equal(0, cQuestData.GetReadyToUnlockQuestCellsOfCurrentQuest());
		Reach(type, 3);
		Assert.Equal(1, cQuestData.GetReadyToUnlockQuestCellsOfCurrentQuest());
	}

	static void Reach(int type, int value)
	{
		cMasterPrefs p = cMasterPrefs.Instance;
		switch (type)
		{
			case QuestPartType.Flying: p.GoldBars = value; break;
			case QuestPartType.Paw: p.Dollars = value; break;
			// Only the difference is added, so the count ends up exactly at value.
			case QuestPartType.Prize: p.AddTablePrizeCount(p.TableId, 1, 0, value - cPrizeData.GetCountForPrizeWithColor(p.TableId, 1, 0)); break;
			case QuestPartType.Chip: cUpgradesData.GetUpgrade(UpgradeType.Chip, 1).upgradelevel = value; break;
			case QuestPartType.Karma: cUpgradesData.GetUpgrade(UpgradeType.Karma, 1).upgradelevel = value; break;
			case QuestPartType.Level: cUpgradesData.GetUpgrade(UpgradeType.Special, 1).upgradelevel = value; break;
			case QuestPartType.CoinScored: p.CoinScore = value; break;
			case QuestPartType.Diamonds: p.Diamonds = value; break;
			case QuestPartType.Combo: p.SlotWinUsedCount = value; break;
			case QuestPartType.Spin: p.SpinWheelUsedCount = value; break;
			case QuestPartType.Ability: p.InstantKarmaUsedCount = value; break;
		}
	}

	static bool Locked(int tier) { return GameObject.Find("card" + tier).GetComponent<cQuestCardLocked>().LockedImage.activeSelf; }

	static void UnlockCard(int tier)
	{
		for (int cell = 0; cell < gEconomy.questCardsList[tier].questCells; cell++)
		{
			cQuestData.UnlockQuestCell(tier, cell);
		}
	}

	[Fact]
	public void TheQuestScreenShowsTheCardAndACellTapUnlocksAReadyCell()
	{
		Game.Open(cUI.UI.quest);
		Assert.Equal("任务1", Game.Label("headerLbl"));
		mQuestCell cell = gEconomy.questCardsList[1].cellsList[0];
		World.Click("cellsList0");
		// Card 1 has three cells, none of them unlocked yet.
		Assert.Equal("0/3", Game.Label("cellsUnlockedLabel"));
		cMasterPrefs.Instance.AddTablePrizeCount(cMasterPrefs.Instance.TableId, cell.prizeId, cell.prizeColor, cell.quantity);
		World.Click("cellsList0");
		Assert.True(cQuestData.IsQuestCellUnLocked(1, 0));
		Assert.Equal("1/3", Game.Label("cellsUnlockedLabel"));
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		// the finished card stays on screen and takes no tap; reopened, the screen shows the next card
		UnlockCard(1);
		cell = gEconomy.questCardsList[2].cellsList[0];
		cMasterPrefs.Instance.AddTablePrizeCount(cMasterPrefs.Instance.TableId, cell.prizeId, cell.prizeColor, cell.quantity);
		World.Click("cellsList0");
		Assert.False(cQuestData.IsQuestCellUnLocked(2, 0));
		World.Click("backBtn");
		World.Wait(0.2f);
		World.Click("btnQuest");
		World.Wait(0.2f);
		Assert.Equal("任务2", Game.Label("headerLbl"));
		World.Click("cellsList0");
		Assert.True(cQuestData.IsQuestCellUnLocked(2, 0));
	}

	[Fact]
	public void ACardsLastCellGivesItsRewardOnceAndUnlocksTheNextCard()
	{
		Game.Open(cUI.UI.quest);
		int tier = Enumerable.Range(1, cQuestData.MAX_QUEST).First(t => gEconomy.questCardsList[t].rewardType == QuestRewardTypes.Coins);
		mQuestCard card = gEconomy.questCardsList[tier];
		cMasterPrefs.Instance.CurrentQuestCard = tier;
		int coins = cMasterPrefs.Instance.Coins;
		UnlockCard(tier);
		// Run twice to show that the card's reward is paid only once.
		UnlockCard(tier);
		Assert.Equal(tier + 1, cMasterPrefs.Instance.CurrentQuestCard);
		Assert.Equal(0, cMasterPrefs.Instance.currentQuestCardState);
		// The card two ahead is still in state 0.
		Assert.Equal(0, cQuestData.GetQuestCardStateInfo(tier + 2));
		Assert.Equal(coins + card.rewardQuantity, cMasterPrefs.Instance.Coins);
		Assert.Equal(card.questCells + "/" + card.questCells, Game.Label("cellsUnlockedLabel"));
		Assert.False(Locked(tier + 1));
	}

	/// <summary>
	/// Names must end with name plus "(Clone)", so "Fireworks" does not count FireworksQuest
	/// clones.
	/// </summary>
	static int Bursts(string name) { return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name.EndsWith(name + "(Clone)")); }

	[Fact]
	public void ACompletedCardBurstsQuestFireworksForTwelveSecondsAndTheTablesComeBackOnClose()
	{
		Game.Open(cUI.UI.quest);
		UnlockCard(cMasterPrefs.Instance.CurrentQuestCard);
		// Half a second past the twelve-second show; in the three seconds after, no new bursts may
		// appear.
		World.Wait(12.5f);
		int bursts = Bursts("FireworksQuest");
		Assert.True(bursts > 10);
		World.Wait(3f);
		Assert.Equal(bursts, Bursts("FireworksQuest"));
		World.Click("backBtn");
		World.Wait(0.2f);
		cFireworks.StartFireworks();
		World.Wait(1f);
		Assert.True(Bursts("Fireworks") > 0);
		Assert.Equal(0, Bursts("FireworksQuest"));
	}

	[Fact]
	public void TheNextCardsPrizesAreNeededOnceACardIsComplete()
	{
		Game.Open(cUI.UI.quest);
		UnlockCard(1);
		mQuestCell cell = gEconomy.questCardsList[2].cellsList.First(c => c.type == QuestPartType.Prize);
		Assert.True(cPool.IsNeededPrizeAvailable());
		Assert.Equal(cell.prizeId, cPool.GetPrizeFromNeededPools().id);
	}

	[Fact]
	public void Quest70HidesTheCrown()
	{
		Game.Open(cUI.UI.quest);
		// MAX_QUEST is the last card.
		cMasterPrefs.Instance.CurrentQuestCard = cQuestData.MAX_QUEST;
		UnlockCard(cQuestData.MAX_QUEST);
		World.Wait(0.1f);
		Assert.False(cQuest.refs.CrownObject.activeSelf);
		Assert.Null(cQuest.refs.questIslands[6].GetComponent<TweenScale>());
	}
}
