/*
 * Passes the inspector-set increment to cPlayerEditor.IncPlayerLevel, then redraws the editor.
 */
using UnityEngine;

public class ePlayerLevelClick : MonoBehaviour
{
	public int increment = 1;

	void OnClick()
	{
		cPlayerEditor.IncPlayerLevel(increment);
		cPlayerEditor.Refresh();
	}
}
