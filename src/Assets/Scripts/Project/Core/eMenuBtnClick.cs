/*
 * Completes the main-menu tutorial step, then opens ui (main menu by default).
 */
using UnityEngine;

public class eMenuBtnClick : MonoBehaviour
{
	public cUI.UI ui = cUI.UI.mainMenu;

	void OnClick()
	{
		cHud.CompleteTutorialStep(TutorialSteps.tStepMainMenu);
		cUI.SetUI(ui);
	}
}
