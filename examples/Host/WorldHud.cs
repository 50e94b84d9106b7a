/*
 * Builds the permanent HUD and the dialogs over it, under the UI camera. BuildHud needs the
 * permanentUI object made earlier and hangs the main HUD under the common references. It gives
 * each menu button an eMenuBtnClick naming its screen, and gets the event reward bank dialog from
 * BuildHudDialogs for the free cupid button. BuildHudDialogs renames and hides the dialogs, gives
 * each a close button and moves loose buttons and labels under the dialog they belong to. It also
 * wires the event dialogs' buttons by index or enum value, using InstantKarmaBtn and ButtonMessage
 * as helpers.
 */
using UnityEngine;

public static partial class World
{
	// The main HUD with its "+N" blast-outs and menu buttons, and the dialogs over it; all kept across scenes.
	static void BuildHud(Transform ui)
	{
		// permanentUI must already exist, since GameObject.Find returns null otherwise;
		// BuildPermanent makes it before calling here.
		GameObject.Find("permanentUI").GetComponent<AppstateHelper>().notificationLabel.gameObject.SetActive(false);
		pUICommonReferences common = Make<pUICommonReferences>("UICommonReferences", ui);
		for (int i = 0; i < 10; i++)
		{
			// Ten hidden "+N" labels, blastOut0 to blastOut9.
			Make<UILabel>("blastOut" + i, common.uiMainHudBlastOuts.transform).gameObject.SetActive(false);
		}

		pUIMainHudReferences hud = Make<pUIMainHudReferences>("UIMainHudReferences", common.uiMainHud.transform);
		hud.karmaBlink.gameObject.AddComponent<UISprite>();
		hud.tapHere.AddComponent<Renderer>();
		hud.tapHere.AddComponent<TapHereAnim>();
		hud.karmaBtn.AddComponent<eKarmaBtnClick>();
		hud.karmaPotionBtn.AddComponent<eKarmaPotionClick>();
		hud.specialOfferBtn.AddComponent<eBuySpecialSaleOffer>();
		// The bank dialog that BuildHudDialogs returns is what this button opens.
		hud.freeCupidBtn.AddComponent<eEventRewardBtnClick>().rewardDialog = BuildHudDialogs(ui);
		// These are renamed so that "click btnSpawner" or "click btnPlayerEditor" reaches them by
		// name, like the buttons made below.
		hud.devBtnSpawner.name = "btnSpawner";
		hud.devBtnEditor.name = "btnPlayerEditor";
		MenuButton(hud.devBtnSpawner, cUI.UI.spawner);
		MenuButton(hud.devBtnEditor, cUI.UI.playerEditor);
		MenuButton(Make("btnCoinLab", hud.transform), cUI.UI.coinLab);
		MenuButton(Make("btnSlot", hud.transform), cUI.UI.slotMachine);
		MenuButton(Make("btnOptions", hud.transform), cUI.UI.options);
		MenuButton(Make("btnQuest", hud.transform), cUI.UI.quest);
		MenuButton(Make("btnShop", hud.transform), cUI.UI.shop);
		MenuButton(Make("btnWheel", hud.transform), cUI.UI.grandWheel);
		MenuButton(Make("btnPrizes", hud.transform), cUI.UI.prizeCabinet);
		Make("btnMainMenu", ui).AddComponent<eLabCloseClick>();
	}

	static void MenuButton(GameObject button, cUI.UI screen)
	{
		button.AddComponent<eMenuBtnClick>().ui = screen;
	}

