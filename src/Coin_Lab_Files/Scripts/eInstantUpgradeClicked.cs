/*
 * Reads the slot index from pButtonIndex and requests an instant upgrade for it.
 */
using UnityEngine;

public class eInstantUpgradeClicked : MonoBehaviour
{
	void OnClick()
	{
		int clickedSlotId = gameObject.GetComponent<pButtonIndex>().index;
		cCoinLab.DoInstantUpgrade(clickedSlotId);
	}
}
