/*
 * A button that hands its click to cCrashController's submit handler.
 */
using UnityEngine;

public class eCrashSubmitClick : MonoBehaviour
{
	void OnClick()
	{
		cCrashController.HandleSubmitClick();
	}
}
