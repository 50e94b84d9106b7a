/*
 * Covers the first start, saving across a quit, and the return after time away. Each test makes a
 * new player, changes saved or table state, calls Engine.Quit and then Game.Restart, and checks
 * what the next start shows.
 */
using UnityEngine;
using Xunit;

// The start.
public class StartTests
{
	[Fact]
	public void NewPlayerSeesDefaultDataAndARestartKeepsTheSave()
	{
		Game.NewPlayer();
		Assert.Equal(gEconomy.generalSettings.defaultCoins.ToString(), Game.Label("coinText"));
		Assert.Equal("1", Game.Label("levelText"));
		Assert.Equal(1, cMasterPrefs.Instance.SpinTokens);
		Assert.Equal(30, cMasterPrefs.Instance.GetTableItems(cMasterPrefs.TABLE_ID_MAIN).Count);
		cData.AddCoins(7);
		Engine.Quit();
		Game.Restart();
		Assert.Equal((gEconomy.generalSettings.defaultCoins + 7).ToString(), Game.Label("coinText"));
		Assert.Null(GameObject.Find("welcomeDialogGroup"));
	}

	[Fact]
	public void CoinsDroppedBeforeQuittingStayOnTheTableAlsoWhenQuittingFromAScreen()
	{
		Game.NewPlayer();
		int coins = cData.GetTableCoinsCount();
		World.Click("DropZone");
		Engine.Quit();
		Game.Restart();
		Assert.Equal(coins + 1, cData.GetTableCoinsCount());
		cUI.SetUI(cUI.UI.coinLab);
		World.Wait(0.2f);
		Engine.Quit();
		Game.Restart();
		Assert.Equal(coins + 1, cData.GetTableCoinsCount());
	}

	[Fact]
	public void BackAfterTimeAwayGetsOfflineRegenAndTheWelcomeBack()
	{
		Game.NewPlayer();
		cMasterPrefs.Instance.Coins = 0;
		Engine.Quit();
		// Moving the saved time stamp back 3600 seconds makes the restart count an hour away. For
		// example, a rate of 10 with a cap of 200 would give 360, which is cut to 200.
		cMasterPrefs.Instance.LastTimeStamp -= 3600;
		Game.Restart();
		int regen = Mathf.Min(cData.GetRegenMax(), 3600 / cData.GetOfflineRegenRate());
		Assert.Equal(regen, cMasterPrefs.Instance.Coins);
		Assert.NotNull(GameObject.Find("welcomeDialogGroup"));
		Assert.Equal(regen.ToString(), Game.Label("earnedCoins"));
	}
}
