/*
 * A button that hands its click to cCrashController's cancel handler.
 */
using UnityEngine;

public class eCrashCancelClick : MonoBehaviour
{
	void OnClick()
	{
		cCrashController.HandleCancelClick();
	}
}
