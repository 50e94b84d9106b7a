using UnityEngine;

// The permanent UI's objects that outlive every scene: crash dialog, 3D light for the 3D screens, loading view, notification.
public class AppstateHelper : MonoBehaviour
{
	public static bool gameCrshed = false;

	public UILabel crashLabel;
	public GameObject crashDialogue;
	public GameObject ui3DLight;
	public GameObject loadingView;
	public UILabel notificationLabel;

	// a loaded scene ends the loading view
	void OnLevelWasLoaded(int level)
	{
		NGUITools.SetActive(loadingView, false);
	}
}