	// One dialog open at a time, each closed by its "btnClose"; returns the event reward bank dialog.
	static cEventRewardBankDlg BuildHudDialogs(Transform ui)
	{
		pUIHudDialogReferences dlg = Make<pUIHudDialogReferences>("UIHudDialogReferences", ui);
		// Names containing "Dlg" make the host print these as dialogs when they are shown, since
		// it looks for "dlg" in the lowercased name.
		dlg.bumperSaleOffer.name = "bumperSaleOfferDlg";
		dlg.specialSaleOffer.name = "specialSaleOfferDlg";
		dlg.EventSaleOffer.name = "eventSaleOfferDlg";
		dlg.fbLoadinglgGroup.name = "fbMessageDlg";
		// The OK button is moved inside the message dialog so it appears and hides with it.
		dlg.fbDlgOKBtn.transform.SetParent(dlg.fbLoadinglgGroup.transform, false);
		dlg.fbDlgOKBtn.AddComponent<eHudDialogCloseClick>();
		foreach (GameObject dialog in new[] { dlg.dialogBlocker, dlg.fbLoadinglgGroup, dlg.bumperSaleOffer, dlg.specialSaleOffer, dlg.EventSaleOffer,
			dlg.welcomeDialogGroup, dlg.dlgLevelUpGroup, dlg.dlgZombieGroup, dlg.instantKarmaDialogGroup,
			dlg.instantKarmaPowerLockedDialogGroup })
		{
			dialog.SetActive(false);
			// Every dialog gets its own child named "btnClose". GameObject.Find returns only
			// active objects, so a tap on btnClose reaches the one in whichever dialog is open.
			Make("btnClose", dialog.transform).AddComponent<eHudDialogCloseClick>();
		}

		// the karma potion's dialog: its count, a button for each power a potion launches, the way to the shop
		Transform instant = dlg.instantKarmaDialogGroup.transform;
		// The count labels and the buy button are reparented into the dialog so they show and hide
		// with it.
		dlg.instantKarmaCount.transform.SetParent(instant, false);
		dlg.instantKarmaDlgCount.transform.SetParent(instant, false);
		dlg.instantKarmaBuyBtn.transform.SetParent(instant, false);
		dlg.instantKarmaBuyBtn.AddComponent<eInstantKarmaBuyClick>();
		InstantKarmaBtn(dlg.instantKarmaShieldBtn, instant, gConstants.KarmaType.CoinShield);
		InstantKarmaBtn(dlg.instantKarmaCannonBtn, instant, gConstants.KarmaType.CoinCannon);
		InstantKarmaBtn(dlg.instantKarmaDozerBtn, instant, gConstants.KarmaType.MegaDozer);
		InstantKarmaBtn(dlg.instantCoinQuakeBtn, instant, gConstants.KarmaType.CoinQuake);
		// the tornado's button stands in its unlocked group; its lock, shown instead, tells it is locked
		dlg.tornadoUnLockBtn.transform.SetParent(instant, false);
		// The power comes from a cMasterTable constant cast to KarmaType. The button sits under
		// the unlock group, so it can only be found, and tapped, while that group is shown.
		InstantKarmaBtn(dlg.instantTornadoBtn, dlg.tornadoUnLockBtn.transform, (gConstants.KarmaType)cMasterTable.CONST_PROPERTY_TORNADO);
		dlg.tornadoLockBtn.transform.SetParent(instant, false);
		dlg.tornadoLockBtn.AddComponent<eInstantKarmaLockClick>();

		Transform wish = dlg.GrantAWishEventRewardDlg.transform;
		Make<eGrantAWishBtnClicks>("btnRefillKarma", wish).wishType = GrantAWishRewardTypes.refillKarma;
		Make<eGrantAWishBtnClicks>("btnFillPrizeBar", wish).wishType = GrantAWishRewardTypes.fillPrizeBar;
		Make<eGrantAWishBtnClicks>("btnRefillCoins", wish).wishType = GrantAWishRewardTypes.refillCoins;

		// an egg for each kind of prize
		dlg.BreakEggsEventRewardsDlg.AddComponent<eEventDialog>();
		// Length 6 gives six eggs and six prizes. The loop indexes prizes by the eggs' count, so
		// both arrays must be that long; eggIndex runs from 0 to 5.
		pEasterRefs eggs = Make<pEasterRefs>("HalloweenRefs", dlg.BreakEggsEventRewardsDlg.transform, 6);
		for (int i = 0; i < eggs.eggs.Length; i++)
		{
			eggs.eggs[i].AddComponent<eEggClick>().eggIndex = i;
			eggs.prizes[i].AddComponent<TweenPosition>();
		}
		eggs.OkBtn.AddComponent<eCloseEventDialogues>();

		// the multi power event: boxes to pick from, then its powers to pick
		pMultiPowerRefs powers = Make<pMultiPowerRefs>("EventRefs", dlg.scienceEventRewardDialog.transform);
		GameObject prefabs = Make("prefabs", powers.transform);
		// The inactive parent keeps the box out of sight as a template.
		prefabs.SetActive(false);
		powers.Box.transform.SetParent(prefabs.transform, false);
		powers.Box.AddComponent<eMultiPowerBoxClick>();
		Make("boxLid", powers.Box.transform).AddComponent<Animation>();
		for (int i = 0; i < powers.multiPowerBtns.Length; i++)
		{
			GameObject button = powers.multiPowerBtns[i];
			// With the default array length of 5, the buttons are btnPower6 to btnPower10, and
			// each PowerUpId matches its name's number. multiPowerSelected needs at least as many
			// entries as there are buttons.
			button.name = "btnPower" + (i + 6);
			button.transform.SetParent(powers.screen2.transform, false);
			button.AddComponent<BoxCollider>();
			button.AddComponent<ePowerUpBtnClick>().PowerUpId = i + 6;
			Make("icon", button.transform);
			Make("label", button.transform);
			// Each selection mark sits hidden under its own button.
			powers.multiPowerSelected[i].transform.SetParent(button.transform, false);
			powers.multiPowerSelected[i].SetActive(false);
		}

		Make<eMultipowerupsEvent>("multiPowerBox", dlg.MultipowerEventRewardDlg.transform);
		// The component is filled before its count label is moved, because that label is one of
		// the fields Fill supplies.
		cMultiPowerUpsEvent select = Engine.Fill(dlg.gameObject.AddComponent<cMultiPowerUpsEvent>());
		select.powerUpCountLbl.transform.SetParent(dlg.SelectPowerupsEventRewardDlg.transform, false);
		foreach (ePowerUps power in System.Enum.GetValues(typeof(ePowerUps)))
		{
			// One button per ePowerUps value, each named by the value's name.
			Make<eSelectPowerup>(power.ToString(), dlg.SelectPowerupsEventRewardDlg.transform).powerUpID = power;
		}

		cEventRewardBankDlg bank = Make<cEventRewardBankDlg>("eventRewardBankDlg", ui);
		// Hidden until the game opens it.
		bank.gameObject.SetActive(false);
		// UIButtonMessage sends the named function to the bank object when the button is clicked.
		ButtonMessage(Make("btnRewardCoins", bank.rewardSelectUI.transform), bank, "CoinsClicked");
		ButtonMessage(Make("btnRewardGoldBars", bank.rewardSelectUI.transform), bank, "GoldBarsClicked");
		ButtonMessage(bank.okBtn, bank, "OkClicked");
		return bank;
	}

	static void InstantKarmaBtn(GameObject button, Transform dialog, gConstants.KarmaType power)
	{
		button.transform.SetParent(dialog, false);
		button.AddComponent<eInstantKarmaClick>().power = power;
	}

	static void ButtonMessage(GameObject button, Component target, string functionName)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target.gameObject;
		message.functionName = functionName;
	}
}
