using UnityEngine;

// The slot's pay table dialog, over the touch blocker.
public class ePayTableDlgController : MonoBehaviour
{
	public void ShowPayTableDlg()
	{
		NGUITools.SetActive(cSlot.slotRefs.touchBlocker, true);
		NGUITools.SetActive(gameObject, true);
	}

	public void HidePayTableDlg()
	{
		NGUITools.SetActive(cSlot.slotRefs.touchBlocker, false);
		NGUITools.SetActive(gameObject, false);
	}
}
