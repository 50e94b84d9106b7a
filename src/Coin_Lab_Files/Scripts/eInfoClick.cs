/*
 * Click opens the coin lab info dialog for this sloteId.
 */
using UnityEngine;

public class eInfoClick : MonoBehaviour
{
	public int sloteId;

	void OnClick()
	{
		cCoinLab.ShowInfoDialog(sloteId);
	}
}
