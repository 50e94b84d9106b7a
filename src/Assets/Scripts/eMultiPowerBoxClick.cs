/*
 * Forwards its GameObject and boxNum, assigned by initializeDialogs, to MultiPowerBoxClicked.
 */
#region Using Directives


using UnityEngine;

#endregion

public class eMultiPowerBoxClick : MonoBehaviour
{
	public int boxNum;

	void OnClick()
	{
		CEventDialogs.MultiPowerBoxClicked(gameObject, boxNum);
	}
}
