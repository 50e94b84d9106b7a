/*
 * Unlocks the tapped cell on the card cQuest shows, once cQuestData reports that cell ready.
 */
using UnityEngine;

public class eQuestCellClick : MonoBehaviour
{
	public int cellId;

	void OnClick()
	{
		if (cQuestData.IsQuestCellReadyToUnlock(cQuest.questId, cellId))
		{
			cQuestData.UnlockQuestCell(cQuest.questId, cellId);
		}
	}
}
