/*
 * Applies the coin, currency, karma and XP changes that follow game events such as regen timer
 * ticks, tapped drops, and the various coin, token and prize collections. Each path calls cData to
 * change stored values, then updates cHud and cBlastOuts to show the result and cAudio for sound.
 * Static fields carry state between calls. regenCollected limits regen to one coin per countdown,
 * addKarma alternates side-karma awards, and coinCountForPrizeDrop with doRecordCoins counts side
 * collections until CollectPrize resets both.
 */
using UnityEngine;

// In charge of all the functions that add or subtract to/from the coin count.
// Many of its functions get called on events raised by other systems, so we don't
// want the other systems to know too much about the banking logic.
public static class cBanker
{
	/// <summary>
	/// Becomes true once the regen coin for the current zero reading has been granted. It is
	/// cleared whenever the timer reads nonzero, so each countdown pays at most one coin.
	/// </summary>
	public static bool regenCollected = false;

	public static int coinCountForPrizeDrop = 0;
	public static bool doRecordCoins = false;

	/// <summary>
	/// Flipped on each CollectSideKarma call that gets past the max-karma check. Karma is added
	/// only on the calls where it was true, so two side collections yield 1.0 karma.
	/// </summary>
	static bool addKarma = true;

	public static void TickRegenCounter()
	{
		int showTimer = 0;
		int prev = gSimulation.regenTimer;
		int cur = cData.DecRegenTimer();

		// When the decrement left the timer unchanged, the HUD and regen logic are skipped for
		// this tick.
		if (cur == prev)
		{
			return;
		}

		// A zero reading is displayed as 1, so the counter never shows 0. For example, cur 0 shows
		// 1 and cur 7 shows 7.
		showTimer = (cur == 0) ? 1 : cur;

		if (IsUserOnMainScene())
		{
			cHud.SetCounterText(showTimer);
		}

		if (cur == 0)
		{
			if (!regenCollected)
			{
				int maxAllowed = cData.GetRegenMax();

				// At or above the regen cap, only the max animation plays and regenCollected stays
				// false, so this zero reading is not marked as paid.
				if (cMasterPrefs.Instance.Coins >= maxAllowed)
				{
					if (IsUserOnMainScene())
					{
						cHud.PlayRegenAnimationMax();
					}
				}
				else
				{
					int tot = cData.AddCoins(1);
		
					if (IsUserOnMainScene())
					{
						cHud.SetCoinText(tot.ToString());
						cHud.PlayRegenAnimation();
					}

					regenCollected = true;
				}
			}
		}
		else
		{
			regenCollected = false;
		}
	}


	private static bool IsUserOnMainScene()
	{
		return (cUI.activeId == cUI.UI.mainMenu);
	}

	/// <summary>
	/// Each tapped drop consumes one limiter charge and one coin, then the HUD shows the returned
	/// totals.
	/// </summary>
	public static void DoTapCoinDropCalculations()
	{
		cData.DecLimiter();
		cHud.UpdateLimiterIcons(gSimulation.limiterCount);

		int tot = cData.SubCoins(1);
		cHud.SetCoinText(tot.ToString());

		int cc = cData.GetTableCoinsCount();

		if (!ZombieHelper.busy)
		{
			// Warns once the table holds more than 90% of zombieTrigger. For example, a trigger of
			// 200 warns above 180 coins. The check is skipped while ZombieHelper is busy.
			if (cc > (gSimulation.zombieTrigger - 0.1*gSimulation.zombieTrigger))
			{
				cSpawner.ShowZombieWarning();
			}
		}
	}

	public static void TickLimiter()
	{
		bool doRefresh = cData.UpdateLimiter();
		if (doRefresh)
		{
			cHud.UpdateLimiterIcons(gSimulation.limiterCount);
		}
	}


	public static void CollectCoin(float xRatio)
	{
		// When CoinUp reports true, the coin grants nothing and only the mute time is stamped.
		// Otherwise the coin adds to balance, score, prize dropper and XP.
		bool goneOver = cBlastOuts.CoinUp(xRatio);
		if (goneOver)
		{
			MuteXP();
			return;
		}

		cHud.SetCoinText(cData.AddCoins(1).ToString());
		cData.AddCoinScore(1);

		cData.AddPrizeDropperCoins();

		cHud.UpdateCoinScore();
		cHud.UpdatePrizeDropperBar();

		// A true result means the XP crossed a level, so the level-up display shows the new level
		// from the prefs.
		if (cData.AddBasicCoinCollectXP())
		{
			cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
		}

		cHud.UpdateXP();
		cHud.GlowCoinCounter();	
		cAnalyticsInterface.coinsBanked++;
	}

	public static void CollectSpinToken(float xRatio)
	{		
		cData.AddSpinTokens(1);	
		cBlastOuts.SpinTokenUp(xRatio, "1");
		cAudio.PlaySound(cAudio.Sound.spinTokenCollect);
	}

	public static void CollectBonusCoin(float xRatio)
	{
		AddSpecialXP();

		float goldbarPercent = cData.GetGoldBarCoinPercentage();

		// Random.value lies in [0,1]. With goldbarPercent 0.25, values below 0.25 (about one pick
		// in four) award 2 gold bars, and all others award 1.
		float r = UnityEngine.Random.value;
		int howMany = 0;

		if (r < goldbarPercent)
		{
			howMany = 2;
		}
		else
		{
			howMany = 1;
		}

		cMasterPrefs.Instance.GoldBars += howMany;
		cBlastOuts.BonusCoinUp(xRatio, howMany.ToString());

		cAudio.PlaySound(cAudio.Sound.bonusCoins);

	}

