/*
 * Exercises the coin table with a new player per test. Coins are dropped with taps on DropZone,
 * items are spawned through cSpawner from the prefabs in Refs, and World.Fall drops a tagged
 * object into a collector. Results are read from balances and from static flags and counters on
 * gSimulation, cTable and the power classes. Tests that change static state, such as quest cards,
 * dozer speed or karma fill, read the old value first and compare against it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The coin table, its collectors, powers, dev spawner and audio.</summary>
public class TableTests
{
	static pInactiveReferences Refs { get { return cSpawner.coinRefData; } }

	/// <summary>
	/// Matching is by exact name, so spawned copies are counted by their (Clone) suffix.
	/// FindObjectsOfType skips inactive objects.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	/// <summary>
	/// Each accepted tap costs one coin, adds one to the table and lowers the limiter from 5 by
	/// one. Of six quick taps only five are paid for, so the limiter refuses the sixth. After five
	/// seconds the limiter is back at 5. With no coins, the next tap then drops nothing and uses no
	/// limit, leaving five new coins on the table.
	/// </summary>
	[Fact]
	public void TapDropsACoinUntilTheLimiterOrTheCoinsRefuse()
	{
		Game.NewPlayer();
		int coins = cMasterPrefs.Instance.Coins;
		int onTable = cData.GetTableCoinsCount();
		World.Click("DropZone");
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins);
		Assert.Equal(4, gSimulation.limiterCount);
		Assert.Equal(onTable + 1, cData.GetTableCoinsCount());
		for (int i = 0; i < 5; i++) World.Click("DropZone");
		Assert.Equal(coins - 5, cMasterPrefs.Instance.Coins);
		cMasterPrefs.Instance.Coins = 0;
		World.Wait(5f);
		World.Click("DropZone");
		Assert.Equal(5, gSimulation.limiterCount);
		Assert.Equal(onTable + 5, cData.GetTableCoinsCount());
	}

	/// <summary>
	/// Setting zombieTrigger one above the current count makes the first drop only raise the
	/// warning, and the second starts a grab. The grab ends within 1.1 seconds and leaves the
	/// zombie dialog open. Once shields are launched, a further grab shows no dialog until the
	/// shield time has passed.
	/// </summary>
	[Fact]
	public void ZombiesWarnNearTheTriggerThenGrabAndTheirDialogWaitsForAPower()
	{
		Game.NewPlayer();
		ZombieHelper zombies = Object.FindObjectOfType<ZombieHelper>();
		gSimulation.zombieTrigger = cData.GetTableCoinsCount() + 1;
		World.Click("DropZone");
		Assert.True(zombies.zombieWarning.activeSelf);
		Assert.False(ZombieHelper.busy);
		World.Click("DropZone");
		Assert.True(ZombieHelper.busy);
		World.Wait(1.1f);
		Assert.False(ZombieHelper.busy);
		Assert.True(Game.Shown("dlgZombieGroup"));
		cHudDialogs.CloseDialog();
		cTableShields.LaunchShields();
		World.Click("DropZone");
		World.Wait(1.1f);
		Assert.False(Game.Shown("dlgZombieGroup"));
		World.Wait(cData.GetTimeForCoinShield());
		Assert.True(Game.Shown("dlgZombieGroup"));
	}

	/// <summary>
	/// A coin and a coin25 bank 1 + 25 = 26 coins, and the coin label must follow. The token and
	/// the potion each add one to their count, and the table count ends one lower than at the
	/// start.
	/// </summary>
	[Fact]
	public void FrontCollectorBanksWhatFallsInByTag()
	{
		Game.NewPlayer();
		var prefs = cMasterPrefs.Instance;
		int coins = prefs.Coins, tokens = prefs.SpinTokens, potions = prefs.InstantKarmaCount, onTable = cData.GetTableCoinsCount();
		cSpawner.TableSpawn(Refs.coin25);
		cSpawner.TableSpawn(Refs.spinToken);
		cSpawner.TableSpawn(Refs.potion);
		foreach (string tag in new[] { "coin", "coin25", "spinToken", "potion" }) Assert.True(World.Fall(tag));
		Assert.Equal(coins + 26, prefs.Coins);
		Assert.Equal((coins + 26).ToString(), Game.Label("coinText"));
		Assert.Equal(tokens + 1, prefs.SpinTokens);
		Assert.Equal(potions + 1, prefs.InstantKarmaCount);
		Assert.Equal(onTable - 1, cData.GetTableCoinsCount());
		GameObject prize = cSpawner.DoPrizeSpawn(Refs.prizes[2], false);
		// A second fall finds no prize left, so the prize banks only once. prizes[2] is counted
		// under prize 3 with colour 0, and the banked object gets a PrizeFloatAway.
		Assert.True(World.Fall("prize"));
		Assert.False(World.Fall("prize"));
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(prefs.TableId, 3, 0));
		Assert.NotNull(prize.GetComponent<PrizeFloatAway>());
		// a premium coin's dollar comes double by its upgrade's chance (one in two at level 10)
		cUpgradesData.GetUpgrade(UpgradeType.Chip, (int)gConstants.ChipType.Premium).upgradelevel = 10;
		int dollars = prefs.Dollars;
		for (int i = 0; i < 20; i++)
		{
			cSpawner.TableSpawn(Refs.coinTypePremium);
			World.Fall("premiumCoin");
		}
		// Twenty premium coins pay between 20 and 40 dollars. The range leaves out both ends, so
		// it needs at least one doubled dollar and at least one single one.
		Assert.InRange(prefs.Dollars, dollars + 21, dollars + 39);
	}

	/// <summary>
	/// Two bonus coins raise the special count by two. A fall through the left side while it is
	/// closed banks no gold bars. After ActivatePortal(1f) a fall banks gold bars and the count is
	/// back at its start, and 1.1 seconds later collectPortalCoins is off again.
	/// </summary>
	[Fact]
	public void SpecialCoinsAreCountedOnTheTableAndSidePortalsBankOnlyWhileOpen()
	{
		Game.NewPlayer();
		int special = gSimulation.tableSpecialCoinCount, bars = cMasterPrefs.Instance.GoldBars;
		cSpawner.TableSpawn(Refs.coinTypeBonus);
		cSpawner.TableSpawn(Refs.coinTypeBonus);
		Assert.Equal(special + 2, gSimulation.tableSpecialCoinCount);
		World.Fall("bonusCoin", "Left");
		Assert.Equal(bars, cMasterPrefs.Instance.GoldBars);
		cTable.ActivatePortal(1f);
		World.Fall("bonusCoin", "Left");
		Assert.Equal(special, gSimulation.tableSpecialCoinCount);
		Assert.True(cMasterPrefs.Instance.GoldBars > bars);
		World.Wait(1.1f);
		Assert.False(gSimulation.collectPortalCoins);
	}

	/// <summary>
	/// Whatever falls in the right gutter is destroyed. A small coin alone adds karma fill, 6. A
	/// spin token alone lowers spinTokenCount, a joker coin alone lowers the special count, and
	/// only a prize is marked ignoreTrigger.
	/// </summary>
	[Theory]
	[InlineData("smallCoin")]
	[InlineData("spinToken")]
	[InlineData("prize")]
	[InlineData("jokerCoin")]
	public void SideGutterTakesWhatFallsInByTag(string tag)
	{
		Game.NewPlayer();
		// The prefab is picked from the four candidates by the row's tag, and First throws if none
		// matches.
		GameObject item = cSpawner.TableSpawn(new[] { Refs.coinSmall, Refs.spinToken, Refs.prizes[0], Refs.coinTypeJoker }.First(p => p.tag == tag));
		// These counts are read after the spawn, so only the fall's effect is measured.
		int tokens = gSimulation.spinTokenCount, special = gSimulation.tableSpecialCoinCount;
		pOriginalPrizeState prize = item.GetComponent<pOriginalPrizeState>();
		World.Fall(tag, "Right");
		Assert.True(item == null);
		Assert.Equal(tag == "smallCoin" ? 6f : 0f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.Equal(tag == "spinToken" ? tokens - 1 : tokens, gSimulation.spinTokenCount);
		Assert.Equal(tag == "jokerCoin" ? special - 1 : special, gSimulation.tableSpecialCoinCount);
		Assert.Equal(tag == "prize", prize?.ignoreTrigger == true);
	}

	/// <summary>
	/// Outside a development build the spawner button is hidden and VideoApp takes no tap, yet
	/// SetUI still opens the spawner screen. A random spawn and an edge spawn of the picked bonus
	/// coin add two to the table. A prize spawn and a temporary prize spawn make two clones.
	/// ResetTable restores the count, and ResetCoins raises the balance.
	/// </summary>
	[Fact]
	public void DevSpawnerSpawnsOnTheTableAndItsButtonsWork()
	{
		Game.NewPlayer();
		Assert.False(Game.Shown("btnSpawner"));
		Assert.False(World.Click("VideoApp"));
		Assert.False(gSimulation.isDevelopmentBuild);
		cUI.SetUI(cUI.UI.spawner);
		World.Wait(0.3f);
		int onTable = cData.GetTableCoinsCount(), coins = cMasterPrefs.Instance.Coins;
		World.Click("Pick_coinTypeBonus");
		World.Click("RandomSpawn");
		World.Click("EdgeSpawn");
		Assert.Equal(onTable + 2, cData.GetTableCoinsCount());
		World.Click("Pick_prize1");
		World.Click("PrizeSpawn");
		World.Click("TempPrizeSpawn");
		Assert.Equal(2, Object.FindObjectsOfType<pOriginalPrizeState>().Count(p => p.name.EndsWith("(Clone)")));
		World.Click("ResetTable");
		Assert.Equal(onTable, cData.GetTableCoinsCount());
		World.Click("ResetCoins");
		Assert.True(cMasterPrefs.Instance.Coins > coins);
	}

	/// <summary>
	/// Each table id plays its own music unless the event reward flag is set, in which case
	/// cupidSound plays instead and the table music stops.
	/// </summary>
	[Theory]
	[InlineData(0, false, "BGMusicOcean", "cupidSound")]
	[InlineData(1, false, "BGMusicJungle", "cupidSound")]
	[InlineData(1, true, "cupidSound", "BGMusicJungle")]
	public void MusicOfTheTableOrOfItsEventPlays(int tableId, bool eventReward, string on, string off)
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.TableId = tableId;
		cTable.isOceanTableEventReward = cTable.isJungleTableEventReward = eventReward;
		cAudio.UpdateMusic();
		Assert.True(Game.Shown(on));
		Assert.False(Game.Shown(off));
	}

	[Fact]
	public void SoundsPlayOnlyWhenSoundIsOn()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.AfxSoundOn = false;
		cAudio.PlaySound(cAudio.Sound.karmaCoin);
		// timeStamps gains a key for a sound only when it plays, so its absence shows the muted
		// call was skipped.
		Assert.False(cAudio.timeStamps.ContainsKey(cAudio.Sound.karmaCoin));
		cMasterPrefs.Instance.AfxSoundOn = true;
		cAudio.PlaySound(cAudio.Sound.karmaCoin);
		Assert.True(cAudio.timeStamps.ContainsKey(cAudio.Sound.karmaCoin));
	}

	/// <summary>
	/// Karma levels 0, 1 and 2 set the fill to 0, midKarma and maxKarma. They pick the CoinShield
	/// upgrade's value3, value2 and value1 as the shield time. The shields must still stand 0.2
	/// seconds before that time. The right wall must be down 0.2 seconds after it, and the first
	/// left shield 2.2 seconds later.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void ShieldsStandForTheirTimeByKarmaThenComeDown(int karmaLevel)
	{
		Game.NewPlayer();
		var settings = gEconomy.generalSettings;
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(new float[] { 0, settings.midKarma, settings.maxKarma }[karmaLevel]);
		// The upgrade is looked up by the key formed from the type number, an underscore and the
		// current upgrade level.
		mUpgradeChip upgrade = gEconomy.upgradesKarma[(int)gConstants.KarmaType.CoinShield + "_" + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, (int)gConstants.KarmaType.CoinShield)];
		float time = new[] { upgrade.value3, upgrade.value2, upgrade.value1 }[karmaLevel];
		cTableShields.LaunchShields();
		Assert.True(Refs.shieldLeft1.activeSelf && Refs.shieldRightWall.activeSelf);
		World.Wait(time - 0.2f);
		Assert.True(cTableShields.isShieldActive());
		World.Wait(0.4f);
		Assert.False(Refs.shieldRightWall.activeSelf);
		World.Wait(2.2f);
		Assert.False(Refs.shieldLeft1.activeSelf);
	}

	/// <summary>
	/// On quest card 61, launching shields twice triples the dozer speed once, sets the rumble and
	/// shows the dozer glow. Taking them down restores both the speed and the limiter wait time.
	/// </summary>
	[Fact]
	public void QuestSixtyOneSpeedsTheDozerUpWhileShieldsStandAndUndoesIt()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.CurrentQuestCard = 61;
		float speed = gSimulation.dozerSpeed, wait = gSimulation.limiterWaitTime;
		cTableShields.LaunchShields();
		cTableShields.LaunchShields();
		Assert.True(cTable.isShieldRumble);
		Assert.Equal(speed * 3, gSimulation.dozerSpeed);
		Assert.True(Refs.dozerGlow.activeSelf);
		cTableShields.DeactivateShields();
		Assert.Equal(speed, gSimulation.dozerSpeed);
		Assert.Equal(wait, gSimulation.limiterWaitTime);
		Assert.False(cTable.isShieldRumble);
		// the card revealed while the shields stand: they come down at the speed they went up at
		cMasterPrefs.Instance.CurrentQuestCard = 60;
		cTableShields.LaunchShields();
		cMasterPrefs.Instance.CurrentQuestCard = 61;
		cTableShields.DeactivateShields();
		Assert.Equal(speed, gSimulation.dozerSpeed);
	}

	/// <summary>
	/// DoEventPigme(3) on card 41 starts an ambush with as many coins as umbrellas. The loop below
	/// waits up to 60 frames for a body at the right source that has been given a velocity.
	/// </summary>
	[Fact]
	public void PigmiesFireTheirUmbrellasAndCoinsAndCountThemDown()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.CurrentQuestCard = 41;
		Vector3 cannon = Refs.cannonLeftMesh.transform.localPosition;
		cTable.DoEventPigme(3);
		int umbrellas = PigmeUmbrella.umbrellaRemaining;
		Assert.True(umbrellas > 0 && cTable.pigmyAmbush);
		Assert.Equal(umbrellas, PigmeUmbrella.coinsLeft);
		// the right pigmy's first umbrella flies at the table between the middle and its own side
		Vector3 source = Refs.umbrellaRightSource.transform.position;
		Rigidbody right = null;
		for (int frames = 0; right == null && frames < 60; frames++)
		{
			World.Wait(Engine.FrameTime);
			right = Object.FindObjectsOfType<Rigidbody>().FirstOrDefault(b => b.transform.position == source && b.velocity != Vector3.zero);
		}
		// The straight path is projected to the z of the middle mark. For example, with source x 4
		// and z 0, velocity x -2 and z 4, and middle z 2, x = 4 + (-2)(2)/4 = 3.
		float x = source.x + right.velocity.x * (Refs.umbrellaMid.transform.position.z - source.z) / right.velocity.z;
		Assert.InRange(x, Refs.umbrellaRightMax.transform.position.x, Refs.umbrellaMid.transform.position.x);
		// 2.2 seconds per umbrella plus 0.5 is the time allowed for them all. Afterwards the left
		// cannon is back in place, both counters are 0, the ambush is over and small coins lie on
		// the table.
		World.Wait(umbrellas * 2.2f + 0.5f);
		Assert.Equal(cannon, Refs.cannonLeftMesh.transform.localPosition);
		Assert.Equal(0, PigmeUmbrella.umbrellaRemaining);
		Assert.Equal(0, PigmeUmbrella.coinsLeft);
		Assert.False(cTable.pigmyAmbush);
		Assert.True(Count("coinSmall(Clone)") > 0);
	}

	/// <summary>
	/// The value EventPowerValue(6, 3) is used as the quake time. After 0.1 seconds the zombies
	/// animate and the spawned coin moves upward, and once that time has passed the animation has
	/// stopped.
	/// </summary>
	[Fact]
	public void EventQuakeBringsTheZombiesAndShakesTheCoinsForItsTime()
	{
		Game.NewPlayer();
		GameObject coin = cSpawner.TableSpawn(Refs.coin);
		ZombieHelper zombies = Object.FindObjectOfType<ZombieHelper>();
		float time = cTable.EventPowerValue(6, 3);
		cTable.DoEventCoinQuakeEgypt(3);
		World.Wait(0.1f);
		Assert.True(zombies.isPlayingAnimation);
		Assert.True(coin.GetComponent<Rigidbody>().velocity.y > 0f);
		World.Wait(time);
		Assert.False(zombies.isPlayingAnimation);
	}

	/// <summary>
	/// The fence shield raises the left wall. The monkey's power must equal EventPowerValue(8, 3)
	/// cut to an int, and exactly one angry monkey appears. The wall is down 0.1 seconds after
	/// EventPowerValue(9, 3).
	/// </summary>
	[Fact]
	public void EventFenceAndMonkeyComeOnTheTable()
	{
		Game.NewPlayer();
		cTableFence.LaunchEventFenceShield(3);
		Assert.True(Refs.shieldLeftWall.activeSelf);
		cTable.ActivateEventAngryMonkeyMegaDozer(3);
		Assert.Equal((int)cTable.EventPowerValue(8, 3), MonkeyCoconutAnimation.powerValue);
		Assert.Equal(1, Count("angryMonkey(Clone)"));
		World.Wait(cTable.EventPowerValue(9, 3) + 0.1f);
		Assert.False(Refs.shieldLeftWall.activeSelf);
	}
}
