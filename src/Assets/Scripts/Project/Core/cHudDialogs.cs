/*
 * Keeps the open dialogs in a list used as a stack. Show moves a dialog to the top and raises the
 * blocker. Hide removes a dialog and lowers the blocker only when none are left. CloseDialog pops
 * the top and OnClose empties the whole list, and dialogBusy tracks whether any dialog is open.
 * Each public Show method fills its dialog's labels from the arguments or saved state before
 * showing it. The reference object is found by name on first use and then cached.
 */
using System.Collections.Generic;
using UnityEngine;

// The dialogs over the HUD, behind the dialog blocker; the last one shown is closed first.
public static class cHudDialogs
{
	public static bool dialogBusy = false;

	static pUIHudDialogReferences mRefs;
	/// <summary>
	/// Dialogs in the order shown, with the last element on top; each dialog appears at most once.
	/// </summary>
	static List<GameObject> openDialogs = new List<GameObject>();

	static pUIHudDialogReferences refs
	{
		get
		{
			if (mRefs == null)
			{
				// Found by the object's name on first access, then reused; if that object is
				// missing, the access throws.
				mRefs = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>();
			}
			return mRefs;
		}
	}

	static void Show(GameObject dialog)
	{
		// Removing first means that showing an open dialog again moves it to the top instead of
		// adding it twice, so a single Hide clears it.
		openDialogs.Remove(dialog);
		openDialogs.Add(dialog);
		NGUITools.SetActive(refs.dialogBlocker, true);
		NGUITools.SetActive(dialog, true);
		dialogBusy = true;
	}

	static void Hide(GameObject dialog)
	{
		NGUITools.SetActive(dialog, false);
		openDialogs.Remove(dialog);
		// With two dialogs open, hiding the first leaves the blocker up for the second.
		if (openDialogs.Count == 0)
		{
			NGUITools.SetActive(refs.dialogBlocker, false);
			dialogBusy = false;
		}
	}

	public static void CloseDialog()
	{
		if (openDialogs.Count > 0)
		{
			Hide(openDialogs[openDialogs.Count - 1]);
		}
	}

	public static void OnClose()
	{
		// Each pass removes one entry, so the loop ends after Count passes.
		while (openDialogs.Count > 0)
		{
			CloseDialog();
		}
	}

	public static void ShowWelcomeBackDialog(mWelcomeBackDialogInfo info)
	{
		refs.earnedCoins.text = info.earnedCoins.ToString();
		refs.level.text = info.level.ToString();
		refs.currentCoins.text = info.currentCoins.ToString();
		refs.xpToNextLevel.text = info.xpToNextLevel.ToString();
		refs.regenLimit.text = info.regenLimit.ToString();
		refs.bucksWelcomeBack.text = cMasterPrefs.Instance.Dollars.ToString();
		refs.goldbarsWelcomeBack.text = cMasterPrefs.Instance.GoldBars.ToString();

		// a spin token for each day played in a row
		bool tokens = info.spinTokensToAward > 0;
		NGUITools.SetActive(refs.spin_reward, tokens);
		NGUITools.SetActive(refs.spin_no_reward, !tokens);
		if (tokens)
		{
			refs.spinCountLbl.text = info.spinTokensToAward.ToString();
			// Tokens are granted when the dialog is shown, so each call grants them again.
			cData.AddSpinTokens(info.spinTokensToAward);
		}
		Show(refs.welcomeDialogGroup);
	}

	public static void ShowLevelUpDialog(string level)
	{
		refs.lblLevel.text = level;
		refs.offlineRegen.text = cData.GetOfflineRegenRate().ToString();
		refs.regenMax.text = cData.GetRegenMax().ToString();
		Show(refs.dlgLevelUpGroup);
	}

