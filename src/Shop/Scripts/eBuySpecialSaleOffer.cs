/*
 * Click opens the event sale offer dialog.
 */
using UnityEngine;
#region Using Directives


#endregion

public class eBuySpecialSaleOffer : MonoBehaviour
{
	void OnClick()
	{
		cHudDialogs.ShowEventSaleOfferDialog();
	}
}
