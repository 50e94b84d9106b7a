using UnityEngine;

public static class cWheel
{
	// The clouds start drifting across; each restarts when it is over (pUIGrandWheelReferences.onFinish).
	public static void OnOpen(GameObject activeKit)
	{
		pUIGrandWheelReferences refs = activeKit.GetComponent<pUIGrandWheelReferences>();
		foreach (UISprite cloud in refs.cloudSprites)
		{
			refs.runCloud(cloud.gameObject, true);
		}
	}

	public static void OnClose()
	{
		// Nothing of the wheel outlives its scene, which the next screen's load destroys.
	}
}
