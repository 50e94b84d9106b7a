/*
 * Runs the coin lab screen: OnOpen caches its references, finishes researches whose time ran out
 * while closed, draws the Chip tab and starts a once-a-second tick that finishes researches and
 * redraws. OnClose drops the references, which the tab, dialog and slot methods read. An upgrade
 * is either researched after its recipe prizes are spent, one research at a time across all tabs,
 * or bought at once with the recipe plus dollars for its full time. A running research can be
 * finished early by paying for the seconds left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class cCoinLab
{
	const int RESEARCH_SECONDS_PER_LEVEL = 1800;	// each level's research takes half an hour longer
	const int RESEARCH_SECONDS_PER_DOLLAR = 600;	// finishing early costs a dollar per ten minutes left

	static pUICoinLabReferences refs;
	/// <summary>
	/// Kept between openings, which is why OnOpen passes isOpening to force the redraw even when
	/// the tab is unchanged.
	/// </summary>
	static UpgradeType currentTab;

	#region OnOpen, OnClose, tabs and dialogs

	public static void OnOpen(GameObject activeKit)
	{
		refs = activeKit.GetComponent<pUICoinLabReferences>();
		// Researches that ran out while the screen was closed end before the first draw, so slots
		// open at their new levels.
		CompleteFinishedResearches();
		SetTab(UpgradeType.Chip, true);
		refs.StartCoroutine(TickResearches());
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide();
	}

	public static void OnClose()
	{
		refs = null;
	}

	public static void SetTab(UpgradeType tab, bool isOpening)
	{
		if (tab == currentTab && !isOpening)
		{
			return;
		}
		currentTab = tab;
		NGUITools.SetActive(refs.bg_coins, tab == UpgradeType.Chip);
		NGUITools.SetActive(refs.bg_karma, tab == UpgradeType.Karma);
		NGUITools.SetActive(refs.bg_special, tab == UpgradeType.Special);
		foreach (UpgradeType type in Enum.GetValues(typeof(UpgradeType)))
		{
			foreach (GameObject slot in GetSlots(type))
			{
				NGUITools.SetActive(slot, type == tab);
			}
		}
		RefreshSlots();
	}

	public static void ShowInfoDialog(int upgradeId)
	{
		NGUITools.SetActive(refs.infoDialog, true);
		// Slot ids are 1-based and cData's names 0-based, hence upgradeId - 1; the text ends like
		// "3/10".
		refs.infoText.GetComponent<UILabel>().text = Localization.Get(cData.GetNameStringForId(upgradeId - 1, currentTab))
			+ "\n" + cUpgradesData.GetUpgradeLevel(currentTab, upgradeId) + "/10";
		FadeIn(refs.infoDlgBg, 0.6f);
		FadeIn(refs.infoText, 1.0f);
	}

	/// <summary>
	/// Hides both need dialogs, whichever was shown, and reactivates the default list that
	/// OpenDialog switched off.
	/// </summary>
	public static void DialogClosed()
	{
		ShowDialog(refs.dlgNeedDollarsRegular, refs.dlgNeedDollarsTweenables, false);
		ShowDialog(refs.dlgNeedRecipeRegular, refs.dlgNeedRecipeTweenables, false);
		foreach (GameObject go in refs.defaultDeactivationList)
		{
			NGUITools.SetActive(go, true);
		}
	}

	static void OpenDialog(GameObject[] regular, GameObject[] tweenables)
	{
		cUI.DeactivateList(refs.defaultDeactivationList);
		ShowDialog(regular, tweenables, true);
	}

	static void ShowDialog(GameObject[] regular, GameObject[] tweenables, bool show)
	{
		foreach (GameObject go in regular)
		{
			NGUITools.SetActive(go, show);
		}
		foreach (GameObject go in tweenables)
		{
			NGUITools.SetActive(go, show);
			// Shown tweenables replay from their first frame; hidden ones switch off with no tween
			// out.
			if (show)
			{
				UITweener tween = go.GetComponent<UITweener>();
				tween.ResetToBeginning();
				tween.Play(true);
			}
		}
	}

	static void FadeIn(GameObject go, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		tween.from = 0;
		tween.to = alpha;
		tween.eventReceiver = null;
		tween.ResetToBeginning();
		tween.Play(true);
	}

	#endregion

	#region Research

	public static void StartResearch(int upgradeId)
	{
		// The checks run in this order, so HasRecipe's need-recipe dialog appears only after every
		// other check has passed.
		if (GetResearches().Any() || !cUpgradesData.IsValidUpgrade(cUpgradesData.GetUpgradeLevel(currentTab, upgradeId)) || IsCardLocked(upgradeId) || !HasRecipe(upgradeId))
		{
			return;
		}
		// The current level's recipe is spent when research starts; finishing, by time or by
		// dollars, spends nothing more.
		ConsumeRecipe(upgradeId);
		cUpgradesData.StartUpgradeResearch(currentTab, upgradeId);
		cAudio.PlaySound(cAudio.Sound.upgradeStarted);
		RefreshSlots();
	}

	public static void DoSpeedUpUpgrade(int upgradeId)
	{
		// Pays only for the seconds still left, e.g. 601 left costs 2 dollars, then raises the
		// level at once.
		if (cUpgradesData.IsUpgradeInProgress(currentTab, upgradeId) && PayDollars(GetSecondsLeft(currentTab, upgradeId)))
		{
			CompleteResearch(currentTab, upgradeId);
		}
	}

	public static void DoInstantUpgrade(int upgradeId)
	{
		int level = cUpgradesData.GetUpgradeLevel(currentTab, upgradeId);
		// Ignores other running researches; PayDollars comes last, after the recipe check. Level 3
		// costs 5400 seconds, 9 dollars.
		if (cUpgradesData.IsUpgradeInProgress(currentTab, upgradeId) || !cUpgradesData.IsValidUpgrade(level) || IsCardLocked(upgradeId) || !HasRecipe(upgradeId) || !PayDollars(GetResearchSeconds(level)))
		{
			return;
		}
		// Must precede CompleteResearch: the recipe is read at the current level, which completing
		// raises.
		ConsumeRecipe(upgradeId);
		CompleteResearch(currentTab, upgradeId);
	}

	public static bool PlayerHasItems(mRecipe recipe, bool isForSecondTable)
	{
		int tableId = GetTableId(isForSecondTable);
		// Prizes 1 to 3 are checked in colour slots 0 to 2, and all three counts must be held.
		return cPrizeData.HasEnoughPrize(tableId, recipe.prize1, 0, recipe.prize1Count)
			&& cPrizeData.HasEnoughPrize(tableId, recipe.prize2, 1, recipe.prize2Count)
			&& cPrizeData.HasEnoughPrize(tableId, recipe.prize3, 2, recipe.prize3Count);
	}

	static bool HasRecipe(int upgradeId)
	{
		if (PlayerHasItems(GetRecipe(currentTab, upgradeId), IsForSecondTable(currentTab, upgradeId)))
		{
			return true;
		}
		OpenDialog(refs.dlgNeedRecipeRegular, refs.dlgNeedRecipeTweenables);
		return false;
	}

	static void ConsumeRecipe(int upgradeId)
	{
		cPrizeData.ConsumePrizeWithRecipe(GetTableId(IsForSecondTable(currentTab, upgradeId)), GetRecipe(currentTab, upgradeId));
	}

	static bool PayDollars(int secondsToSkip)
	{
		int price = GetPrice(secondsToSkip);
		if (cMasterPrefs.Instance.Dollars < price)
		{
			OpenDialog(refs.dlgNeedDollarsRegular, refs.dlgNeedDollarsTweenables);
			return false;
		}
		cMasterPrefs.Instance.Dollars -= price;
		return true;
	}

	static void CompleteResearch(UpgradeType type, int upgradeId)
	{
		cUpgradesData.IncrementUpgradeLevel(type, upgradeId);
		cAudio.PlaySound(cAudio.Sound.upgradeComplete);
		RefreshSlots();
	}

	static void CompleteFinishedResearches()
	{
		// Copied to a list first, since completing a research changes the state the lazy
		// GetResearches reads while walking.
		foreach (KeyValuePair<UpgradeType, int> research in GetResearches().ToList())
		{
			if (GetSecondsLeft(research.Key, research.Value) == 0)
			{
				CompleteResearch(research.Key, research.Value);
			}
		}
	}

	static IEnumerator TickResearches()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
			CompleteFinishedResearches();
			RefreshSlots();
		}
	}

	/// <summary>
	/// Lazily yields each slot whose upgrade is in progress, so only upgrades with a slot are
	/// found; Any() stops at the first.
	/// </summary>
	static IEnumerable<KeyValuePair<UpgradeType, int>> GetResearches()
	{
		foreach (UpgradeType type in Enum.GetValues(typeof(UpgradeType)))
		{
			foreach (GameObject slot in GetSlots(type))
			{
				int upgradeId = slot.GetComponent<pUICoinLabSlotReferences>().upgradeId;
				if (cUpgradesData.IsUpgradeInProgress(type, upgradeId))
				{
					yield return new KeyValuePair<UpgradeType, int>(type, upgradeId);
				}
			}
		}
	}

	#endregion

	#region Slots

	static void RefreshSlots()
	{
		// A research running on any tab hides every Research button but leaves the Instant
		// buttons.
		bool labBusy = GetResearches().Any();
		foreach (GameObject slot in GetSlots(currentTab))
		{
			pUICoinLabSlotReferences slotRefs = slot.GetComponent<pUICoinLabSlotReferences>();
			int level = cUpgradesData.GetUpgradeLevel(currentTab, slotRefs.upgradeId);
			bool researching = cUpgradesData.IsUpgradeInProgress(currentTab, slotRefs.upgradeId);
			bool upgradable = cUpgradesData.IsValidUpgrade(level) && !researching;
			// Running slots show seconds left, others their level's full time; the price is the
			// dollars to skip that time.
			int seconds = researching ? GetSecondsLeft(currentTab, slotRefs.upgradeId) : GetResearchSeconds(level);

			cLocalization.SetLabelKey(slotRefs.nameLabel, cData.GetNameStringForId(slotRefs.upgradeId - 1, currentTab));
			slotRefs.levelLabel.text = level.ToString();
			// TimeSpan's text, e.g. 5400 seconds shows as 01:30:00.
			slotRefs.timeLabel.text = TimeSpan.FromSeconds(seconds).ToString();
			slotRefs.priceLabel.text = GetPrice(seconds).ToString();
			NGUITools.SetActive(slotRefs.btnResearch, upgradable && !labBusy);
			NGUITools.SetActive(slotRefs.btnInstant, upgradable);
			NGUITools.SetActive(slotRefs.btnSpeedUp, researching);
			NGUITools.SetActive(slotRefs.inProgress, researching);
			SetRecipeLabels(slotRefs, upgradable);
		}
		refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
	}

	static void SetRecipeLabels(pUICoinLabSlotReferences slotRefs, bool show)
	{
		foreach (UILabel label in slotRefs.recipeLabels)
		{
			NGUITools.SetActive(label.gameObject, show);
		}
		if (!show)
		{
			return;
		}
		mRecipe recipe = GetRecipe(currentTab, slotRefs.upgradeId);
		int tableId = GetTableId(IsForSecondTable(currentTab, slotRefs.upgradeId));
		int[] prizes = { recipe.prize1, recipe.prize2, recipe.prize3 };
		int[] counts = { recipe.prize1Count, recipe.prize2Count, recipe.prize3Count };
		for (int color = 0; color < prizes.Length; color++)
		{
			slotRefs.recipeLabels[color].text = cPrizeData.GetCountForPrizeWithColor(tableId, prizes[color], color) + "/" + counts[color];
		}
	}

	static List<GameObject> GetSlots(UpgradeType type)
	{
		switch (type)
		{
			case UpgradeType.Karma: return refs.karma_slot_set;
			case UpgradeType.Special: return refs.special_slot_set;
		}
		return refs.coin_slot_set;
	}

	static mRecipe GetRecipe(UpgradeType type, int upgradeId)
	{
		return cData.GetRecipeForUpgrade(type, upgradeId, cUpgradesData.GetUpgradeLevel(type, upgradeId));
	}

	static bool IsForSecondTable(UpgradeType type, int upgradeId)
	{
		// Karma upgrades 9 and up take their prizes from the jungle table (GetTableId); all others
		// from the table in use.
		return type == UpgradeType.Karma && upgradeId >= 9;
	}

	// A karma power waits for its quest card, as cUpgradesData's readiness does.
	static bool IsCardLocked(int upgradeId)
	{
		return currentTab == UpgradeType.Karma && !cUpgradesData.IsCorrespondingCardUnlocked(upgradeId);
	}

	static int GetTableId(bool isForSecondTable)
	{
		return isForSecondTable ? cMasterPrefs.TABLE_ID_JUNGLE : cMasterPrefs.Instance.TableId;
	}

	static int GetResearchSeconds(int level)
	{
		// Level 0 takes no time and so costs nothing to skip; level 4 takes 7200 seconds.
		return level * RESEARCH_SECONDS_PER_LEVEL;
	}

	static int GetSecondsLeft(UpgradeType type, int upgradeId)
	{
		mUpgradeState upgrade = cUpgradesData.GetUpgrade(type, upgradeId);
		// Seconds elapsed by the device clock; e.g. level 2 started 1000 seconds ago leaves 3600 -
		// 1000 = 2600.
		double secondsPassed = cNotifications.ConvertToUnixTimestamp(DateTime.Now) - upgrade.researchStartTimeUnix;
		return Mathf.Max(0, GetResearchSeconds(upgrade.upgradelevel) - (int)secondsPassed);
	}

	static int GetPrice(int seconds)
	{
		// Rounds up to whole dollars: 0 seconds costs 0, 1 to 600 cost 1, 601 costs 2.
		return Mathf.CeilToInt(seconds / (float)RESEARCH_SECONDS_PER_DOLLAR);
	}

	#endregion
}
