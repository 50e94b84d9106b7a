using UnityEngine;

public class eSlotCloseClick : MonoBehaviour
{
	void OnClick()
	{
		cSlot.OnClose();
		cUI.SetUI(cUI.UI.mainMenu);
	}
}
