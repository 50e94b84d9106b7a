/*
 * Fills the main HUD from saved player state and the simulation. OnOpen sets every part at once,
 * and each Update or Set method refreshes one part as its value changes. The references come from
 * cUI.mainHudRefs on every access, so the HUD must exist before any call. Flash turns an object on
 * and fades it out over one second. Some updates do more than draw: UpdatePrizeDropperBar also
 * spawns a prize and empties the counter when the bar is full.
 */
using UnityEngine;

// The main HUD over the table: coins, regen counter, level and XP, karma bar, limiter, potions, score, prize bar, buttons.
public static class cHud
{
	const float flashTime = 1f;

	static pUIMainHudReferences refs
	{
		get { return cUI.mainHudRefs; }
	}

	public static UILabel levelText
	{
		get { return refs.levelText; }
	}

	public static void OnOpen()
	{
		cLoadingView.Hide();
		SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		SetCounterText(gSimulation.regenTimer);
		levelText.text = cMasterPrefs.Instance.Level.ToString();
		UpdateXP();
		// The name lookup gets the current table's karma type minus one.
		cLocalization.SetLabelKey(refs.typeName, cData.GetNameStringForId(cTableCurrentKarmas.GetKarmaTypeForCurrentTable() - 1, UpgradeType.Karma));
		UpdateKarmaFill(false);
		UpdateLimiterIcons(gSimulation.limiterCount);
		UpdatePotionCount();
		UpdateCoinScore();
		UpdatePrizeDropperBar();
		UpdateBottomRightBtns();
		CheckDevelopmentBuild(gSimulation.isDevelopmentBuild);
		UpdateTutorialArrows();
	}

	public static void SetCoinText(string coins)
	{
		refs.coinText.text = coins;
	}

	public static void SetCounterText(int seconds)
	{
		refs.regenText.text = seconds.ToString();
	}

	public static void PlayRegenAnimation()
	{
		Flash(refs.plusOne);
		cAudio.PlaySound(cAudio.Sound.coinRegen);
	}

	// The regen max is reached: no coin added.
	public static void PlayRegenAnimationMax()
	{
		Flash(refs.plusOneMax);
	}

	public static void GlowCoinCounter()
	{
		Flash(refs.counter_Glow);
	}

	public static void GlowKarmaBar()
	{
		Flash(refs.karmaNeon);
	}

	static void Flash(GameObject go)
	{
		NGUITools.SetActive(go, true);
		// Setting from after Begin makes the fade run from fully visible to 0 over flashTime.
		TweenAlpha.Begin(go, flashTime, 0f).from = 1f;
	}

	public static void UpdateXP()
	{
		refs.xpFill.fillAmount = cData.GetXPProgress();
	}

	public static void LevelUp(string level)
	{
		levelText.text = level;
		UpdateXP();
		cAudio.PlaySound(cAudio.Sound.levelUp);
		cHudDialogs.ShowLevelUpDialog(level);
		UpdateTutorialArrows();
	}

	// The bar fills by karma level (min, mid, max); it blinks when full, and its power can't be used below min.
	public static void UpdateKarmaFill(bool animate)
	{
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		// With min 10, mid 50, max 100 and karma 60, fills 0 to 2 show, while the full fill, its
		// background, the disabled state and the blink stay off.
		bool full = karma >= gEconomy.generalSettings.maxKarma;

		NGUITools.SetActive(refs.karmaFill0Obj, karma > 0f);
		NGUITools.SetActive(refs.karmaFill1Obj, karma >= gEconomy.generalSettings.minKarma);
		NGUITools.SetActive(refs.karmaFill2Obj, karma >= gEconomy.generalSettings.midKarma);
		NGUITools.SetActive(refs.karmaFill3Obj, full);
		NGUITools.SetActive(refs.karmaFill3BG, full);
		NGUITools.SetActive(refs.disabled_state, karma < gEconomy.generalSettings.minKarma);

		// The sound plays only on the step into full. A blink that is still off means the bar
		// wasn't full at the last update, so repeated calls at full stay quiet.
		if (animate && full && !refs.karmaBlink.enabled)
		{
			cAudio.PlaySound(cAudio.Sound.karmaUp);
		}
		refs.karmaBlink.enabled = full;
	}

