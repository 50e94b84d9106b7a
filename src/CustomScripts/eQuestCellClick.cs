using UnityEngine;

public class eQuestCellClick : MonoBehaviour
{
	public int cellId;

	void OnClick()
	{
		int tierId = Mathf.Min(cMasterPrefs.Instance.CurrentQuestCard, cQuestData.MAX_QUEST);
		if (cQuestData.IsQuestCellReadyToUnlock(tierId, cellId))
		{
			cQuestData.UnlockQuestCell(tierId, cellId);
		}
	}
}
