/*
 * Runs a one-time reward choice dialog. InitializeDlg shows only the choice panel and clears the
 * selection. A coins or gold-bars click records the choice and calls GiveReward, which swaps to
 * the result panel and grants one of two random amounts. OkClicked hides the dialog and closes it
 * through cHudDialogs.
 */
using UnityEngine;

public class cEventRewardBankDlg : MonoBehaviour
{
	public GameObject okBtn,rewardSelectUI,rewardTitle,coinReward25,coinReward50,
	goldBarReward10,goldBarReward20;
	
	SelectedRewardType rewardType;
	
	private enum SelectedRewardType
	{
		None,
		Coins,
		GoldBars
	}
	
	public void InitializeDlg()
	{
		rewardType = SelectedRewardType.None;
		gameObject.SetActive(true);
		rewardSelectUI.SetActive(true);
		rewardTitle.SetActive(false);
		coinReward25.SetActive(false);
		coinReward50.SetActive(false);
		goldBarReward10.SetActive(false);
		goldBarReward20.SetActive(false);
		okBtn.SetActive(false);
	}
	
	void CoinsClicked()
	{
		rewardType = SelectedRewardType.Coins;
		GiveReward();
	}
	
	void GoldBarsClicked()
	{
		rewardType = SelectedRewardType.GoldBars;
		GiveReward();
	}
	
	void GiveReward()
	{
		rewardSelectUI.SetActive(false);
		rewardTitle.SetActive(true);
		okBtn.SetActive(true);
		
		// The integer overload of Random.Range excludes the upper bound, so rewardIndex is 1 or 2
		// with even odds, and the >= 2 branch means exactly 2.
		int rewardIndex = Random.Range(1,3);
		
		if(rewardType == SelectedRewardType.Coins)
		{
			if(rewardIndex == 1)
			{
				coinReward25.SetActive(true);
				cData.AddCoins(25);
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
			else if(rewardIndex >= 2)
			{
				coinReward50.SetActive(true);
				cData.AddCoins(50);
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
		}
		else
		{
			// Any rewardType other than Coins lands here, including None, so it grants gold bars.
			if(rewardIndex == 1)
			{
				goldBarReward10.SetActive(true);
				cData.AddGoldbars(10);
			}
			else if(rewardIndex >= 2)
			{
				goldBarReward20.SetActive(true);
				cData.AddGoldbars(20);
			}
		}
	}
	
	void OkClicked()
	{
		gameObject.SetActive(false);
		cHudDialogs.CloseDialog();
	}
}
