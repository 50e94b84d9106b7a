/*
 * Click tells cCoinLab that its dialog was closed.
 */
using UnityEngine;

public class eDialogClosed : MonoBehaviour
{
	void OnClick()
	{
		cCoinLab.DialogClosed();
	}
}
