/*
 * InitMultiPowerDialog starts the egg dialog; InitGrantAWishDialog does nothing.
 */
#region Using Directives

using UnityEngine;

#endregion

public class eEventDialog : MonoBehaviour
{
	public void InitMultiPowerDialog()
	{
        CEventDialogs.initializeHalloweenDialogs();
	}

	public void InitGrantAWishDialog()
	{
	}
}
