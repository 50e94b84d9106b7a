/*
 * Sets the coin lab as the return target, then opens the quest UI.
 */
using UnityEngine;

public class eCompleteQuestBtnClicked : MonoBehaviour
{
	void OnClick()
	{
		cUI.redirectOnCloseUI = cUI.UI.coinLab;
		cUI.SetUI(cUI.UI.quest);
	}
}
