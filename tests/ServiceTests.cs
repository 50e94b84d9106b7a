/*
 * Checks crash handling, server calls, online ad settings, a leaderboard tap and helper
 * conversions. Most tests start a GameServer with a settings text and make a new player. They call
 * the code under test, then inspect the saved prefs and what the server recorded in errorReports,
 * purchases or deviceTokens. Output swaps Console.Out for a StringWriter while an action runs, so
 * device calls that only print, such as opening a URL or quitting, can be asserted on. Its finally
 * block restores the console even when the action throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Crash handling, game server, ads and online settings, leaderboards, utilities.</summary>
public class ServiceTests
{
	/// <summary>
	/// Online settings as name,value lines, each ending in a newline, with every listed switch set
	/// to 1.
	/// </summary>
	const string AdsOn = "ads_switch,1\nmain_time_splash_switch,1\nenable_rating_us,1\n";

	/// <summary>
	/// Start throws on the object's first frame, so the log handler sees an unhandled
	/// NullReferenceException whose message is boom.
	/// </summary>
	class Thrower : MonoBehaviour { void Start() { throw new NullReferenceException("boom"); } }

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so the dialog, which can be hidden, is read from the
	/// AppstateHelper on permanentUI.
	/// </summary>
	static GameObject CrashDialog { get { return GameObject.Find("permanentUI").GetComponent<AppstateHelper>().crashDialogue; } }

	/// <summary>
	/// Reports carry their type as the error code's integer value in text, so codes are compared
	/// through this helper.
	/// </summary>
	static string ReportType(gConstants.ErrorCodes code) { return ((int)code).ToString(); }

	/// <summary>
	/// One frame is enough for Thrower.Start to run and throw. The dialog must then show with its
	/// fixed text, and the last report must be a NullReferenceCrash. Tapping submit must open a
	/// mailto link that carries the message, contains no spaces and is followed by quitting.
	/// </summary>
	[Fact]
	public void ExceptionInAFrameShowsTheCrashDialogReportsItAndSubmitMailsIt()
	{
		using (GameServer server = GameServer.Start(""))
		{
			Game.NewPlayer();
			new GameObject("thrower").AddComponent<Thrower>();
			World.Wait(Engine.FrameTime);
			Assert.True(CrashDialog.activeSelf);
			Assert.Equal("An unexpected error occured! Please restart your game", Game.Label("crashLabel"));
			Assert.Equal(ReportType(gConstants.ErrorCodes.NullReferenceCrash), server.errorReports.Last()["type"]);
			string output = Output(() => World.Click("crashSubmit"));
			Assert.Contains("[device] open URL: mailto:", output);
			// The URL is the one printed line mentioning mailto, with its prefix cut off. Single
			// fails the test if that line appears twice or not at all.
			string url = output.Split('\n').Single(line => line.Contains("mailto:")).Trim().Substring("[device] open URL: ".Length);
			Assert.Contains("boom", url);
			Assert.DoesNotContain(" ", url);
			Assert.Contains("application quits", output);
		}
	}

	/// <summary>
	/// A log naming a known platform or parser failure is reported as KnownIssueException and keeps
	/// the dialog hidden. The plain NullReferenceException row shows the dialog and is reported as
	/// NullReferenceCrash.
	/// </summary>
	[Theory]
	[InlineData("AndroidJavaException: java.lang.RuntimeException: Package manager has died", true)]
	[InlineData("Exception in MINIJSON parser", true)]
	[InlineData("NullReferenceException: Object reference not set", false)]
	public void KnownIssuesAreReportedQuietly(string log, bool known)
	{
		using (GameServer server = GameServer.Start(""))
		{
			Game.NewPlayer();
			cCrashController.HandleLog(log, "at cTable.Update()", LogType.Exception);
			Assert.Equal(!known, CrashDialog.activeSelf);
			Assert.Equal(ReportType(known ? gConstants.ErrorCodes.KnownIssueException : gConstants.ErrorCodes.NullReferenceCrash), server.errorReports.Last()["type"]);
		}
	}

	/// <summary>
	/// The purchase key must reach the server as given, and the call must raise no error report.
	/// </summary>
	[Fact]
	public void IAPDataReachesTheServerWithItsKey()
	{
		using (GameServer server = GameServer.Start(""))
		{
			Game.NewPlayer();
			Singleton<cServerController>.Instance.SetIAPData("coins_pack_1");
			Assert.Equal(new[] { "coins_pack_1" }, server.purchases);
			Assert.Empty(server.errorReports);
		}
	}

	/// <summary>
	/// The saved token starts as token-1. A non-empty new token replaces it and reaches the server
	/// with no DeviceTokenExceptionError report. The empty token leaves token-1 saved, never
	/// reaches the server's list, and yields exactly one such report.
	/// </summary>
	[Theory]
	[InlineData("token-2", true)]
	[InlineData("", false)]
	public void DeviceTokenIsSavedOnS1AndAnS2AnswerIsReported(string token, bool accepted)
	{
		using (GameServer server = GameServer.Start(""))
		{
			Game.NewPlayer();
			cMasterPrefs.Instance.OldUserDeviceToken = "token-1";
			Singleton<cServerController>.Instance.SetDeviceTokenToServer(token, "1.0", "fb1", "Editor", "token-1");
			Assert.Equal(accepted ? "token-2" : "token-1", cMasterPrefs.Instance.OldUserDeviceToken);
			Assert.Equal(accepted, server.deviceTokens.Contains("token-2"));
			Assert.Equal(accepted ? 0 : 1, server.errorReports.Count(r => r["type"] == ReportType(gConstants.ErrorCodes.DeviceTokenExceptionError)));
		}
	}

	/// <summary>
	/// Numbers in the parsed answer come back as long, so 120 is compared as 120L. Text that is not
	/// JSON must throw a JsonException or a subtype, as ThrowsAny allows.
	/// </summary>
	[Fact]
	public void ServerAnswersParseWithNestedObjectsAndMalformedOnesThrow()
	{
		Dictionary<string, object> answer = cUtils.GetResponseDict("{\"error\":\"\",\"status\":\"S1\",\"data\":{\"u_xp\":120,\"u_level\":3}}");
		Assert.Equal("S1", answer["status"]);
		Assert.Equal(120L, ((Dictionary<string, object>)answer["data"])["u_xp"]);
		Assert.ThrowsAny<System.Text.Json.JsonException>(() => cUtils.GetResponseDict("<html>502 Bad Gateway</html>"));
	}

	/// <summary>
	/// With every switch in AdsOn set, video ads must be available and the main-time spot and
	/// rating prompt must be on, yet no interstitial may be ready. GiveReward is sent to the
	/// Services object, and it must add exactly kVideoSeenCoinsReward coins.
	/// </summary>
	[Fact]
	public void OnlineSettingsSwitchAdsOnAndAVideoRewardIsGiven()
	{
		using (GameServer.Start(AdsOn))
		{
			Game.NewPlayer();
			Assert.True(mmAdsManager.getInstance().IsVideoAdsAvailable());
			Assert.True(mmAdsManager.getInstance().mainTimeSpotSwitchOn);
			Assert.True(mmSDKDelegate.getInstance().IsRatingUsEnable);
			Assert.False(mmAdsManager.getInstance().IsInterstitialAdsReady());
			int coins = cMasterPrefs.Instance.Coins;
			GameObject.Find("Services").SendMessage("GiveReward");
			Assert.Equal(coins + cFreeShop.kVideoSeenCoinsReward, cMasterPrefs.Instance.Coins);
		}
	}

	/// <summary>
	/// The rows cover \n and \r\n line ends, ads switched off, and a last line without a newline.
	/// Video ads must be available in the first two rows only. The store id must read editor and
	/// its store ads switch must be on in every row.
	/// </summary>
	[Theory]
	[InlineData(AdsOn, true)]
	[InlineData("ads_switch,1\r\nmain_time_splash_switch,1\r\n", true)]
	[InlineData("ads_switch,0\nsplash_switch,1\n", false)]
	[InlineData("ads_switch,1", false)]
	public void OnlineSettingsPerStore(string settings, bool videoAds)
	{
		using (GameServer.Start(settings))
		{
			Game.NewPlayer();
			Assert.Equal("editor", mmSDKDelegate.getInstance().storeId());
			Assert.True(mmPlatformManager.getInstance().IsStoreAdsSwitchOn());
			Assert.Equal(videoAds, mmAdsManager.getInstance().IsVideoAdsAvailable());
		}
	}

	/// <summary>
	/// The pick is made an Achievements button. In the editor the tap must print that Play Games
	/// sign-in is not available.
	/// </summary>
	[Fact]
	public void HallOfFameReportsAndAsksPlayGamesToSignIn()
	{
		Game.NewPlayer();
		World.Make<eHallOfFamePick>("hallOfFame").clickType = eHallOfFamePick.ClickType.Achievements;
		Assert.Contains("[device] Play Games sign-in: not available", Output(() => World.Click("hallOfFame")));
	}

	/// <summary>
	/// Md5Sum must return the fixed lower-case hex digest shown. A bool stored with SetBool and
	/// PlayerPrefs.Save must survive Game.Restart, and a key never written must load as false.
	/// </summary>
	[Fact]
	public void UtilitiesHashSaveBoolsAndSeeTheNetwork()
	{
		Game.NewPlayer();
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", cUtils.Md5Sum(""));
		cUtils.SetBool("musicSeen", true);
		PlayerPrefs.Save();
		Game.Restart();
		Assert.True(cUtils.LoadBool("musicSeen"));
		Assert.False(cUtils.LoadBool("neverSet"));
		Assert.True(cUtils.IsNetWorkAvailable());
	}

	[Fact]
	public void ConversionsRoundTrip()
	{
		// The table has 60 rows of an index and the index times 37; for example, row 2 holds 2 and
		// 74. It goes to text and back and must come back equal element by element.
		int[,] table = new int[60, 2];
		for (int i = 0; i < 60; i++) { table[i, 0] = i; table[i, 1] = i * 37; }
		Assert.Equal(table, cUtils.StringTo2DIntArray(cUtils.Array2DToString(table), 60, 2));
		// The UTC time must survive the Unix conversion whether the stamp is passed as long or as
		// int.
		DateTime time = new DateTime(2020, 5, 17, 8, 30, 0, DateTimeKind.Utc);
		Assert.Equal(time, cUtils.ConvertFromUnixToTime((long)cNotifications.ConvertToUnixTimestamp(time)));
		Assert.Equal(time, cUtils.ConvertFromUnixToTime((int)cNotifications.ConvertToUnixTimestamp(time)));
		// TZ is set to a zone away from UTC, and the cached zone data is cleared, so a local-time
		// mistake in the round trip would show. The finally block restores TZ, removing it if it
		// was unset, and clears the cache again.
		string zone = Environment.GetEnvironmentVariable("TZ");
		Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
		TimeZoneInfo.ClearCachedData();
		try { Assert.Equal(time, cUtils.ConvertFromUnixToTime(cUtils.ConvertFromTimeToUnix(time))); }
		finally { Environment.SetEnvironmentVariable("TZ", zone); TimeZoneInfo.ClearCachedData(); }
	}
}
