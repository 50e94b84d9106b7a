/*
 * Decides in Awake whether the bumper sale button stays active, adding one to a PlayerPrefs launch
 * counter each time. The second launch always shows it. Later launches show it when hadBuyIBundle
 * is 1 and the shared draw returns "IBundle", or else on a 30% roll. Clicks open the offer dialog
 * unless a power-up is active, in which case a sound plays.
 */
#region Using Directives

using UnityEngine;
using System;

#endregion

public class eBumperSaleOffer : MonoBehaviour
{
	private bool showIBundle = false;
	public bool showEBundle = false;
	
	/// <summary>
	/// tempB is drawn once per run and then reused, so this button and eSpecialSaleOffer see the
	/// same draw: 0–7 gives "IBundle", 8–14 "EBundle", and anything else "None".
	/// </summary>
	static bool runOnce = true;
	static int tempB = 999;
	
	void Awake ()
	{	
		EnterGameAmount();		
		if(showIBundle){gameObject.SetActive(true);}
		else{gameObject.SetActive(false);}
	}
	
	void OnClick ()
	{
		if (cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}

		cHudDialogs.ShowBumberSaleOfferDialog();
	}

	 public int EnterGameTime
	{
		get
		{
			return PlayerPrefs.GetInt("EnterGameAmount", 0);
		}
		
		set
		{
			PlayerPrefs.SetInt("EnterGameAmount", value);
		}
	}

	private void EnterGameAmount()
	{
		EnterGameTime += 1;
		
		// The first launch counts 1 and shows nothing; from the third launch on, the purchase
		// check decides.
		if (EnterGameTime == 2){showIBundle = true;}
		else if(EnterGameTime > 2){hadBuyIBundle();}
	}

	private void hadBuyIBundle()
	{
		if(PlayerPrefs.GetInt("hadBuyIBundle") == 1)
		{
			if (hadBuyEBundle() == "IBundle")
			{
				showIBundle = true;
			}
		}
		else
		{
			// The integer range is 0 to 99, so values below 30 show the button 30% of the time.
			int rand = UnityEngine.Random.Range(0, 100);
			if (rand < 30)
			{
				showIBundle = true;
			}
		}
	}

	public static string hadBuyEBundle()
	{
		if(PlayerPrefs.GetInt("hadBuyEBundle") == 1)
		{	
			if(runOnce)
			{
				tempB = UnityEngine.Random.Range(0, 100);
				runOnce = false;				
			}
			
			if(tempB < 8){ return "IBundle"; }
			else if(tempB < 15 && tempB > 7){ return "EBundle"; }
			else{ return "None";}
		}
		else
		{
			return "None";			
		}
	}
	
	public void UpdateSaleState(){
	}
}
