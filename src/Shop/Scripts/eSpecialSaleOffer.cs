/*
 * Shows the special sale button from Awake only when PlayerPrefs hadBuyIBundle is 1. In that case,
 * if hadBuyEBundle is also 1, it needs the shared eBumperSaleOffer draw to return "EBundle";
 * otherwise it shows on a 30% roll. Clicks open the dialog unless a power-up is active.
 */
#region Using Directives

using UnityEngine;
using System;

#endregion

public class eSpecialSaleOffer : MonoBehaviour
{
	private bool showEBundle = false;
	
	public void Awake ()
	{
		hadBuyIBundle();			
		if(showEBundle){gameObject.SetActive(true);}
		else{gameObject.SetActive(false);}
	}
	
	void OnClick ()
	{
		if (cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}

		cHudDialogs.ShowSpecialSaleOfferDialog();
	}
	
	private void hadBuyIBundle()
	{
		if(PlayerPrefs.GetInt("hadBuyIBundle") == 1)
		{
			if(PlayerPrefs.GetInt("hadBuyEBundle") == 1)
			{
				if (eBumperSaleOffer.hadBuyEBundle() == "EBundle")
				{
					showEBundle = true;
				}
			}
			else
			{
				int rand = UnityEngine.Random.Range(0, 100);
				if (rand < 30)
				{
					showEBundle = true;
				}
			}
		}
		else if(PlayerPrefs.GetInt("hadBuyIBundle") == 0)
		{
			showEBundle = false;
		}
	}
	
	public void UpdateSaleState(){
	}
}
