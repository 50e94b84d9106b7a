using UnityEngine;

// The HUD's event reward button, shown once the reward is won: it opens the reward bank dialog, once.
public class eEventRewardBtnClick : MonoBehaviour
{
	public cEventRewardBankDlg rewardDialog;

	void OnClick()
	{
		cMasterPrefs.Instance.ShouldShowEventRewardBtn = false;
		cHud.UpdateBottomRightBtns();
		cHudDialogs.ShowEventRewardBankDialog(rewardDialog);
	}
}
