using System.Collections;
using UnityEngine;

// The table on screen (ocean or jungle) and the powers that act on the coins lying on it.
public static class cTable
{
	const float shakeInterval = 0.1f;
	const float cometSpeed = 10f;
	const float cometLife = 3f;
	const float cannonInterval = 0.5f;

	// karma ids of the event powers (gEconomy.upgradesKarma "id_level"), as CEventDialogs numbers them
	const int eventQuakeId = 6;
	const int eventMegaDozerId = 8;
	const int eventSpirtId = 10;

	public static bool isShieldRumble = false;
	public static bool pigmyAmbush = false;
	public static bool isOceanTableEventReward = false;
	public static bool isJungleTableEventReward = false;
	public static bool zombieDlgQued = false;

	public static bool IsOceanTable()
	{
		return cMasterPrefs.Instance.TableId == cMasterPrefs.TABLE_ID_MAIN;
	}

	public static bool IsJungleTable()
	{
		return cMasterPrefs.Instance.TableId == cMasterPrefs.TABLE_ID_JUNGLE;
	}

	// An event power's strength at the given level: the upgrade's value at full karma.
	public static float EventPowerValue(int karmaId, int level)
	{
		return gEconomy.upgradesKarma[karmaId + "_" + level].value1;
	}

	#region Powers

	// The karma power of that type on the jungle table, as strong as cData makes it for its upgrade level and the fill.
	public static void LaunchKarmaPower(int karmaType)
	{
		switch ((gConstants.KarmaType)karmaType)
		{
			case gConstants.KarmaType.LollyWalls:
				ZombieQuake(cData.GetMonkeyDrumDuration());
				break;
			case gConstants.KarmaType.LollyWallSuper:
				pigmyAmbush = true;
				PigmeUmbrella.ActivatePigmeUmbrella();
				PigmeUmbrella.launchPigmeUmbrella();
				break;
			case gConstants.KarmaType.MegaDozerSuper:
				SendAngryMonkey(Mathf.RoundToInt(cData.GetPushForAngryMonkeyMegaDozer(cTableCurrentKarmas.GetKarmaFillForCurrentTable())));
				break;
			case gConstants.KarmaType.LollyWall:
				cTableFence.LaunchFenceShield(cData.GetTimeForFence());
				break;
			case gConstants.KarmaType.GumBalls:
				mTornado spirit = cData.GetSpirtInfo();
				Wind(spirit.duration, spirit.force);
				break;
		}
	}

