/*
 * Drives the slot machine, options, player editor and grand wheel screens through the test
 * harness. Each test opens a screen with Game.Open and sets saved balances on
 * cMasterPrefs.Instance. It then taps named objects with World.Click, moves time on with
 * World.Wait, and checks labels, visibility and static state on cSlot and the other screen
 * classes. The slot tests share cSlot's static reels, prize sprites and spinning flag, so each one
 * reopens the slot machine before touching them. Balance maps a reward kind onto the matching
 * saved currency, so one theory can check every pay line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Slot machine, options, player editor, grand wheel clouds.</summary>
public class ScreenTests
{
	/// <summary>
	/// Tapping the bucks button selects bucks at its first step of 5. The spin then takes 5 of the
	/// 20, so the label reads 15 while the reels turn.
	/// </summary>
	[Fact]
	public void SlotSpinOnBucksPaysTheBetAndTheStoppedReelsDecideTheReward()
	{
		Game.Open(cUI.UI.slotMachine);
		cMasterPrefs.Instance.Dollars = 20;
		World.Click("betBucksButton");
		World.Click("spinButton");
		Assert.Equal("15", Game.Label("lblBucks"));
		Assert.True(cSlot.isSpinning);
		// The 5.5 second wait is what this test relies on for the spin to end. The stopped sprites
		// are then read, and each must be one of its own reel's symbols.
		World.Wait(5.5f);
		Assert.False(cSlot.isSpinning);
		string[] line = new[] { cSlot.prizeSlot1, cSlot.prizeSlot2, cSlot.prizeSlot3 }.Select(s => s.GetComponent<UISprite>().spriteName).ToArray();
		for (int i = 0; i < 3; i++) Assert.Contains(line[i], cSlot.reelsList[i]);
		// A line of three lemons ends the test here. For any other line, both currency labels must
		// match the saved balances once the reward is paid.
		if (line.All(s => s == "lemon")) return;
		Assert.Equal(cMasterPrefs.Instance.Coins.ToString(), Game.Label("lblCoins"));
		Assert.Equal(cMasterPrefs.Instance.Dollars.ToString(), Game.Label("lblBucks"));
	}

	/// <summary>
	/// Each row names the three stopped sprites, the currency paid and the amount. Three of a kind
	/// pay a fixed amount, and three lemons pay 0 coins. Two cherries or two grapes with a bell pay
	/// diamonds or tokens in any position. The mixed rows pay 25, 15 or 5 coins.
	/// </summary>
	[Theory]
	[InlineData("cherry", "cherry", "cherry", "bucks", 50)]
	[InlineData("grapes", "grapes", "grapes", "coins", 2000)]
	[InlineData("bell", "bell", "bell", "potions", 5)]
	[InlineData("waterMelon", "waterMelon", "waterMelon", "diamonds", 5)]
	[InlineData("bar", "bar", "bar", "bucks", 500)]
	[InlineData("777", "777", "777", "coins", 10000)]
	[InlineData("lemon", "lemon", "lemon", "coins", 0)]
	[InlineData("cherry", "cherry", "bell", "diamonds", 1)]
	[InlineData("cherry", "bell", "cherry", "diamonds", 1)]
	[InlineData("bell", "cherry", "cherry", "diamonds", 1)]
	[InlineData("grapes", "grapes", "bell", "tokens", 3)]
	[InlineData("grapes", "bell", "grapes", "tokens", 3)]
	[InlineData("bell", "grapes", "grapes", "tokens", 3)]
	[InlineData("grapes", "cherry", "bell", "coins", 25)]
	[InlineData("bell", "lemon", "cherry", "coins", 15)]
	[InlineData("bell", "grapes", "lemon", "coins", 15)]
	[InlineData("bell", "lemon", "bar", "coins", 5)]
	public void EachPayLinePaysItsReward(string s1, string s2, string s3, string kind, int amount)
	{
		Game.Open(cUI.UI.slotMachine);
		// The prize sprites are set directly instead of spinning, so GiveSpinReward pays for a
		// chosen line.
		cSlot.prizeSlot1.GetComponent<UISprite>().spriteName = s1;
		cSlot.prizeSlot2.GetComponent<UISprite>().spriteName = s2;
		cSlot.prizeSlot3.GetComponent<UISprite>().spriteName = s3;
		// The balance is read before the reward, so the check is relative. For the three-lemon row
		// the balance must not move.
		int before = Balance(kind);
		cSlot.GiveSpinReward();
		Assert.Equal(before + amount, Balance(kind));
	}

	/// <summary>
	/// Any kind not listed, coins included, falls to the default branch and reads Coins.
	/// </summary>
	static int Balance(string kind)
	{
		cMasterPrefs p = cMasterPrefs.Instance;
		switch (kind)
		{
			case "bucks": return p.Dollars;
			case "potions": return p.InstantKarmaCount;
			case "diamonds": return p.Diamonds;
			case "tokens": return p.SpinTokens;
			default: return p.Coins;
		}
	}

	/// <summary>
	/// Gold bars start selected with a bet of 10. Tapping the selected currency's button steps
	/// through 10, 20, 40 and back to 10 for gold bars, or 5, 10, 20 and back to 5 for bucks.
	/// Switching to bucks shows 5, and switching back to gold bars shows 10 here.
	/// </summary>
	[Fact]
	public void BetButtonsCycleTheirStepsAndSwitchCurrency()
	{
		Game.Open(cUI.UI.slotMachine);
		string[] clicks = { "betGoldBarsButton", "betGoldBarsButton", "betGoldBarsButton", "betBucksButton", "betBucksButton", "betBucksButton", "betBucksButton", "betGoldBarsButton" };
		string[] bets = { "20", "40", "10", "5", "10", "20", "5", "10" };
		for (int i = 0; i < clicks.Length; i++)
		{
			World.Click(clicks[i]);
			Assert.Equal(bets[i], Game.Label("lblBetAmount"));
		}
		Assert.True(cSlot.isGoldBarSelected);
	}

	/// <summary>
	/// Ten gold bars cover the opening bet of 10, so the spin starts. While the reels turn,
	/// World.Click must report the bet tap as not taken and the bet must stay at 10. After 5.5
	/// seconds the same tap switches to bucks at 5.
	/// </summary>
	[Fact]
	public void BetButtonsTakeNoTapWhileTheReelsSpin()
	{
		Game.Open(cUI.UI.slotMachine);
		cMasterPrefs.Instance.GoldBars = 10;
		World.Click("spinButton");
		Assert.True(cSlot.isSpinning);
		Assert.False(World.Click("betBucksButton"));
		Assert.Equal("10", Game.Label("lblBetAmount"));
		World.Wait(5.5f);
		Assert.True(World.Click("betBucksButton"));
		Assert.Equal("5", Game.Label("lblBetAmount"));
	}

	/// <summary>
	/// Nine gold bars and four bucks are each one short of the opening bets of 10 and 5. A spin
	/// with either currency must open that currency's dialog, keep the reels still and charge
	/// nothing, and the close button must hide the dialog again.
	/// </summary>
	[Theory]
	[InlineData(false, "moreGoldBarDlg", "btnCloseGoldBars")]
	[InlineData(true, "moreBuckBarDlg", "btnCloseBucks")]
	public void SpinIsRefusedWithoutEnoughForTheBet(bool bucks, string dialog, string close)
	{
		Game.Open(cUI.UI.slotMachine);
		cMasterPrefs.Instance.GoldBars = 9;
		cMasterPrefs.Instance.Dollars = 4;
		if (bucks) World.Click("betBucksButton");
		World.Click("spinButton");
		Assert.True(Game.Shown(dialog));
		Assert.False(cSlot.isSpinning);
		Assert.Equal(9, cMasterPrefs.Instance.GoldBars);
		Assert.Equal(4, cMasterPrefs.Instance.Dollars);
		World.Click(close);
		Assert.False(Game.Shown(dialog));
	}

	/// <summary>
	/// The version label is "V " followed by releaseVersion. The red strip is shown exactly when
	/// vibration was on before the tap, that is, when the tap has just turned it off.
	/// </summary>
	[Fact]
	public void OptionsShowVersionAndToggleVibration()
	{
		Game.Open(cUI.UI.options);
		Assert.Equal("V " + gSimulation.releaseVersion, Game.Label("lblVersion"));
		bool vibration = cMasterPrefs.Instance.VibrationOn;
		World.Click("btnVibration");
		Assert.Equal(!vibration, cMasterPrefs.Instance.VibrationOn);
		Assert.Equal(vibration, Game.Shown("vibrationRedStrip"));
	}

	/// <summary>
	/// Each row pairs the two buttons of one setting. The test taps whichever one is shown and
	/// expects the other to replace it. It then restarts the game and reopens options, to prove the
	/// flipped state outlives the restart.
	/// </summary>
	[Theory]
	[InlineData("btnSoundOn", "btnSoundOff")]
	[InlineData("btnMusicOn", "btnMusicOff")]
	[InlineData("btnNotificationsOn", "btnNotifcationsOff")]
	public void SettingsAreSavedAndShown(string on, string off)
	{
		Game.Open(cUI.UI.options);
		string shown = Game.Shown(on) ? on : off, other = shown == on ? off : on;
		World.Click(shown);
		Assert.True(Game.Shown(other) && !Game.Shown(shown));
		Game.Restart();
		cUI.SetUI(cUI.UI.options);
		World.Wait(0.2f);
		Assert.True(Game.Shown(other) && !Game.Shown(shown));
	}

	/// <summary>
	/// The editor's labels must read the saved level and dollars. btnLevelUp must raise the saved
	/// level by one and redraw the level label.
	/// </summary>
	[Fact]
	public void PlayerEditorListsFiguresAndRaisesTheLevel()
	{
		Game.Open(cUI.UI.playerEditor);
		int level = cMasterPrefs.Instance.Level;
		Assert.Equal("Level = " + level, cPlayerEditor.refs.level.text);
		Assert.Equal("Dollars = " + cMasterPrefs.Instance.Dollars, cPlayerEditor.refs.dollars.text);
		World.Click("btnLevelUp");
		Assert.Equal(level + 1, cMasterPrefs.Instance.Level);
		Assert.Equal("Level = " + (level + 1), cPlayerEditor.refs.level.text);
	}

	/// <summary>
	/// The first cloud is followed through two drifts to show that it restarts. Half a second
	/// before delay plus duration, x must still lie between -470 and -400. At the end it must sit
	/// at exactly 470, and the next pass must begin back in that range.
	/// </summary>
	[Fact]
	public void WheelCloudsDriftAcrossAndRestart()
	{
		Game.Open(cUI.UI.grandWheel);
		pUIGrandWheelReferences refs = GameObject.Find("UIGrandWheelReferences").GetComponent<pUIGrandWheelReferences>();
		Transform cloud = refs.cloudSprites[0].transform;
		for (int run = 0; run < 2; run++)
		{
			TweenPosition tween = cloud.GetComponent<TweenPosition>();
			World.Wait(tween.delay + tween.duration - 0.5f);
			Assert.InRange(cloud.localPosition.x, -470f, -400f);
			// one frame more: the frames' float steps may end the tween a frame late
			World.Wait(0.5f + Engine.FrameTime);
			Assert.Equal(470f, cloud.localPosition.x);
		}
	}
}
