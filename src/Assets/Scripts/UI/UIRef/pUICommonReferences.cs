using UnityEngine;

/// <summary>
/// this reference is for dialogs which will appear over HUD and Menu
/// </summary>
public class pUICommonReferences : MonoBehaviour 
{
	/// <summary>
	/// Both are scene references that stay null until assigned in the inspector.
	/// </summary>
	public GameObject uiMainHud;
	public GameObject uiMainHudBlastOuts;
}
