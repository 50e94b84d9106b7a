/*
 * Debug toggle: its collider is disabled outside development builds, and a click flips
 * gSimulation.isDevelopmentBuild and passes the new value to the HUD.
 */
#region Using Directives

using UnityEngine;

#endregion

public class eVideoAppClick : MonoBehaviour
{
	private void Start()
	{
		if (!gSimulation.isDevelopmentBuild)
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	private void OnClick()
	{
		gSimulation.isDevelopmentBuild = !gSimulation.isDevelopmentBuild;
		cHud.CheckDevelopmentBuild(gSimulation.isDevelopmentBuild);
	}
}
