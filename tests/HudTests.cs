/*
 * Drives the game as a player would, through the Game helper. Each test starts on a new save
 * folder, then clicks named objects, lets time pass with World.Wait, and checks HUD labels, shown
 * objects and saved fields. EventToday and DropEventPrize give several tests one shared way into
 * the event rewards. The event's date window is opened by reflection, then a coin is dropped onto
 * a nearly full prize bar. The order of clicks and waits inside a test matters, because each
 * assertion reads the state that the steps before it left.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Regen and limiter, the event dialogs, sale offers, tutorial arrows, screens,
/// the karma button and potion; the HUD's rules.</summary>
public class HudTests
{
	static void EventToday(string name)
	{
		// The public static fields are found by name: the given name plus "StartDate" or
		// "EndDate". The window runs from a day before now to a day after. If no field has that
		// name, GetField gives null and SetValue throws.
		typeof(cEventsManager).GetField(name + "StartDate").SetValue(null, DateTime.Now.AddDays(-1));
		typeof(cEventsManager).GetField(name + "EndDate").SetValue(null, DateTime.Now.AddDays(1));
	}

	// The prize bar's last coin drops a prize and the event's prize, which brings the event's music.
	static void DropEventPrize(string eventName)
	{
		Game.NewPlayer();
		EventToday(eventName + "EventPrize");
		// PrizeDropperCoins is set one short of the current level's PrizeDropRate, so the single
		// coin that falls next is the one that fills the prize bar.
		cMasterPrefs.Instance.PrizeDropperCoins = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate - 1;
		World.Fall("coin");
		Assert.True(Game.Shown("cupidSound"));
	}

	// The event's prize banked opens the event's dialog, with its music.
	static void OpenEventReward(string eventName)
	{
		DropEventPrize(eventName);
		Assert.True(World.Fall("EventPrefab"));
		Assert.True(Game.Shown("cupidSound"));
	}

	[Fact]
	public void AnEventPrizeBankedAfterItsEventEndsOpensNoDialogAndStopsTheEventMusic()
	{
		DropEventPrize("GrantAWish");
		// The prize has already dropped under a live window. Ending the window before the prize is
		// banked is what makes this the late case.
		cEventsManager.GrantAWishEventPrizeEndDate = DateTime.Now.AddDays(-1);
		World.Fall("EventPrefab");
		Assert.False(Game.Shown("GrantAWishEventRewardDlg"));
		Assert.False(cTable.isJungleTableEventReward);
		Assert.False(Game.Shown("cupidSound"));
	}

	[Fact]
	public void RegenTimerCountsDownOnTheHudAndAddsACoin()
	{
		Game.NewPlayer();
		// Coins start five under the regen max so that regen has room to add one. At the max it
		// stops, as RegenStopsAtTheRegenMax checks.
		cMasterPrefs.Instance.Coins = cData.GetRegenMax() - 5;
		int seconds = gSimulation.regenTimer;
		World.Wait(2.2f);
		// After 2.2 s the countdown should have ticked twice but not three times. For example, a
		// 30 s timer shows "28".
		Assert.Equal((seconds - 2).ToString(), Game.Label("regenText"));
		// The total wait is 2.2 + 1.05 × timer. This is past the first regen at one timer but
		// short of a second at two timers; for a 30 s timer, that is 33.7 s. So exactly one coin
		// is expected.
		World.Wait(seconds * 1.05f);
		Assert.Equal(cData.GetRegenMax() - 4, cMasterPrefs.Instance.Coins);
		Assert.Equal(cMasterPrefs.Instance.Coins.ToString(), Game.Label("coinText"));
	}

	[Fact]
	public void RegenStopsAtTheRegenMax()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.Coins = cData.GetRegenMax();
		// The wait is longer than a full timer period, so a regen would have come if the max did
		// not stop it.
		World.Wait(gSimulation.regenTimer * 1.05f + 0.5f);
		Assert.Equal(cData.GetRegenMax(), cMasterPrefs.Instance.Coins);
	}

	[Fact]
	public void LimiterEmptiesWithTapsAndRefillsOneAtATimeAfterAWait()
	{
		Game.NewPlayer();
		// The test expects five taps to use up all five limiter lights, named limiter1 to
		// limiter5.
		for (int i = 0; i < 5; i++) World.Click("DropZone");
		Assert.False(Game.Shown("limiter1"));
		// After limiterWaitTime only the first light is back. The five seconds that follow are
		// expected to bring back the rest.
		World.Wait(gSimulation.limiterWaitTime + 0.3f);
		Assert.True(Game.Shown("limiter1"));
		Assert.False(Game.Shown("limiter2"));
		World.Wait(5f);
		Assert.True(Game.Shown("limiter5"));
		Assert.Equal(5, gSimulation.limiterCount);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void LevelUpPastTheXPThreshold(int over, bool levelUp)
	{
		Game.NewPlayer();
		// Waiting out xpMuteTime first keeps the coin collected below from having its XP muted.
		World.Wait(gSimulation.xpMuteTime);
		int level = cMasterPrefs.Instance.Level;
		// XP is set so that one coin's coinsToXP lands exactly on the next level's exp when over
		// is 0, and one past it when over is 1. For example, exp 100 and coinsToXP 5 give XP 95 or
		// 96, then 100 or 101 after the coin. The row with 0 expects no level-up, so reaching the
		// threshold exactly is not enough.
		cMasterPrefs.Instance.XP = gEconomy.levels[level + 1].exp - gEconomy.generalSettings.coinsToXP + over;
		cBanker.CollectCoin(0.5f);
		Assert.Equal(levelUp ? level + 1 : level, cMasterPrefs.Instance.Level);
		Assert.Equal(cMasterPrefs.Instance.Level.ToString(), Game.Label("levelText"));
		Assert.Equal(levelUp, Game.Shown("dlgLevelUpGroup"));
	}

	[Fact]
	public void CoinsOverTheBlastOutsAreNotBankedAndMuteXP()
	{
		Game.NewPlayer();
		int coins = cMasterPrefs.Instance.Coins;
		// Eleven coins are collected in one instant. Only ten are expected to bank, and the
		// eleventh stamps xpMuteStamp with the current Time.time.
		for (int i = 0; i <= 10; i++) cBanker.CollectCoin(0.5f);
		Assert.Equal(coins + 10, cMasterPrefs.Instance.Coins);
		Assert.Equal(Time.time, gSimulation.xpMuteStamp);
		// After 1.1 s the test expects the next coin to bank again.
		World.Wait(1.1f);
		cBanker.CollectCoin(0.5f);
		Assert.Equal(coins + 11, cMasterPrefs.Instance.Coins);
	}

	[Fact]
	public void MultiPowerUpsBoxThenSelectedPowersLaunch()
	{
		Game.NewPlayer();
		// The multi-power dialog is opened directly here, not through an event prize drop.
		cMultiPowerUpsEvent.Instance.InitMultiPowerUpsDialog();
		World.Click("multiPowerBox");
		int count = cMultiPowerUpsEvent.Instance.remaingPowerupCount;
		Assert.InRange(count, 2, 4);
		World.Wait(1.1f);
		Assert.False(Game.Shown("MultipowerEventRewardDlg"));
		// The count runs from 2 to 4, so count − 2 indexes the label: 2 gives "Two Powerups" and 4
		// gives "Four Powerups".
		Assert.Equal(new[] { "Two Powerups", "Three Powerups", "Four Powerups" }[count - 2], Game.Label("powerUpCountLbl"));
		// Exactly as many powers as the count are picked, taken in this fixed order. The select
		// dialog should close once the last one is clicked.
		foreach (string power in new[] { "kPharaohMagic", "kDozerWall", "kMegaDozer", "kCoinQuake" }.Take(count)) World.Click(power);
		World.Wait(1.1f);
		Assert.False(Game.Shown("SelectPowerupsEventRewardDlg"));
		Assert.True(PigmeUmbrella.isActivated);
	}

	[Fact]
	public void MultiPowerBoxGivesItsNumberOfPowersToPick()
	{
		OpenEventReward("MultiplePowerUps");
		World.Click("Box(Clone)");
		int count = CEventDialogs.numberOfPower;
		Assert.InRange(count, 2, 4);
		World.Wait(1.6f);
		Assert.False(Game.Shown("Box(Clone)"));
		// The power buttons are numbered from btnPower7. A count of 3 clicks btnPower7, btnPower8
		// and btnPower9.
		for (int id = 7; id < 7 + count; id++) World.Click("btnPower" + id);
		Assert.False(Game.Shown("scienceEventRewardDialog"));
		Assert.True(PigmeUmbrella.isActivated);
	}

	[Theory]
	[InlineData("btnRefillKarma")]
	[InlineData("btnFillPrizeBar")]
	[InlineData("btnRefillCoins")]
	public void GrantAWishGivesTheWish(string wish)
	{
		OpenEventReward("GrantAWish");
		// Coins are set to zero so the btnRefillCoins row sees the label rise to the regen max.
		// The prize count is taken before the click so the btnFillPrizeBar row can expect one
		// more.
		cMasterPrefs.Instance.Coins = 0;
		int prizes = GameObject.FindGameObjectsWithTag("prize").Length;
		World.Click(wish);
		Assert.False(Game.Shown("GrantAWishEventRewardDlg"));
		// the prize bar's prize brings another event prize, and its music
		Assert.Equal(wish == "btnFillPrizeBar", Game.Shown("cupidSound"));
		if (wish == "btnRefillKarma") Assert.Equal(gEconomy.generalSettings.maxKarma, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		if (wish == "btnFillPrizeBar") Assert.Equal(prizes + 1, GameObject.FindGameObjectsWithTag("prize").Length);
		if (wish == "btnRefillCoins") Assert.Equal(cData.GetRegenMax().ToString(), Game.Label("coinText"));
	}

	[Fact]
	public void BreakingTwoEggsGivesTwoRewardsAndOpensTheRest()
	{
		OpenEventReward("BreakEggs");
		// Two eggs are broken. The test expects the remaining eggs to open by themselves: two of
		// the six prize sprites come from prizesSprites and the other four from
		// prizesSpritesDisabled.
		World.Click("eggs0");
		World.Click("eggs3");
		Assert.True(Game.Shown("OkBtn"));
		Assert.False(Game.Shown("eggs1"));
		pEasterRefs refs = GameObject.Find("HalloweenRefs").GetComponent<pEasterRefs>();
		Assert.Equal(2, refs.prizeSprites.Count(s => CEventDialogs.prizesSprites.Contains(s.spriteName)));
		Assert.Equal(4, refs.prizeSprites.Count(s => CEventDialogs.prizesSpritesDisabled.Contains(s.spriteName)));
		World.Click("OkBtn");
		Assert.False(Game.Shown("BreakEggsEventRewardsDlg"));
	}

	[Fact]
	public void EventRewardButtonOpensTheRewardBankOnce()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.ShouldShowEventRewardBtn = true;
		// The flag is set before cHud.OnOpen so the HUD opens with it already set.
		cHud.OnOpen();
		int coins = cMasterPrefs.Instance.Coins;
		World.Click("freeCupidBtn");
		Assert.False(Game.Shown("freeCupidBtn"));
		Assert.True(Game.Shown("dialogBlocker"));
		World.Click("btnRewardCoins");
		// The coin reward is expected to be one of two amounts, 25 or 50.
		Assert.Contains(cMasterPrefs.Instance.Coins - coins, new[] { 25, 50 });
		World.Click("okBtn");
		Assert.False(Game.Shown("eventRewardBankDlg"));
		Assert.False(Game.Shown("dialogBlocker"));
	}

	[Theory]
	[InlineData("MultiplePowerUps", cEventsManager.EventType.eMultiplePowerUpsEvent, "Multi_Power_Prize_Btn")]
	[InlineData("GrantAWish", cEventsManager.EventType.eGrantAWishEvent, "Music_Prize_Btn")]
	[InlineData("BreakEggs", cEventsManager.EventType.eBreakEggsEvent, "Hallowean_Prize_Btn")]
	public void EventIsChosenByDate(string name, cEventsManager.EventType type, string sprite)
	{
		Game.NewPlayer();
		// With no date window open, the active event is eNone. Opening one EventPrize window makes
		// that event's type active and picks its button sprite.
		Assert.Equal(cEventsManager.EventType.eNone, cEventsManager.GetActiveEvent());
		EventToday(name + "EventPrize");
		Assert.Equal(type, cEventsManager.GetActiveEvent());
		Assert.Equal(sprite, cEventsManager.GetActiveEventSpriteName());
	}

	[Fact]
	public void EventSaleShowsItsButtonAndOffer()
	{
		Game.NewPlayer();
		Assert.False(Game.Shown("specialOfferBtn"));
		EventToday("GrantAWishEventSale");
		cHud.OnOpen();
		Assert.Equal("Music_Sale_Btn", cUI.mainHudRefs.specialOfferBtnSprite.spriteName);
		// The sale's end date is a day away, so the expire span must be positive.
		Assert.True(cEventsManager.GetEventSaleExpireSpan() > TimeSpan.Zero);
		World.Click("specialOfferBtn");
		Assert.True(Game.Shown("eventSaleOfferDlg"));
		World.Click("btnClose");
		Assert.False(Game.Shown("eventSaleOfferDlg"));
	}

	[Fact]
	public void BumperOfferShowsOnTheSecondVisitAndNotDuringAPower()
	{
		Game.NewPlayer();
		// The first launch shows no bumper offer. After one Game.Restart on the same save it
		// shows. A click during pigmyAmbush opens no dialog, and the same click without it does.
		Assert.False(Game.Shown("bumberSaleOffer"));
		Game.Restart();
		cTable.pigmyAmbush = true;
		World.Click("bumberSaleOffer");
		Assert.False(Game.Shown("bumperSaleOfferDlg"));
		cTable.pigmyAmbush = false;
		World.Click("bumberSaleOffer");
		Assert.True(Game.Shown("bumperSaleOfferDlg"));
	}

	[Theory]
	[InlineData("btnOptions", cUI.UI.options)]
	[InlineData("btnSlot", cUI.UI.slotMachine)]
	[InlineData("btnQuest", cUI.UI.quest)]
	public void MenuButtonOpensItsScreenAndMainMenuComesBack(string button, cUI.UI screen)
	{
		Game.NewPlayer();
		World.Click(button);
		World.Wait(0.2f);
		Assert.Equal(screen, cUI.activeId);
		// SceneGroup and DropZone tell the two states apart: a menu screen shows the first, and
		// the main menu the second.
		Assert.True(Game.Shown("SceneGroup"));
		Assert.False(Game.Shown("DropZone"));
		World.Click("btnMainMenu");
		World.Wait(0.2f);
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		Assert.False(Game.Shown("SceneGroup"));
		Assert.True(Game.Shown("DropZone"));
		Assert.False(Game.Shown("loadingView"));
	}

	static float Fill { get { return cTableCurrentKarmas.GetKarmaFillForCurrentTable(); } }

	/// <summary>
	/// Sets the current table's karma type and fill, then calls cHud.UpdateKarmaFill(false) so the
	/// HUD reflects them before karmaBtn is clicked.
	/// </summary>
	static void Karma(int type, float fill)
	{
		cTableCurrentKarmas.SetKarmaTypeForCurrentTable(type);
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(fill);
		cHud.UpdateKarmaFill(false);
	}

	static float UpgradeValue(gConstants.KarmaType type, int karmaLevel)
	{
		// The chip key is the type number, an underscore, and that type's current upgrade level;
		// for example, type 2 at level 1 gives "2_1".
		mUpgradeChip upgrade = gEconomy.upgradesKarma[(int)type + "_" + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, (int)type)];
		// Karma levels map to values in reverse: karmaLevel 0 gives value3, 1 gives value2 and 2
		// gives value1.
		return new[] { upgrade.value3, upgrade.value2, upgrade.value1 }[karmaLevel];
	}

	[Fact]
	public void KarmaButtonLaunchesTheTablesPowerAndEmptiesTheFill()
	{
		Game.NewPlayer();
		ZombieHelper zombies = UnityEngine.Object.FindObjectOfType<ZombieHelper>();
		// Just under minKarma, the button shows its disabled state, and a click launches nothing
		// and leaves the fill as it was.
		Karma((int)gConstants.KarmaType.LollyWalls, gEconomy.generalSettings.minKarma - 1);
		Assert.True(Game.Shown("disabled_state"));
		World.Click("karmaBtn");
		Assert.False(zombies.isPlayingAnimation);
		Assert.Equal(gEconomy.generalSettings.minKarma - 1, Fill);
		// At maxKarma the click launches the power, empties the fill to 0 and shows the disabled
		// state again.
		Karma((int)gConstants.KarmaType.LollyWalls, gEconomy.generalSettings.maxKarma);
		World.Click("karmaBtn");
		Assert.True(zombies.isPlayingAnimation);
		Assert.Equal(0f, Fill);
		Assert.True(Game.Shown("disabled_state"));
	}

	[Fact]
	public void KarmaPowerIsAsStrongAsTheFill()
	{
		Game.NewPlayer();
		Karma((int)gConstants.KarmaType.LollyWall, gEconomy.generalSettings.midKarma);
		// The test reads mid karma as karma level 1, which is value2 of the LollyWall chip. The
		// checks 0.2 s before and after that time confirm the wall lasts that long.
		float time = UpgradeValue(gConstants.KarmaType.LollyWall, 1);
		World.Click("karmaBtn");
		World.Wait(time - 0.2f);
		Assert.True(cSpawner.coinRefData.shieldLeftWall.activeSelf);
		World.Wait(0.4f);
		Assert.False(cSpawner.coinRefData.shieldLeftWall.activeSelf);
	}

	[Theory]
	[InlineData(gConstants.KarmaType.LollyWallSuper)]
	[InlineData(gConstants.KarmaType.MegaDozerSuper)]
	[InlineData(gConstants.KarmaType.GumBalls)]
	public void EachKarmaTypeOfTheJungleTableLaunchesItsPower(gConstants.KarmaType type)
	{
		Game.NewPlayer();
		Karma((int)type, gEconomy.generalSettings.maxKarma);
		// The expected number of coconut throws is the monkey's push for full karma, rounded to
		// the nearest whole number.
		int throws = Mathf.RoundToInt(cData.GetPushForAngryMonkeyMegaDozer(gEconomy.generalSettings.maxKarma));
		// The first ocean table item's body shows a push: GumBalls is expected to give it a
		// negative z velocity.
		Rigidbody coin = gSimulation.tableItems_Ocean[0].instance.GetComponent<Rigidbody>();
		World.Click("karmaBtn");
		World.Wait(0.2f);
		Assert.Equal(type == gConstants.KarmaType.LollyWallSuper, PigmeUmbrella.islaunched);
		Assert.Equal(type == gConstants.KarmaType.MegaDozerSuper, Game.Shown("angryMonkey(Clone)"));
		Assert.Equal(type == gConstants.KarmaType.GumBalls, coin.velocity.z < 0f);
		if (type == gConstants.KarmaType.MegaDozerSuper) Assert.Equal(throws, MonkeyCoconutAnimation.powerValue);
	}

	[Fact]
	public void APotionLaunchesTheChosenPowerAtFullKarma()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.InstantKarmaCount = 1;
		World.Click("karmaPotionBtn");
		Assert.Equal("1", Game.Label("instantKarmaCount"));
		Assert.False(Game.Shown("instantKarmaBuyBtn"));
		World.Click("instantKarmaShieldBtn");
		Assert.False(Game.Shown("instantKarmaDialogGroup"));
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaUsedCount);
		Assert.Equal("0", Game.Label("karmaPotionCount"));
		Assert.Equal(0f, Fill);
		// A potion acts at full karma, which is karma level 2 and so value1 of the CoinShield
		// chip.
		World.Wait(UpgradeValue(gConstants.KarmaType.CoinShield, 2) - 0.2f);
		Assert.True(cTableShields.isShieldActive());
		World.Wait(0.4f);
		Assert.False(cTableShields.isShieldActive());
	}

	[Fact]
	public void PotionCannonFiresItsCoinsTheDozerPushesAndTheQuakeShakes()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.InstantKarmaCount = 3;
		World.Click("karmaPotionBtn");
		World.Click("instantKarmaCannonBtn");
		// The ball count is value1 of the CoinCannon chip. Half a second per ball is waited before
		// the coinSmall(Clone) objects are counted.
		int balls = (int)UpgradeValue(gConstants.KarmaType.CoinCannon, 2);
		World.Wait(balls * 0.5f);
		Assert.Equal(balls, UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == "coinSmall(Clone)"));
		Rigidbody coin = gSimulation.tableItems_Ocean[0].instance.GetComponent<Rigidbody>();
		World.Click("karmaPotionBtn");
		World.Click("instantKarmaDozerBtn");
		Assert.True(coin.velocity.z < 0f);
		float y = coin.velocity.y;
		World.Click("karmaPotionBtn");
		World.Click("instantCoinQuakeBtn");
		// The quake is checked as a rise in the same coin's vertical velocity after the dozer
		// push.
		Assert.True(coin.velocity.y > y);
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
		// All three potions are spent, one for each of cannon, dozer and quake.
		Assert.Equal(3, cMasterPrefs.Instance.InstantKarmaUsedCount);
	}

	[Fact]
	public void ThePotionsTornadoWaitsForItsQuestCard()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.InstantKarmaCount = 1;
		World.Click("karmaPotionBtn");
		// Before its quest card, the tornado button is expected to take no click, so World.Click
		// reports false.
		Assert.False(World.Click("instantTornadoBtn"));
		World.Click("tornadoLockBtn");
		Assert.True(Game.Shown("instantKarmaPowerLockedDialogGroup"));
		// Looking at the lock costs no potion.
		Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
		World.Click("btnClose");
		Assert.False(Game.Shown("instantKarmaPowerLockedDialogGroup"));
		Assert.True(Game.Shown("instantKarmaDialogGroup"));
		World.Click("btnClose");
		// Quest card 4 unlocks the tornado. A tornado upgrade level of 3 is expected to pick
		// tornadoList index 2.
		cMasterPrefs.Instance.CurrentQuestCard = 4;
		cUpgradesData.GetUpgrade(UpgradeType.Karma, cMasterTable.CONST_PROPERTY_TORNADO).upgradelevel = 3;
		mTornado tornado = cData.GetTornadoInfo();
		Assert.Same(gTornadoSettings.tornadoList[2], tornado);
		World.Click("karmaPotionBtn");
		Assert.False(Game.Shown("tornadoLockBtn"));
		Rigidbody coin = gSimulation.tableItems_Ocean[0].instance.GetComponent<Rigidbody>();
		float z = coin.velocity.z;
		World.Click("instantTornadoBtn");
		Assert.True(coin.velocity.z < z);
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
	}

	[Fact]
	public void WithNoPotionThePowersAreRefusedAndBuyLeadsToTheShop()
	{
		Game.NewPlayer();
		World.Click("karmaPotionBtn");
		// With no potion, the buy button shows and a power click does nothing: no shield and no
		// use counted.
		Assert.True(Game.Shown("instantKarmaBuyBtn"));
		World.Click("instantKarmaShieldBtn");
		Assert.False(cTableShields.isShieldActive());
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaUsedCount);
		World.Click("instantKarmaBuyBtn");
		World.Wait(0.2f);
		Assert.Equal(cUI.UI.shop, cUI.activeId);
	}

	[Fact]
	public void TutorialArrowsShowUntilThePlayerDoesWhatTheyPointAt()
	{
		Game.NewPlayer();
		Assert.True(Game.Shown("tapHere") && Game.Shown("KarmaUsageTutorialArrow"));
		Assert.False(Game.Shown("tutorialArrowKarma"));
		World.Click("DropZone");
		Assert.False(Game.Shown("tapHere"));
		Karma((int)gConstants.KarmaType.LollyWalls, gEconomy.generalSettings.maxKarma);
		World.Click("karmaBtn");
		Assert.False(Game.Shown("KarmaUsageTutorialArrow"));
		World.Wait(gSimulation.xpMuteTime);
		// XP is set to level 2's exp, so the coin collected next brings the level at which the
		// potion arrow is expected to show.
		cMasterPrefs.Instance.XP = gEconomy.levels[2].exp;
		cBanker.CollectCoin(0.5f);
		Assert.True(Game.Shown("tutorialArrowKarma"));
		World.Click("karmaPotionBtn");
		Assert.False(Game.Shown("tutorialArrowKarma"));
		Engine.Quit();
		// The game restarts on the same save after Engine.Quit. Each arrow finished earlier should
		// stay hidden, which shows the steps were saved.
		Game.Restart();
		Assert.False(Game.Shown("tapHere") || Game.Shown("tutorialArrowKarma") || Game.Shown("KarmaUsageTutorialArrow"));
	}
}