	public static void ResetKarma()
	{
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(0f);
		UpdateKarmaFill(false);
	}

	public static void UpdateLimiterIcons(int count)
	{
		// A count of 3 shows the first three icons, a count above 5 shows all five, and 0 or less
		// shows none.
		GameObject[] icons = { refs.limiter1, refs.limiter2, refs.limiter3, refs.limiter4, refs.limiter5 };
		for (int i = 0; i < icons.Length; i++)
		{
			NGUITools.SetActive(icons[i], i < count);
		}
	}

	public static void UpdatePotionCount()
	{
		int potions = cMasterPrefs.Instance.InstantKarmaCount;
		refs.karmaPotionCount.text = potions.ToString();
		NGUITools.SetActive(refs.karmaPotionBtnCount, potions > 0);
	}

	public static void UpdateCoinScore()
	{
		refs.score.text = cMasterPrefs.Instance.CoinScore.ToString();
	}

	// A full prize bar drops a prize on the table and starts again.
	public static void UpdatePrizeDropperBar()
	{
		// The player's level indexes gEconomy.levels, which holds the economy's level rows in file
		// order.
		int dropRate = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		// The check comes before the fill. At a drop rate of 20 and 20 coins, the counter resets
		// and a prize spawns, and the bar then shows the reset count.
		if (cMasterPrefs.Instance.PrizeDropperCoins >= dropRate)
		{
			cData.ResetPrizeDroperCoins();
			cSpawner.SpawnPrize();
			cAudio.PlaySound(cAudio.Sound.prizeBarFull);
		}
		// The float cast makes 5 of 20 give 0.25 rather than integer 0.
		refs.prizeDropperFill.fillAmount = (float)cMasterPrefs.Instance.PrizeDropperCoins / dropRate;
	}

	public static void UpdateBottomRightBtns()
	{
		// The offer button's sprite is set even while the button is hidden.
		NGUITools.SetActive(refs.freeCupidBtn, cMasterPrefs.Instance.ShouldShowEventRewardBtn);
		NGUITools.SetActive(refs.specialOfferBtn, cEventsManager.IsEventSaleValid());
		refs.specialOfferBtnSprite.spriteName = cEventsManager.GetActiveSaleSpriteName();
	}

	public static bool isPowerUpActive()
	{
		return cTableShields.isShieldActive() || cTable.pigmyAmbush;
	}

	// Each tutorial arrow shows while its step should (cTutorialData), until the player does what it points at.
	public static void UpdateTutorialArrows()
	{
		// The tap-here step drives both its label and its arrow.
		bool tapHere = cTutorialData.ShouldShowTutorial(TutorialSteps.tStepTapHere);
		NGUITools.SetActive(refs.tapHere, tapHere);
		NGUITools.SetActive(refs.tutorialArrow, tapHere);
		NGUITools.SetActive(refs.tutorialArrowMenu, cTutorialData.ShouldShowTutorial(TutorialSteps.tStepMainMenu));
		NGUITools.SetActive(refs.tutorialArrowKarma, cTutorialData.ShouldShowTutorial(TutorialSteps.tStepKarmaPortion));
		NGUITools.SetActive(refs.questTutorialArrow, cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange));
		NGUITools.SetActive(refs.KarmaUsageTutorialArrow, cTutorialData.ShouldShowKarmaUsedStep());
	}

	public static void CompleteTutorialStep(TutorialSteps step)
	{
		// Marking comes first, so the refresh that follows already sees the step as done.
		cTutorialData.MarkTutorialStepComplete(step);
		UpdateTutorialArrows();
	}

	public static void CheckDevelopmentBuild(bool isDevelopmentBuild)
	{
		NGUITools.SetActive(refs.devBtnSpawner, isDevelopmentBuild);
		NGUITools.SetActive(refs.devBtnEditor, isDevelopmentBuild);
	}

	// The table's event prize is gone: its reward effects and music stop.
	public static void HideEventParticlesInScene()
	{
		// Callers in cFrontCollector and cHudDialogs follow this with cAudio.UpdateMusic.
		cTable.isOceanTableEventReward = false;
		cTable.isJungleTableEventReward = false;
	}
}
