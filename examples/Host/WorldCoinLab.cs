/*
 * Builds the coin lab and quest scenes as object trees whose scripts are wired by hand.
 * BuildSceneCoinLab sets the info dialog's parts itself and lets Engine.Fill supply every other
 * field. It then wires the tabs, the two "need" dialogs and one slot per upgrade id through
 * LabSlots and LabButton, which give each button a name and an index that tell the upgrades apart.
 * BuildSceneQuest fills the quest card and the islands with fixed array lengths that its loops
 * then index, and spreads the quest cards over the islands ten at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class World
{
	// The coin lab: tabs, a slot per upgrade with its buttons, the info and "need" dialogs, the back button.
	static void BuildSceneCoinLab()
	{
		GameObject root = Make("SceneGroup");
		pUICoinLabReferences lab = root.AddComponent<pUICoinLabReferences>();
		// The info dialog and its parts are set before Engine.Fill, which only fills unset fields,
		// so Fill keeps them; the dialog is hidden before the fill as well.
		lab.infoDialog = Make("infoDialog", root.transform);
		lab.infoDlgBg = Make("infoDlgBg", lab.infoDialog.transform);
		lab.infoDlgBg.AddComponent<TweenAlpha>();
		lab.infoText = Make<UILabel>("infoText", lab.infoDialog.transform).gameObject;
		lab.infoText.AddComponent<TweenAlpha>();
		eInfoDlgTapped tapped = lab.infoDlgBg.AddComponent<eInfoDlgTapped>();
		tapped.DialogGroup = lab.infoDialog;
		tapped.dlgBg = lab.infoDlgBg;
		tapped.dlgText = lab.infoText;
		lab.infoDialog.SetActive(false);
		// Array length 1 gives each tweenables array one entry, which LabDialog treats as the
		// whole dialog. Every line below reads fields this fill supplies, so it must come after
		// it.
		Engine.Fill(lab, 1);

		lab.shinePrefab.AddComponent<eRotate>().speed = 0.5f;
		lab.tab_coins.AddComponent<eCoinUpgradesClicked>();
		lab.tab_karma.AddComponent<eKarmaUpgradesClicked>();
		lab.tab_special.AddComponent<eSpecialUpgradesClicked>();
		lab.backBtn.AddComponent<eLabCloseClick>();
		lab.defaultDeactivationList.AddRange(new[] { lab.backBtn, lab.tab_coins, lab.tab_karma, lab.tab_special });
		LabDialog(lab.dlgNeedDollarsTweenables[0], "btnGetDollars", "btnCloseDollars").AddComponent<eShopRedirect>();
		LabDialog(lab.dlgNeedRecipeTweenables[0], "btnGotoQuests", "btnCloseRecipe").AddComponent<eCompleteQuestBtnClicked>();

		// For Chip with id 4 the key is "Chip4": the slot is "slotChip4" and its buttons are
		// "researchChip4", "instantChip4" and "speedUpChip4", so each can be tapped by name.
		LabSlots(lab.coin_slot_set, lab.bg_coins.transform, UpgradeType.Chip, 1, 2, 4, 5, 6, 7, 8, 9, 10);
		LabSlots(lab.karma_slot_set, lab.bg_karma.transform, UpgradeType.Karma, 6, 7, 8, 9, 10);
		LabSlots(lab.special_slot_set, lab.bg_special.transform, UpgradeType.Special, 1, 2, 4);
		root.AddComponent<eCoinLabSceneLoaded>();
	}

	static GameObject LabDialog(GameObject dialog, string action, string close)
	{
		dialog.AddComponent<TweenScale>();
		Make(close, dialog.transform).AddComponent<eDialogClosed>();
		return Make(action, dialog.transform);
	}

	static void LabSlots(List<GameObject> slots, Transform parent, UpgradeType type, params int[] ids)
	{
		foreach (int id in ids)
		{
			string key = type.ToString() + id;
			// Array length 3 for the slot's own references.
			pUICoinLabSlotReferences slot = Make<pUICoinLabSlotReferences>("slot" + key, parent, 3);
			slot.upgradeId = id;
			foreach (UILabel label in slot.GetComponentsInChildren<UILabel>(true))
			{
				// Appending the key keeps two slots' labels from sharing a name, so name lookups
				// and printed label changes stay apart.
				label.name += key;
			}
			LabButton<eResearchBtnClicked>(slot.btnResearch, "research" + key, id);
			LabButton<eInstantUpgradeClicked>(slot.btnInstant, "instant" + key, id);
			LabButton<eSpeedUpBtnClicked>(slot.btnSpeedUp, "speedUp" + key, id);
			slot.inProgress.AddComponent<TweenRotation>();
			slot.inProgress.AddComponent<eUpgradeInProgressAnimation>();
			Make<eInfoClick>("info" + key, slot.transform).sloteId = id;
			slots.Add(slot.gameObject);
		}
	}

	static void LabButton<T>(GameObject button, string name, int id) where T : Component
	{
		button.name = name;
		// The upgrade id rides on pButtonIndex, so the click script can tell which slot's button
		// was tapped.
		button.AddComponent<pButtonIndex>().index = id;
		button.AddComponent<T>();
	}

	// The quest map: seven islands of ten cards each, the crown, the scroller, the environment and the current card.
	static void BuildSceneQuest()
	{
		GameObject root = Make("SceneGroup");
		pUIQuestReferences quest = root.AddComponent<pUIQuestReferences>();
		GameObject dialog = Make("questCardDialog", root.transform);
		// The card dialog is hidden before its builder is added and filled, so it only shows once
		// the game opens it.
		dialog.SetActive(false);
		quest.questCard = dialog.AddComponent<cQuestCardBuilder>();
		quest.questCard.questCardDialog = dialog;
		// Length 12 gives cellsList twelve cells, which matches the loop below; that loop numbers
		// each cell's click from 0 to 11.
		Engine.Fill(quest.questCard, 12).RewardGroup.AddComponent<TweenScale>();
		for (int cell = 0; cell < 12; cell++)
		{
			quest.questCard.questCellRefs.cellsList[cell].AddComponent<eQuestCellClick>().cellId = cell;
		}
		Engine.Fill(quest, 7);
		// Seven islands from the fill; the last one pulses with a ping-pong scale.
		quest.questIslands[6].gameObject.AddComponent<TweenScale>().style = UITweener.Style.PingPong;
		for (int tier = 1; tier <= cQuestData.MAX_QUEST; tier++)
		{
			// Ten cards per island: tiers 1 to 10 go on island 0, tier 11 on island 1 and tier 70
			// on island 6. A tier above 70 would index past the seven islands.
			Make<cQuestCardLocked>("card" + tier, quest.questIslands[(tier - 1) / 10].transform).questTier = tier;
		}
		Make<cQuestScroller>("QuestScroller", root.transform, 7);
		GameObject environment = Make("QuestEnvironment", root.transform);
		// The environment is hidden while it is filled and shown again afterwards, so that, as in
		// Unity, cQuestEnvironment does not wake up until its fields are set.
		environment.SetActive(false);
		Engine.Fill(environment.AddComponent<cQuestEnvironment>());
		environment.SetActive(true);
		Make("backBtn", root.transform).AddComponent<eLabCloseClick>();
		root.AddComponent<eQuestSceneLoaded>();
	}
}
