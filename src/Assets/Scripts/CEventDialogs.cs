/*
 * Runs three event reward dialogs on static state. In the multi-power flow, initializeDialogs
 * spawns three boxes, and a box click draws a power count of 2 to 4. After 1.5 seconds the boxes
 * are replaced by a second screen whose power buttons are clicked until that count is reached, and
 * then the chosen powers launch. GrantWish applies one of three refills, and the egg flow deals a
 * shuffled prize id to each egg and pays out the first two eggs broken. Each flow's initializer
 * has to run before its click handlers, because it finds the refs object and fills the lists and
 * arrays they read.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

#endregion

public static class CEventDialogs
{
	/// <summary>
	/// Scene component found by name, holding every UI object the multi-power methods touch. It
	/// also runs the coroutine, since StartCoroutine is a MonoBehaviour method.
	/// </summary>
	private static pMultiPowerRefs multiPowerRefs;
	static float BoxYPos = -272.5f;
	/// <summary>
	/// Drawn in MultiPowerBoxClicked; MultiPowerBtnClick launches once this many ids are collected.
	/// </summary>
	public static int numberOfPower;
	/// <summary>
	/// Local x for boxes 0, 1 and 2, which all sit at BoxYPos.
	/// </summary>
	static float[] boxPosX = {-137.4f, 4.39f, 146.35f};

	public static List<int> multiPowersIds;
	public static List<GameObject> boxesInstantiated;
	

	public static void initializeDialogs()
	{
		multiPowerRefs = GameObject.Find("EventRefs").GetComponent<pMultiPowerRefs>();
		boxesInstantiated = new List<GameObject>();

		// The index runs 1 to 3, so box numbers come out as 0, 1 and 2, matching boxPosX and
		// numberLbls.
		for (int index = 1; index < 4; index++)
		{
			GameObject box = Object.Instantiate(multiPowerRefs.Box);
			// Parenting first makes the localPosition and localScale set below relative to
			// screen1.
			box.transform.parent = multiPowerRefs.screen1.transform;
			boxesInstantiated.Add(box);

			box.GetComponent<eMultiPowerBoxClick>().boxNum = index - 1;
			box.transform.localPosition = new Vector3(boxPosX[index - 1], BoxYPos, -130.7f);
			box.transform.localScale = Vector3.one;
		}

		NGUITools.SetActive(multiPowerRefs.screen1, true);
		NGUITools.SetActive(multiPowerRefs.screen2, false);
	}

	public static void MultiPowerBoxClicked(GameObject box, int boxNum)
	{
		// The integer Random.Range excludes its upper bound, so the count is 2, 3 or 4.
		numberOfPower = Random.Range(2, 5);

		multiPowerRefs.numberLbls[boxNum].text = numberOfPower.ToString();
		if (numberOfPower == 2)
		{
			multiPowerRefs.powerUpCountlbl.text = "Two Powers";
		}
		else if (numberOfPower == 3)
		{
			multiPowerRefs.powerUpCountlbl.text = "Three Powers";
		}
		else if(numberOfPower == 4)
		{
			multiPowerRefs.powerUpCountlbl.text = "Four Powers";
		}

		box.transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
		// A new list on each box click drops ids from an earlier round.
		multiPowersIds = new List<int>();
		multiPowerRefs.StartCoroutine(ShowScreenTwo());
	}

	public static IEnumerator ShowScreenTwo()
	{
		// The delay leaves the box animation and the count visible before the boxes are destroyed
		// and screen2 replaces screen1.
		yield return new WaitForSeconds(1.5f);
		foreach (GameObject box in boxesInstantiated)
		{
			Object.Destroy(box);
		}
		NGUITools.SetActive(multiPowerRefs.screen2, true);
		NGUITools.SetActive(multiPowerRefs.screen1, false);
	}

	/// <summary>
	/// Destroys the spawned boxes without changing which screen is active.
	/// </summary>
	public static void HideBoxes()
	{
		foreach (GameObject box in boxesInstantiated)
		{
			Object.Destroy(box);
		}
	}

	public static void MultiPowerBtnClick(int id)
	{
		multiPowersIds.Add(id);

		// Launching happens on exact equality; with a count of 3, the third button click closes
		// the dialog.
		if (multiPowersIds.Count == numberOfPower)
		{
			// Close Dialog
			cHudDialogs.HideEventRewardsCollectDialog();

			// Re-enables every button and hides its marker so the next round starts unselected;
			// multiPowerSelected must be at least as long as multiPowerBtns.
			for (int index = 0; index < multiPowerRefs.multiPowerBtns.Length; index++)
			{
				multiPowerRefs.multiPowerBtns[index].GetComponent<BoxCollider>().enabled = true;
				NGUITools.SetActive(multiPowerRefs.multiPowerSelected[index], false);
			}

			// LAUNCH IIT
			foreach (int index in multiPowersIds)
			{
				// Ids 6 to 10 each map to one table event, all called with 3; any other id
				// launches nothing.
				if (index == 7)
				{
					cTable.DoEventPigme(3);
				}
				else if (index == 9)
				{
					cTableFence.LaunchEventFenceShield(3);
				}
				else if (index == 8)
				{
					cTable.ActivateEventAngryMonkeyMegaDozer(3);
				}
				else if (index == 6)
				{
					cTable.DoEventCoinQuakeEgypt(3);
				}
				else if (index == 10)
				{
					cTable.DoEventSpirt(3);
				}
			}
		}
	}

	/// <summary>
	/// Hides the dialog, applies the chosen refill, then reopens the HUD; coins are only raised to
	/// GetRegenMax, never lowered, and any other type refills nothing.
	/// </summary>
	public static void GrantWish(GrantAWishRewardTypes type)
	{
		cHudDialogs.HideEventRewardsCollectDialog();

		if(type == GrantAWishRewardTypes.refillKarma)
		{
			// Karma is reset before the maximum is added, then the fill bar is redrawn.
			cHud.ResetKarma();
			cData.AddKarma(gEconomy.generalSettings.maxKarma);
			cHud.UpdateKarmaFill(true);
		}
		else if(type == GrantAWishRewardTypes.fillPrizeBar)
		{
			// FILL THE PRIZE BAR!
			cMasterPrefs.Instance.PrizeDropperCoins = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		}
		else if(type == GrantAWishRewardTypes.refillCoins)
		{
			// GIVE MAXX COINS!
			if (cMasterPrefs.Instance.Coins < cData.GetRegenMax())
				cMasterPrefs.Instance.Coins = cData.GetRegenMax();
		}

		gSimulation.isMenuRedirected = false;
		cHud.OnOpen();
	}

	//=============================================================================================================================
	#region DAY OF EVENT METHODS / Easter Day Specific

	private static pEasterRefs refs;
	private static mEasterEgg[] easterEggs;
	/// <summary>
	/// Indexed by prize id: 0 coins, 1 gold bars, 2 bucks, 3 potions, 4 spin token, 5 scout,
	/// matching the branches in GiveEasterReward; the disabled list keeps the same order.
	/// </summary>
	public static string[] prizesSprites = { "coins", "Goldbars", "bucks", "potions", "spin_token", "scoutActive" };
	public static string[] prizesSpritesDisabled = { "coins_deactive", "goldbars_deactive", "bucks_deactive", "Potions_deactive", "spin_token_deactive", "scoutDeactive" };

	/// <summary>
	/// Only the first two GiveEasterReward calls after initialization do anything beyond counting.
	/// </summary>
	static int rewardCollectedCount = 0;

	public static void initializeHalloweenDialogs()
	{
		rewardCollectedCount = 0;

		refs = GameObject.Find("HalloweenRefs").GetComponent<pEasterRefs>();

		// Holds the ids 0 to n-1. Each egg takes a random remaining id and removes it, so for 3
		// eggs a list of [0,1,2] with rand 1 gives egg 0 the id 1 and leaves [0,2]. Egg count must
		// not exceed the six sprite entries.
		List<int> prizeIds = new List<int>(refs.eggs.Length);

		easterEggs = new mEasterEgg[refs.eggs.Length];
		NGUITools.SetActive(refs.OkBtn, false);
		for (int index = 0; index < refs.eggs.Length; index++)
		{
			prizeIds.Add(index);

			easterEggs[index] = new mEasterEgg();
			
			NGUITools.SetActive(refs.eggs[index], true);
			NGUITools.SetActive(refs.brokenEggs[index], false);
		}

		for (int index = 0; index < refs.eggs.Length; index++)
		{
			easterEggs[index].NormalEgg = refs.eggs[index];
			easterEggs[index].isBroken = false;
			int rand = Random.Range(0, prizeIds.Count);
			easterEggs[index].prizeId = prizeIds[rand];
			prizeIds.RemoveAt(rand);
		}
	}
	
	public static void GiveEasterReward(int index)
	{
		rewardCollectedCount++;
		if (rewardCollectedCount <= 2)
		{
			NGUITools.SetActive(refs.eggs[index], false);
			NGUITools.SetActive(refs.brokenEggs[index], true);
			refs.prizes[index].GetComponent<TweenPosition>().ResetToBeginning();
			refs.prizes[index].GetComponent<TweenPosition>().Play(true);
			// OpenRemaining runs before this egg's isBroken is set, so it dims this egg too; the
			// active sprite and amount written below then overwrite that.
			if (rewardCollectedCount == 2){

				OpenRemaining();
				NGUITools.SetActive (refs.OkBtn, true); // Show Ok button
			}

			refs.prizeSprites[index].spriteName = prizesSprites[easterEggs[index].prizeId];
			refs.prizeSprites[index].MakePixelPerfect();
			easterEggs[index].isBroken = true;
			
			// AWARD REWARDS HERE!
			float rand = UnityEngine.Random.Range(0f, 1f);
			int prizeAmount = 0;
			if (easterEggs[index].prizeId == 0) // COIN
			{
				if (rand <= 0.5f)
				{
					prizeAmount = 25;
				}
				else if (rand > 0.5f && rand <= 0.8f)
				{
					prizeAmount = 50;
				}
				else if (rand > 0.8f)
				{
					prizeAmount = 100;	
				}

				refs.prizeAmount[index].text = prizeAmount.ToString();

				cData.AddCoins(prizeAmount);
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
			else if (easterEggs[index].prizeId == 4) // SPIN TOKEN
			{
				// Spin tokens give 1 below 0.8 and 2 otherwise.
				if (rand < 0.8f)
				{
					prizeAmount = 1;
				}
				else if (rand >= 0.8f)
				{
					prizeAmount = 2;
				}

				refs.prizeAmount[index].text = prizeAmount.ToString();
				cData.AddSpinTokens(prizeAmount);
			}
			else if (easterEggs[index].prizeId == 2) // DOLLARS
			{
				// Dollars use the same thresholds as coins, giving 1, 3 or 5.
				if (rand <= 0.5f)
				{
					prizeAmount = 1;
				}
				else if (rand > 0.5f && rand <= 0.8f)
				{
					prizeAmount = 3;
				}
				else if (rand > 0.8f)
				{
					prizeAmount = 5;
				}

				refs.prizeAmount[index].text = prizeAmount.ToString();
				cData.AddDollars(prizeAmount);
			}
			else if (easterEggs[index].prizeId == 3) // POTIONS
			{
				// Potions are always 1, and the HUD potion count is refreshed.
				prizeAmount = 1;

				refs.prizeAmount[index].text = prizeAmount.ToString();
				cData.AddPotions(prizeAmount);
				cHud.UpdatePotionCount();
			}
			else if (easterEggs[index].prizeId == 1) // GOLDBARS
			{
				// Gold bars use the same thresholds, giving 10, 20 or 30.
				if (rand <= 0.5f)
				{
					prizeAmount = 10;
				}
				else if (rand > 0.5f && rand <= 0.8f)
				{
					prizeAmount = 20;
				}
				else if (rand > 0.8f)
				{
					prizeAmount = 30;
				}

				refs.prizeAmount[index].text = prizeAmount.ToString();
				cData.AddGoldbars(prizeAmount);
			}
			else if (easterEggs[index].prizeId == 5) // SCOUT
			{
				// The scout prize shows no amount and enables the event reward button on the HUD.
				refs.prizeAmount[index].text = string.Empty;
				cMasterPrefs.Instance.ShouldShowEventRewardBtn = true;
				cMasterPrefs.Instance.ShouldShowEventRewardBtn = true;
				cHud.UpdateBottomRightBtns();
			}
		}
	}

	/// <summary>
	/// Reveals each unbroken egg with its dimmed sprite and blank amount, playing the same break
	/// and tween, and pays nothing.
	/// </summary>
	static void OpenRemaining()
	{
		for (int index = 0; index < easterEggs.Length; index++)
		{
			if (!easterEggs[index].isBroken)
			{
				refs.prizeSprites[index].spriteName = prizesSpritesDisabled[easterEggs[index].prizeId];
				refs.prizeSprites[index].MakePixelPerfect();
				refs.prizeAmount[index].text = string.Empty;
				NGUITools.SetActive(refs.eggs[index], false);
				NGUITools.SetActive(refs.brokenEggs[index], true);
				refs.prizes[index].GetComponent<TweenPosition>().ResetToBeginning();
				refs.prizes[index].GetComponent<TweenPosition>().Play(true);
			}
		}
	}
	#endregion
}
