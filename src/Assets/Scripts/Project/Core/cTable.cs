using System.Collections;
using UnityEngine;

// The table on screen (ocean or jungle) and the powers that act on the coins lying on it.
public static class cTable
{
	const float shakeInterval = 0.1f;
	const float cometSpeed = 10f;
	const float cometLife = 3f;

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

	public static void DoCoinQuake()
	{
		Quake(cData.GetQuakeDuration());
	}

	public static void DoEventCoinQuakeEgypt(int level)
	{
		float duration = EventPowerValue(eventQuakeId, level);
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
		cAudio.PlaySound(cAudio.Sound.tornado);
		cUI.permanentRefs.StartCoroutine(Shake(EventPowerValue(eventSpirtId, level), Vector3.back));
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
		MonkeyCoconutAnimation.powerValue = (int)EventPowerValue(eventMegaDozerId, level);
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
