/*
 * Reads the slot index from pButtonIndex and starts research in that slot.
 */
using UnityEngine;

public class eResearchBtnClicked : MonoBehaviour
{
	void OnClick()
	{
		int clickedSlotId = gameObject.GetComponent<pButtonIndex>().index;
		cCoinLab.StartResearch(clickedSlotId);
	}
}
