/*
 * Builds the slot machine, options, player editor, shop, grand wheel and prize cabinet scenes,
 * each as a SceneGroup holding a filled references component. Each builder hides what starts
 * hidden, adds the click scripts to the buttons, and adds the scene's loaded script where it has
 * one. SlotClose and OptionsBtn attach a close or options script carrying the action it stands
 * for.
 */
using UnityEngine;

public static partial class World
{
	static void BuildSceneSlot()
	{
		GameObject scene = Make("SceneGroup");
		// Length 3 gives three reels, and each reel's eRotateReel is filled with arrays of 3.
		pSlotMachineReferences refs = Make<pSlotMachineReferences>("UISlotReferences", scene.transform, 3);
		foreach (GameObject reel in refs.reels) Engine.Fill(reel.AddComponent<eRotateReel>(), 3);
		refs.winTitle.SetActive(false);
		Engine.Fill(refs.winTitle.AddComponent<SlotMachineWInAnimation>());
		refs.starAnimator.gameObject.SetActive(false);
		refs.touchBlocker.SetActive(false);
		foreach (UILabel label in new[] { refs.lblCoins, refs.lblBucks, refs.lblGoldBars, refs.lblTokens, refs.lblPotion, refs.lblDiamonds })
		{
			// Each pulse grows from 1.3 times the label's size and stays disabled until the game
			// enables it.
			TweenScale pulse = label.gameObject.AddComponent<TweenScale>();
			pulse.from = new Vector3(1.3f, 1.3f, 1f);
			pulse.enabled = false;
		}
		foreach (UIImageButton button in new[] { refs.spinButton, refs.betGoldBarsButton, refs.betBucksButton, refs.payTableBtn })
		{
			// The collider gives the game something to switch off, and World.Click refuses any
			// object whose collider is disabled.
			button.gameObject.AddComponent<BoxCollider>();
		}
		refs.spinButton.gameObject.AddComponent<eSlotSpinClick>();
		refs.betGoldBarsButton.gameObject.AddComponent<eSlotBetClick>();
		// Both bet buttons share eSlotBetClick; isBucks marks the bucks one.
		refs.betBucksButton.gameObject.AddComponent<eSlotBetClick>().isBucks = true;
		refs.payTableBtn.gameObject.AddComponent<eSlotPayTableClick>();
		Make("backBtn", refs.transform).AddComponent<eSlotCloseClick>();
		// Each close button is made a child of its dialog, so it can only be found while that
		// dialog is shown; the enum value tells the script which dialog it closes.
		SlotClose("btnCloseGoldBars", refs.moreGoldBarDlg, eSlotDialogClose.SlotDialog.MoreGoldBars);
		SlotClose("btnCloseBucks", refs.moreBuckBarDlg, eSlotDialogClose.SlotDialog.MoreBucks);
		SlotClose("btnCloseDiamond", refs.diamondDlg, eSlotDialogClose.SlotDialog.Diamond);
		SlotClose("btnClosePayTable", refs.payTableDlgController.gameObject, eSlotDialogClose.SlotDialog.PayTable);
		scene.AddComponent<eSlotSceneLoaded>();
	}

	static void SlotClose(string name, GameObject dialog, eSlotDialogClose.SlotDialog which)
	{
		Make(name, dialog.transform).AddComponent<eSlotDialogClose>().dialog = which;
	}

	static void BuildSceneOptions()
	{
		GameObject scene = Make("SceneGroup");
		pUIOptionReferences refs = Make<pUIOptionReferences>("UIOptionReferences", scene.transform);
		// The options dialog scales up from zero.
		refs.dialogGroup.AddComponent<TweenScale>().from = Vector3.zero;
		// Each button sends the state it switches to: btnSoundOn sends SoundOff and btnSoundOff
		// sends SoundOn, and music and notifications work the same way.
		OptionsBtn(refs.btnSoundOn, eOptionsBtnClick.OptionsButton.SoundOff);
		OptionsBtn(refs.btnSoundOff, eOptionsBtnClick.OptionsButton.SoundOn);
		OptionsBtn(refs.btnMusicOn, eOptionsBtnClick.OptionsButton.MusicOff);
		OptionsBtn(refs.btnMusicOff, eOptionsBtnClick.OptionsButton.MusicOn);
		OptionsBtn(refs.btnNotificationsOn, eOptionsBtnClick.OptionsButton.NotificationsOff);
		OptionsBtn(refs.btnNotifcationsOff, eOptionsBtnClick.OptionsButton.NotificationsOn);
		OptionsBtn(Make("btnVibration", refs.transform), eOptionsBtnClick.OptionsButton.Vibration);
		OptionsBtn(Make("btnStats", refs.transform), eOptionsBtnClick.OptionsButton.Stats);
		OptionsBtn(refs.whatsnewBtnBg.gameObject, eOptionsBtnClick.OptionsButton.WhatsNew);
		// Made inside the what's-new dialog, so it is only found while that dialog is shown.
		OptionsBtn(Make("btnCloseWhatsNew", refs.whatsNewDialogGroup.transform), eOptionsBtnClick.OptionsButton.CloseWhatsNew);
		OptionsBtn(refs.feedbackBtnBg.gameObject, eOptionsBtnClick.OptionsButton.Feedback);
		OptionsBtn(refs.helpBtnBg.gameObject, eOptionsBtnClick.OptionsButton.Help);
		refs.backBtn.AddComponent<eMenuBtnClick>();
		scene.AddComponent<eOptionsSceneLoaded>();
	}

	static void OptionsBtn(GameObject button, eOptionsBtnClick.OptionsButton action)
	{
		button.AddComponent<eOptionsBtnClick>().button = action;
	}

	static void BuildScenePlayerEditor()
	{
		GameObject scene = Make("SceneGroup");
		Make<pUIPlayerEditorReferences>("UIPlayerEditorReferences", scene.transform);
		Make<ePlayerLevelClick>("btnLevelUp", scene.transform);
		Make<eMenuBtnClick>("backBtn", scene.transform);
		scene.AddComponent<ePlayerEditorSceneLoaded>();
	}

	static void BuildSceneShop()
	{
		GameObject scene = Make("SceneGroup");
		pUIShopReferences refs = Make<pUIShopReferences>("UIShopReferences", scene.transform);
		// Both bundles start hidden.
		refs.iBundle.SetActive(false);
		refs.eBundle.SetActive(false);
		refs.backBtn.AddComponent<eMenuBtnClick>();
		refs.cellFreeShop.AddComponent<eFreeShopVideoClick>();
		scene.AddComponent<eFreeShopSceneLoaded>();
	}

	static void BuildSceneWheel()
	{
		// The loaded script goes on the references object here, not on the SceneGroup.
		pUIGrandWheelReferences wheel = Make<pUIGrandWheelReferences>("UIGrandWheelReferences", Make("SceneGroup").transform);
		wheel.btnClose.AddComponent<eMenuBtnClick>();
		wheel.gameObject.AddComponent<eWheelSceneLoaded>();
	}

	static void BuildScenePrizes()
	{
		pUIPrizeCabinetReferences refs = Make<pUIPrizeCabinetReferences>("UIPrizeCabinetReferences", Make("SceneGroup").transform);
		refs.closeBtn.AddComponent<eMenuBtnClick>();
		foreach (GameObject slot in refs.slots)
		{
			// Each cabinet slot gets its own rotation script.
			slot.AddComponent<eCabinetRotate>();
		}
	}
}
