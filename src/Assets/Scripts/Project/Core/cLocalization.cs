using UnityEngine;

/// <summary>
/// Sets a label's text to the localized string for a key.
/// </summary>
public static class cLocalization
{
	public static void SetLabelKey(UILabel label, string key)
	{
		label.text = Localization.Get(key);
	}
}