	public static void CollectPremiumCoin(float xRatio)
	{
		AddSpecialXP();

		int dollars = cData.GetDollarsForPremiumCoin();
		cData.AddDollars(dollars);

		cBlastOuts.PremiumCoinUp(xRatio, dollars.ToString());

		cAudio.PlaySound(cAudio.Sound.dollarCoin);
	}

	public static void CollectXPCoin(float xRatio)
	{
		int xp = cData.GetXPForXPCoin();

		if (cData.AddXPCoinCollectXP(xp))
		{
			cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
		}

		cHud.UpdateXP();

		cBlastOuts.XPCoinUp(xRatio, xp.ToString());

		cHud.UpdateXP();

		cAudio.PlaySound(cAudio.Sound.xpCoin);
	}

	public static void CollectKarmaCoin(float xRatio)
	{
		AddSpecialXP();

		// At max karma the coin only plays the collect sound. Special XP was already added above,
		// so it still counts for XP.
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable() >= gEconomy.generalSettings.maxKarma)
		{
			cAudio.PlaySound(cAudio.Sound.coinCollect);
			return;
		}

		float karma = cData.GetKarmaForKarmaCoin();
		cBlastOuts.KarmaCoinUp(xRatio, karma.ToString());

		ExecAddKarma(karma, xRatio);
	}

	public static void ExecAddKarma(float karma, float xRatio)
	{
		cData.AddKarma(karma);
		cHud.UpdateKarmaFill(true);
		cHud.GlowKarmaBar();
	}

	public static void CollectPrizeCoin(float xRatio)
	{
		AddSpecialXP();

		var prizeIds = cData.GetPrizeIdsForPrizeCoin();
		cSpawner.MultiPrizeSpawn(prizeIds);

		cBlastOuts.PrizeCoinUp(xRatio, prizeIds.Count.ToString());
	}

	public static void CollectCoin25(float xRatio)
	{
		// Unlike CollectCoin, this adds to the balance only, with no score, prize-dropper or XP
		// change, and the HUD reads the total back from the prefs.
		cData.AddCoins(25);
		cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		cBlastOuts.Coin25Up(xRatio);
	}

	public static void CollectPotion(float xRatio)
	{
		cData.AddPotions(1);
		cHud.UpdatePotionCount();
		cBlastOuts.PotionUp(xRatio, 1.ToString());
	}

	public static void CollectJokerCoin(float xRatio)
	{
		AddSpecialXP();

		var coinIds = cData.GetCoinIdsForJokerCoin();
		cSpawner.MultiSpecialSpawn(coinIds);
		cBlastOuts.JokerCoinUp(xRatio, coinIds.Count.ToString());

		cAudio.PlaySound(cAudio.Sound.jokerCoin);
	}

	public static void CollectBlitzCoin(float xRatio)
	{
		AddSpecialXP();
		int cnt = cData.GetCoinsForBlitzCoin();	
		cSpawner.MultiBlitzSpawn(cnt);

		cBlastOuts.BlitzCoinUp(xRatio, cnt.ToString());
		cAudio.PlaySound(cAudio.Sound.blitzCoin);
	}

	public static void CollectPortalCoin(float xRatio)
	{
		AddSpecialXP();
		float duration = cData.GetTimeForPortalCoin();
		cTable.ActivatePortal(duration);

		cBlastOuts.PortalCoinUp(xRatio, duration.ToString());
		cAudio.PlaySound(cAudio.Sound.portalCoin);
	}

	public static void CollectCometCoin(float xRatio)
	{
		AddSpecialXP();
		// The comet count is the upgrade level returned here, and the blast-out shows that same
		// number.
		int cnt = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6);
		cTable.SpawnComet(cnt);

		cBlastOuts.CometCoinUp(xRatio, cnt.ToString());
		cAudio.PlaySound(cAudio.Sound.cometHorn);
	}


	public static void AddSpecialXP()
	{
		if (cData.AddSpecialCollectionXP())
		{
			cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
		}

		cHud.UpdateXP();
	}

	public static void CollectSideKarma()
	{
		// The gutter count is incremented before the max check, so every side collection is
		// counted, even those that give no karma.
		cAnalyticsInterface.coinsGuttered++;
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable() >= gEconomy.generalSettings.maxKarma)
		{
			return;
		}
	
		// Sometimes balls that are in the side don't feed back on the sensors
		// Make sure karma is at least max up to 5
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable() < 5.0f)
		{
			cTableCurrentKarmas.SetKarmaFillForCurrentTable(5.0f);
		}

		// Reward the player karma at half the speed
		if (addKarma)
		{
			cData.AddKarma(1.0f);
			addKarma = false;
		}
		else
		{
			addKarma = true;
		}
	
		cHud.UpdateKarmaFill(true);

		// we could be in the middle of a burst, so decide whether to record coins.
		if (doRecordCoins)
		{
			// Counted only while doRecordCoins is set; CollectPrize clears both the flag and the
			// count.
			coinCountForPrizeDrop++;
		}
	}

	public static void CollectPrize(int prizeId, int color, float xRatio)
	{
		// The counter and flag are reset before the prize is stored, so a new count starts after
		// every prize.
		coinCountForPrizeDrop = 0;
		doRecordCoins = false;

		int tableId = cMasterPrefs.Instance.TableId;
		cPrizeData.AddPrize(tableId, prizeId, color);

		cBlastOuts.PrizeWonUp(xRatio, 1.ToString());
	}


	public static void MuteXP()
	{
		// Called from CollectCoin when CoinUp reports overflow, storing the current game time in
		// gSimulation for the XP mute.
		gSimulation.xpMuteStamp = Time.time;
	}
}
