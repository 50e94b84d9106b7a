using System.Collections.Generic;
using UnityEngine;

// Puts coins, special coins and prizes on the table and keeps the table's items in gSimulation.tableItems_Ocean.
public static class cSpawner
{
	// the table's top, where spawned items drop in (x across, z from the front to the back edge)
	const float minX = -4.4f;
	const float maxX = -1.3f;
	const float dropY = 2f;
	const float minZ = 1f;
	const float backZ = 4.8f;

	static readonly string[] specialCoinTags = { "bonusCoin", "xpCoin", "karmaCoin", "blitzCoin", "cometCoin", "portalCoin", "prizeCoin", "premiumCoin", "jokerCoin" };

	static pInactiveReferences refs;

	public static pInactiveReferences coinRefData
	{
		get
		{
			if (refs == null)
			{
				refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
			}
			return refs;
		}
	}

	// The table item types as the save keeps them: 0 a coin, then the special coins by chip id
	// (3, the virtual coin, is a coin), then the spin token, the 25 coins and the potion.
	static GameObject[] TableItems()
	{
		pInactiveReferences r = coinRefData;
		return new GameObject[] { r.coin, r.coinTypeBonus, r.coinTypeXP, r.coin, r.coinTypeKarma, r.coinTypeBlitz, r.coinTypeComet,
			r.coinTypeSidePortal, r.coinTypePrize, r.coinTypePremium, r.coinTypeJoker, r.spinToken, r.coin25, r.potion };
	}

	public static GameObject TableSpawn(GameObject item)
	{
		Vector3 location = new Vector3(Random.Range(minX, maxX), dropY, Random.Range(minZ, backZ));
		return DoSpawn(item, location, item.transform.rotation, false);
	}

	public static GameObject DoSpawn(GameObject item, Vector3 location, Quaternion rotation, bool withSound)
	{
		GameObject spawned = (GameObject)Object.Instantiate(item, location, rotation);
		int type = System.Array.IndexOf(TableItems(), item);
		if (type >= 0)
		{
			gSimulation.tableItems_Ocean.RemoveAll(i => i.instance == null);
			gSimulation.tableItems_Ocean.Add(new mTableInstance { type = type, instance = spawned });
		}

		if (isSpecialCoin(spawned.tag))
		{
			gSimulation.tableSpecialCoinCount++;
		}
		else if (spawned.tag == "spinToken")
		{
			gSimulation.spinTokenCount++;
		}

		if (withSound)
		{
			cAudio.PlaySound(spawned.tag == "prize" ? cAudio.Sound.prizeDrop : cAudio.Sound.coinDropShort);
		}
		return spawned;
	}

	// A prize drops in at the back edge.
	public static GameObject DoPrizeSpawn(GameObject prize, bool withSound)
	{
		return DoSpawn(prize, new Vector3(Random.Range(minX, maxX), dropY, backZ), prize.transform.rotation, withSound);
	}

	static void DoPrizeSpawn(int prizeId, int color)
	{
		DoPrizeSpawn(coinRefData.prizes[prizeId - 1], true).GetComponent<pOriginalPrizeState>().color = color;
	}

	public static void SpawnPrize()
	{
		mPoolPrize prize = cPool.GetPrizeFromAllThreePools();
		DoPrizeSpawn(prize.id, prize.color);
		// while an event is on, its prize comes along, with the event's music on this table while it lies there
		if (cEventsManager.isEventValid())
		{
			DoPrizeSpawn(cEventsManager.GetEventGameObject(), false);
			cTable.isOceanTableEventReward = cTable.IsOceanTable();
			cTable.isJungleTableEventReward = cTable.IsJungleTable();
			cAudio.UpdateMusic();
		}
	}

	public static void MultiPrizeSpawn(List<int> prizeIds)
	{
		foreach (int id in prizeIds)
		{
			DoPrizeSpawn(id, Random.Range(0, 3));
		}
	}

	public static void MultiSpecialSpawn(List<int> coinIds)
	{
		GameObject[] items = TableItems();
		foreach (int id in coinIds)
		{
			TableSpawn(items[id]);
		}
		cAudio.PlaySound(cAudio.Sound.bonusSpawn);
	}

	public static void MultiBlitzSpawn(int cnt)
	{
		for (int i = 0; i < cnt; i++)
		{
			TableSpawn(coinRefData.coin);
		}
	}

	// The table as the save keeps it.
	public static void SpawnDefaultTable()
	{
		GameObject[] items = TableItems();
		foreach (mTableItemState item in cMasterPrefs.Instance.GetTableItems(cMasterPrefs.Instance.TableId))
		{
			DoSpawn(items[item.type], new Vector3(item.x, item.y, item.z), Quaternion.Euler(item.rotX, item.rotY, item.rotZ), false);
		}
	}

	public static bool isSpecialCoin(string tag)
	{
		return System.Array.IndexOf(specialCoinTags, tag) >= 0;
	}

	// A tap near the zombie trigger warns; past it, the zombies grab.
	public static void ShowZombieWarning()
	{
		ZombieHelper zombies = Object.FindObjectOfType<ZombieHelper>();
		bool grab = cData.GetTableCoinsCount() > gSimulation.zombieTrigger;
		NGUITools.SetActive(zombies.zombieWarning, !grab);
		if (grab)
		{
			// while a power runs, the zombie dialog waits for it to end (cTable.OpenQuedDlgs)
			gSimulation.isZombiedlgShownOnTap = cTable.zombieDlgQued = cHud.isPowerUpActive();
			zombies.Zombify();
		}
	}
}
