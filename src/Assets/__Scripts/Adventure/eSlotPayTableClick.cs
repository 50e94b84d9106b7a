using UnityEngine;

public class eSlotPayTableClick : MonoBehaviour
{
	void OnClick()
	{
		cSlot.ShowPayTableDlg();
	}
}
