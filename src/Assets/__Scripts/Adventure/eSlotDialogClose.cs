using UnityEngine;

public class eSlotDialogClose : MonoBehaviour
{
	public SlotDialog dialog;

	public enum SlotDialog
	{
		MoreGoldBars,
		MoreBucks,
		Diamond,
		PayTable
	}

	void OnClick()
	{
		switch (dialog)
		{
			case SlotDialog.MoreGoldBars: cSlot.HideMoreGoldBarDialog(); break;
			case SlotDialog.MoreBucks: cSlot.HideMorePartyBucksDialog(); break;
			case SlotDialog.Diamond: cSlot.HideDiamonddialog(); break;
			case SlotDialog.PayTable: cSlot.HidePayTableDlg(); break;
		}
	}
}
