using System;
using System.Collections.Generic;
using UnityEngine;

// The table's front edge (and, with sidePortal, a side portal while portals are open): what falls in is banked by its tag.
public class cFrontCollector : MonoBehaviour
{
	public bool sidePortal;

	static readonly Dictionary<string, Action<float>> bank = new Dictionary<string, Action<float>>
	{
		{ "coin", cBanker.CollectCoin },
		{ "smallCoin", cBanker.CollectCoin },
		{ "bonusCoin", cBanker.CollectBonusCoin },
		{ "premiumCoin", cBanker.CollectPremiumCoin },
		{ "xpCoin", cBanker.CollectXPCoin },
		{ "karmaCoin", cBanker.CollectKarmaCoin },
		{ "prizeCoin", cBanker.CollectPrizeCoin },
		{ "coin25", cBanker.CollectCoin25 },
		{ "potion", cBanker.CollectPotion },
		{ "jokerCoin", cBanker.CollectJokerCoin },
		{ "blitzCoin", cBanker.CollectBlitzCoin },
		{ "portalCoin", cBanker.CollectPortalCoin },
		{ "cometCoin", cBanker.CollectCometCoin },
		{ "spinToken", cBanker.CollectSpinToken }
	};

	void OnTriggerEnter(Collider other)
	{
		if (sidePortal && !gSimulation.collectPortalCoins)
		{
			return;
		}

		GameObject item = other.gameObject;
		// where across the collector it fell, 0 (left) to 1 (right), for the blast-out
		float xRatio = Mathf.Clamp01(transform.InverseTransformPoint(item.transform.position).x / GetComponent<BoxCollider>().size.x + 0.5f);

		if (item.tag == "prize")
		{
			pOriginalPrizeState prize = item.GetComponent<pOriginalPrizeState>();
			if (!prize.ignoreTrigger)
			{
				prize.ignoreTrigger = true;
				cBanker.CollectPrize(prize.prizeId, prize.color, xRatio);
				cAudio.PlaySound(cAudio.Sound.prizeCollectCheer);
				item.AddComponent<PrizeFloatAway>();
			}
			return;
		}

		// the event's prize: its reward dialog, whose closing ends the event's music; with the event over, it ends now
		if (item.tag == "EventPrefab")
		{
			if (cEventsManager.isEventValid())
			{
				cHudDialogs.ShowEventRewardsCollectDialog();
			}
			else
			{
				cHud.HideEventParticlesInScene();
				cAudio.UpdateMusic();
			}
		}

		Action<float> collect;
		if (bank.TryGetValue(item.tag, out collect))
		{
			collect(xRatio);
		}
		if (cSpawner.isSpecialCoin(item.tag))
		{
			gSimulation.tableSpecialCoinCount--;
		}
		else if (item.tag == "spinToken")
		{
			gSimulation.spinTokenCount--;
		}
		Destroy(item);
	}
}
