/*
 * Quest screen state: OnOpen, run when the screen's root wakes, keeps its references and shows the
 * save's current card, and OnClose drops them. Cell clicks read questId. A set isQuestCompleted
 * makes the next label refresh play the reward animation and fireworks once.
 */
using UnityEngine;

public static class cQuest
{
	public static pUIQuestReferences refs;
	public static bool isQuestCompleted;
	// the card on screen: the one the player reached when the screen opened
	public static int questId;

	public static void OnOpen(GameObject activeKit)
	{
		refs = activeKit.GetComponent<pUIQuestReferences>();
		// The first-load conversion leaves the card at MAX_QUEST + 1 once every card is done, and
		// Min keeps the screen on the last card.
		questId = Mathf.Min(cMasterPrefs.Instance.CurrentQuestCard, cQuestData.MAX_QUEST);
		refs.questCard.SetQuestCard(questId);
		NGUITools.SetActive(refs.questCard.questCardDialog, true);
		RefresCellUnLockedLabel(questId);
		cAudio.UpdateMusicOnQuestScene(true);
		cHud.CompleteTutorialStep(TutorialSteps.tStepUpcomingPrizeChange);
		cLoadingView.Hide();
	}

	public static void OnClose()
	{
		cAudio.UpdateMusicOnQuestScene(false);
		cFireworks.StopFireworks();
		refs = null;
	}

	public static void RefresCellUnLockedLabel(int tierId)
	{
		int questCells = gEconomy.questCardsList[tierId].questCells;
		refs.cellsUnlockedLabel.text = Mathf.Min(cQuestData.GetUnlockedQuestCellsCount(tierId), questCells) + "/" + questCells;
		if (isQuestCompleted)
		{
			isQuestCompleted = false;
			refs.questCard.AnimateReward();
			cFireworks.isQuestFireWork = true;
			cFireworks.StartFireworks();
		}
	}

	public static void SetQuestCardLocked(int completedTierId)
	{
		foreach (cQuestCardLocked card in refs.GetComponentsInChildren<cQuestCardLocked>(true))
		{
			// Only the next tier's lock goes: completing tier 3 hides tier 4's lock image and
			// plays the unlock sound.
			if (card.questTier == completedTierId + 1)
			{
				NGUITools.SetActive(card.LockedImage, false);
				cAudio.PlaySound(cAudio.Sound.questUnlock);
			}
		}
	}
}
