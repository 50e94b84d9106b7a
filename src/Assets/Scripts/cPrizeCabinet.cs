using UnityEngine;

public static class cPrizeCabinet
{
	// The cabinet's 3D light, turned on when it opened, goes off with it.
	public static void OnClose()
	{
		NGUITools.SetActive(cUI.permanentRefs.ui3DLight, false);
	}
}
