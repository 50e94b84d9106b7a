/*
 * Reads the slot index from pButtonIndex and requests a speed-up for it.
 */
using UnityEngine;

public class eSpeedUpBtnClicked : MonoBehaviour
{
	void OnClick()
	{
		int clickedSlotId = gameObject.GetComponent<pButtonIndex>().index;
		cCoinLab.DoSpeedUpUpgrade(clickedSlotId);
	}
}
