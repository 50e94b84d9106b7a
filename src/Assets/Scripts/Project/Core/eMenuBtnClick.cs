using UnityEngine;

public class eMenuBtnClick : MonoBehaviour
{
	public cUI.UI ui = cUI.UI.mainMenu;

	void OnClick()
	{
		cUI.SetUI(ui);
	}
}