	// A karma potion's power: as strong as at full karma; the table's own karma stays as it was.
	public static void LaunchInstantKarma(gConstants.KarmaType power)
	{
		float karma = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(gEconomy.generalSettings.maxKarma);
		switch (power)
		{
			case gConstants.KarmaType.CoinShield:
				cTableShields.LaunchShields();
				break;
			case gConstants.KarmaType.CoinCannon:
				PigmeUmbrella.coinsLeft = cData.GetBallsForCoinCannon();
				cUI.permanentRefs.StartCoroutine(FireCannon());
				break;
			case gConstants.KarmaType.CoinQuake:
				DoCoinQuake();
				break;
			case (gConstants.KarmaType)cMasterTable.CONST_PROPERTY_TORNADO:
				mTornado tornado = cData.GetTornadoInfo();
				Wind(tornado.duration, tornado.force);
				break;
			case gConstants.KarmaType.MegaDozer:
				// the dozer pushes the coins to the front as far as cData says, for its upgrade's time
				int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, (int)gConstants.KarmaType.MegaDozer);
				cAudio.PlaySound(cAudio.Sound.megaDozer);
				cUI.permanentRefs.StartCoroutine(Shake(EventPowerValue((int)gConstants.KarmaType.MegaDozer, level), Vector3.back * cData.GetPushForMegaDozer()));
				break;
		}
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(karma);
	}

	// The pigmies' cannons fire the coins left, one at a time from each side in turn.
	static IEnumerator FireCannon()
	{
		while (PigmeUmbrella.coinsLeft > 0)
		{
			PigmeUmbrella.FireCoins();
			yield return new WaitForSeconds(cannonInterval);
		}
	}

	public static void DoCoinQuake()
	{
		Quake(cData.GetQuakeDuration());
	}

	public static void DoEventCoinQuakeEgypt(int level)
	{
		ZombieQuake(EventPowerValue(eventQuakeId, level));
	}

	// The zombies come up and shake the table for the duration.
	static void ZombieQuake(float duration)
	{
		ZombieHelper zombies = Object.FindObjectOfType<ZombieHelper>();
		zombies.ZombifyAnimation(duration);
		zombies.Invoke("HideZombies", duration);
		Quake(duration);
	}

	static void Quake(float duration)
	{
		cAudio.PlaySound(cAudio.Sound.quakeStart);
		cOptions.Vibrate();
		cUI.permanentRefs.StartCoroutine(Shake(duration, Vector3.up));
	}

	// A wind that blows the coins to the front.
	public static void DoEventSpirt(int level)
	{
		Wind(EventPowerValue(eventSpirtId, level), 1f);
	}

	static void Wind(float duration, float force)
	{
		cAudio.PlaySound(cAudio.Sound.tornado);
		cUI.permanentRefs.StartCoroutine(Shake(duration, Vector3.back * force));
	}

	// Jolts every item on the table towards push, until the duration is over.
	static IEnumerator Shake(float duration, Vector3 push)
	{
		for (float end = Time.time + duration; Time.time < end; )
		{
			foreach (mTableInstance item in gSimulation.tableItems_Ocean)
			{
				if (item.instance != null)
				{
					item.instance.GetComponent<Rigidbody>().AddForce(push + Random.insideUnitSphere, ForceMode.VelocityChange);
				}
			}
			yield return new WaitForSeconds(shakeInterval);
		}
	}

	public static void DoEventPigme(int level)
	{
		pigmyAmbush = true;
		PigmeUmbrella.ActivateEventPigmeUmbrella(level);
		if (cQuestData.IsQuestCardRevealed(41))
		{
			PigmeUmbrella.coinsLeft = PigmeUmbrella.umbrellaRemaining;
		}
	}

	// The angry monkey walks in, throws its coconuts, one a turn, and walks back.
	public static void ActivateEventAngryMonkeyMegaDozer(int level)
	{
		SendAngryMonkey((int)EventPowerValue(eventMegaDozerId, level));
	}

	static void SendAngryMonkey(int throws)
	{
		MonkeyCoconutAnimation.powerValue = throws;
		GameObject monkey = (GameObject)Object.Instantiate(cSpawner.coinRefData.angryMonkey);
		monkey.SetActive(true);
		cAudio.PlaySound(cAudio.Sound.megaDozer);
	}

	// Side coins are banked through the portals for the duration.
	public static void ActivatePortal(float duration)
	{
		cUI.permanentRefs.StartCoroutine(OpenPortals(duration));
	}

	static IEnumerator OpenPortals(float duration)
	{
		gSimulation.collectPortalCoins = true;
		cAudio.PlaySound(cAudio.Sound.portalSpark);
		yield return new WaitForSeconds(duration);
		gSimulation.collectPortalCoins = false;
	}

	public static void SpawnComet(int cnt)
	{
		for (int i = 0; i < cnt; i++)
		{
			GameObject comet = cSpawner.TableSpawn(cSpawner.coinRefData.comet);
			comet.GetComponent<Rigidbody>().velocity = Vector3.down * cometSpeed;
			Object.Destroy(comet, cometLife);
		}
		cAudio.PlaySound(cAudio.Sound.cometCoin);
	}

	#endregion

	// Dialogs held back while a power ran open when the table is quiet again.
	public static void OpenQuedDlgs()
	{
		if (zombieDlgQued && !cHud.isPowerUpActive())
		{
			zombieDlgQued = false;
			cHudDialogs.ShowZombieDialog();
		}
	}
}
