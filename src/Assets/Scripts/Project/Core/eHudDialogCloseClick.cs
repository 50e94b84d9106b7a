/*
 * A tap on this object closes the HUD dialog through cHudDialogs.
 */
using UnityEngine;

public class eHudDialogCloseClick : MonoBehaviour
{
	void OnClick()
	{
		cHudDialogs.CloseDialog();
	}
}
