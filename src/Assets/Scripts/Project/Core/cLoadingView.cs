using UnityEngine;

/// <summary>
/// Turns the permanent loading view on or off through cUI.permanentRefs.
/// </summary>
public static class cLoadingView
{
	public static void Show()
	{
		NGUITools.SetActive(cUI.permanentRefs.loadingView, true);
	}

	public static void Hide()
	{
		NGUITools.SetActive(cUI.permanentRefs.loadingView, false);
	}
}