	// The karma potion's dialog: the potions left and the powers one launches, or the way to the shop with none.
	public static void ShowInstantKarmaDialog()
	{
		int potions = cMasterPrefs.Instance.InstantKarmaCount;
		refs.instantKarmaCount.text = potions.ToString();
		NGUITools.SetActive(refs.instantKarmaDlgCount, potions > 0);
		// The count shows only when there are potions, and the buy button only at zero.
		NGUITools.SetActive(refs.instantKarmaBuyBtn, potions == 0);
		// the tornado waits for its quest card
		bool tornado = cUpgradesData.IsCorrespondingCardUnlocked(cMasterTable.CONST_PROPERTY_TORNADO);
		NGUITools.SetActive(refs.tornadoUnLockBtn, tornado);
		NGUITools.SetActive(refs.tornadoLockBtn, !tornado);
		cAudio.PlaySound(cAudio.Sound.InstantKarmaOpen);
		Show(refs.instantKarmaDialogGroup);
	}

	public static void ShowInstantKarmaPowerLockedDialog()
	{
		Show(refs.instantKarmaPowerLockedDialogGroup);
	}

	public static void ShowZombieDialog()
	{
		Show(refs.dlgZombieGroup);
	}

	public static void ShowFBErrorDialog(string error, string title)
	{
		refs.fbError.text = error;
		refs.fbErrorTitle.text = title;
		NGUITools.SetActive(refs.fbDlgLoadingAnim, false);
		NGUITools.SetActive(refs.fbDlgOKBtn, true);
		Show(refs.fbLoadinglgGroup);
	}

	public static void ShowVideoNotAvailableDlg()
	{
		// Reuses the error dialog: its loading animation is off and its OK button is on.
		ShowFBErrorDialog(Localization.Get("KEY_VIDEO_NOT_AVAILABLE"), Localization.Get("KEY_SORRY"));
	}

	public static void ShowRewardNotAvailableDlg()
	{
		ShowFBErrorDialog(Localization.Get("KEY_REWARD_NOT_AVAILABLE"), Localization.Get("KEY_SORRY"));
	}

	#region Sale offers

	public static void ShowBumberSaleOfferDialog()
	{
		Show(refs.bumperSaleOffer);
	}

	public static void ShowSpecialSaleOfferDialog()
	{
		Show(refs.specialSaleOffer);
	}

	public static void ShowEventSaleOfferDialog()
	{
		Show(refs.EventSaleOffer);
	}

	#endregion

	#region Event rewards

	// The reward of the event on today's date, when its prize is banked.
	public static void ShowEventRewardsCollectDialog()
	{
		// Any event type not listed here shows no dialog.
		switch (cEventsManager.GetActiveEvent())
		{
			case cEventsManager.EventType.eMultiplePowerUpsEvent:
				Show(refs.scienceEventRewardDialog);
				CEventDialogs.initializeDialogs();
				break;
			case cEventsManager.EventType.eGrantAWishEvent:
				Show(refs.GrantAWishEventRewardDlg);
				break;
			case cEventsManager.EventType.eBreakEggsEvent:
				Show(refs.BreakEggsEventRewardsDlg);
				refs.BreakEggsEventRewardsDlg.GetComponent<eEventDialog>().InitMultiPowerDialog();
				break;
		}
	}

	public static void HideEventRewardsCollectDialog()
	{
		// Hides all three whichever was open. Hiding one that isn't listed just deactivates it
		// and, with no other dialog open, lowers the blocker.
		Hide(refs.scienceEventRewardDialog);
		Hide(refs.GrantAWishEventRewardDlg);
		Hide(refs.BreakEggsEventRewardsDlg);
		cHud.HideEventParticlesInScene();
		cAudio.UpdateMusic();
	}

	// the reward bank of the HUD's event reward button: its OK closes it (CloseDialog)
	public static void ShowEventRewardBankDialog(cEventRewardBankDlg dialog)
	{
		// The dialog is shown before InitializeDlg runs on it.
		Show(dialog.gameObject);
		dialog.InitializeDlg();
	}

	public static void ShowMultiPowerupEventRewardsCollectDialog()
	{
		Show(refs.MultipowerEventRewardDlg);
	}

	public static void HideMultiPowerupEventRewardsCollectDialog()
	{
		Hide(refs.MultipowerEventRewardDlg);
	}

	public static void ShowSelectPowerupsRewardsCollectDialog()
	{
		Show(refs.SelectPowerupsEventRewardDlg);
	}

	public static void HideSelectPowerupsEventRewardsCollectDialog()
	{
		Hide(refs.SelectPowerupsEventRewardDlg);
	}

	#endregion
}
