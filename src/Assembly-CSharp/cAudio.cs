/*
 * Plays one-shot sound effects and switches background music, all through one shared AudioSource
 * and a pAudioReferences component found on the scene object named "AudioReferences". PlaySound
 * first checks the effects preference, then lazily runs Initialize, then maps each Sound value to
 * a clip and a volume scale. A few coin sounds go through PlayUnique, which drops repeats using
 * per-sound timestamps. The music methods toggle or rescale the ocean, jungle, quest and cupid
 * music objects based on the current table and scene. They read references without calling
 * Initialize, so Initialize or PlaySound must have run before any of them is called.
 */
using UnityEngine;
using System.Collections.Generic;

// In charge of everything audio
public static class cAudio
{
	/// <summary>
	/// Identifiers passed to PlaySound, whose switch matches each value to a clip field on
	/// references. A few map to fields with different names: dropBox plays boxDrop, pull_lever
	/// plays pullLever, and the upcomingPrize pair play the changer tick clips.
	/// </summary>
	public enum Sound
	{
		coinCollect,
		coinDropLong,
		coinDropShort,
		coinRegen,
		limiterBuzz,
		prizeCollectCheer,
		bonusSpawn,
		preDrop,
		specialAppear,
		prizeDrop,
		karmaUp,
		bonusCoins,
		xpCoin,
		karmaCoin,
		dollarCoin,
		blitzCoin,
		jokerCoin,
		portalCoin,
		cometCoin,
		cometHorn,
		megaDozer,
		quakeStart,
		slotTing,
		cannonShot,
		coinShield,
		applause,
		aww,
		fireWork,
		levelUp,
		rewardUp,
		tip,
		coinBuyComplete,
		tutorialProgress,
		karmaCollect,
		magnetBuzz,
		spinTokenCollect,
		upgradeStarted,
		upgradeComplete,
		wheelMega,
		wheelGrand,
		needCoins,
		zombies,
		tornado,
		cellReveal,
		islandOpen,
		questUnlock,
		InstantKarmaOpen,
		InstantKarmaClose,
		CannonCoinShoot,
		portalSpark,
		hyperDozer,
		prizeBarFull,
		dropBox,
		pigmyShot,
		monkeyDrum,
		jungleDoorOpen,
		jungleDoorClose,
		jungleFence,
		santaBells,
		slotwinLow,
		slotWinHigh,
		pull_lever,
		stopSpinSlot,
		upcomingPrizeStart,
		upcomingPrizeEnd,
		candyBiteSound,
		candyWrapperSound,
	}

	/// <summary>
	/// Set only after both lookups have succeeded, so the scene searches run on the first call and
	/// are skipped afterwards.
	/// </summary>
	static bool initialized = false;
	public static pAudioReferences references = null;
	public static AudioSource source = null;

	/// <summary>
	/// Holds the Time.time at which PlayUnique last actually played each Sound. A missing key means
	/// that sound has not played yet and is not throttled. Being static, it persists across scene
	/// changes.
	/// </summary>
	public static Dictionary<Sound, float> timeStamps = new Dictionary<Sound, float>();

	public static void Initialize()
	{
		if (!initialized)
		{
			// Both components are read from the same GameObject, so that object must carry both
			// pAudioReferences and an AudioSource.
			references = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
			source = GameObject.Find("AudioReferences").GetComponent<AudioSource>();
			initialized = true;
		}
	}

	public static void PlaySound(Sound sound)
	{
		// The effects preference is checked before Initialize, so while sound is off no scene
		// lookup happens.
		if (!cMasterPrefs.Instance.AfxSoundOn)
		{
			return;
		}

		Initialize();

		switch (sound)
		{
		case Sound.coinCollect:
			source.PlayOneShot(references.coinCollect, 1.0f);
			break;

		case Sound.coinDropLong:
			source.PlayOneShot(references.coinDropLong, 1.0f);
			break;

		case Sound.coinDropShort:
			source.PlayOneShot(references.coinDropShort, 1.0f);
			break;

		case Sound.coinRegen:
			source.PlayOneShot(references.coinRegen, 1.0f);
			break;

		case Sound.limiterBuzz:
			source.PlayOneShot(references.limiterBuzz, 1.0f);
			break;

		case Sound.prizeCollectCheer:
			source.PlayOneShot(references.prizeCollectCheer, 1.0f);
			break;

		case Sound.bonusSpawn:
			source.PlayOneShot(references.bonusSpawn, 1.0f);
			break;

		case Sound.preDrop:
			source.PlayOneShot(references.preDrop, 1.0f);
			break;

		case Sound.specialAppear:
			source.PlayOneShot(references.specialAppear, 1.0f);
			break;

		case Sound.prizeDrop:
			source.PlayOneShot(references.prizeDrop, 1.0f);
			break;

		case Sound.karmaUp:
			source.PlayOneShot(references.karmaUp, 1.0f);
			break;

		case Sound.bonusCoins:
			source.PlayOneShot(references.bonusCoins, 1.0f);
			break;

		case Sound.xpCoin:
			// PlayOneShot multiplies the source volume by this scale, so XP coins play at half the
			// source volume.
			source.PlayOneShot(references.xpCoin, 0.5f);
			break;

		// Routed through PlayUnique, so repeated hits arriving within one clip length of the last
		// accepted play are dropped.
		case Sound.karmaCoin:
			// No longer playing second time at close up
			PlayUnique(references.karmaCoin, sound, 1.0f);
			break;

		case Sound.dollarCoin:
			source.PlayOneShot(references.dollarCoin, 1.0f);
			break;

		case Sound.blitzCoin:
			// No longer playing second time at close up
			PlayUnique(references.blitzCoin, sound, 1.0f);
			break;

		case Sound.jokerCoin:
			source.PlayOneShot(references.jokerCoin, 1.0f);
			break;

		case Sound.portalCoin:
			// No longer playing second time at close up
			PlayUnique(references.portalCoin, sound, 1.5f);
			break;

		case Sound.cometCoin:
			source.PlayOneShot(references.cometCoin, 1.0f);
			break;

		case Sound.cometHorn:
			source.PlayOneShot(references.cometHorn, 1.0f);
			break;

		case Sound.megaDozer:
			source.PlayOneShot(references.megaDozer, 1.0f);
			break;

		case Sound.quakeStart:
			source.PlayOneShot(references.quakeStart, 1.0f);
			break;

		case Sound.slotTing:
			source.PlayOneShot(references.slotTing, 1.0f);
			break;

		case Sound.cannonShot:
			source.PlayOneShot(references.cannonShot, 1.0f);
			break;

		case Sound.coinShield:
			source.PlayOneShot(references.coinShield, 1.0f);
			break;

		case Sound.applause:
			// Applause, fireworks (1.5) and the InstantKarma pair (2.0) use scales above 1, which
			// boosts them relative to the other effects on the same source.
			source.PlayOneShot(references.applause, 1.3f);
			break;

		case Sound.aww:
			source.PlayOneShot(references.aww, 1.0f);
			break;

		case Sound.fireWork:
			source.PlayOneShot(references.fireWork, 1.5f);
			break;

		case Sound.levelUp:
			source.PlayOneShot(references.levelUp, 1.0f);
			break;

		case Sound.rewardUp:
			source.PlayOneShot(references.rewardUp, 1.0f);
			break;

		case Sound.tip:
			source.PlayOneShot(references.tip, 1.0f);
			break;

		case Sound.coinBuyComplete:
			source.PlayOneShot(references.coinBuyComplete, 1.0f);
			break;

		case Sound.tutorialProgress:
			source.PlayOneShot(references.tutorialProgress, 1.0f);
			break;

		case Sound.karmaCollect:
			source.PlayOneShot(references.karmaCollect, 1.0f);
			break;

		case Sound.magnetBuzz:
			break;

		case Sound.spinTokenCollect:
			source.PlayOneShot(references.spinTokenCollect, 1.0f);
			break;

		case Sound.upgradeStarted:
			source.PlayOneShot(references.upgradeStarted, 1.0f);
			break;

		case Sound.upgradeComplete:
			source.PlayOneShot(references.upgradeComplete, 1.0f);
			break;

		case Sound.wheelMega:
			source.PlayOneShot(references.wheelMega, 1.0f);
			break;

		case Sound.wheelGrand:
			source.PlayOneShot(references.wheelGrand, 1.0f);
			break;

		case Sound.needCoins:
			source.PlayOneShot(references.needCoins, 0.5f);
			break;

		case Sound.zombies:
			source.PlayOneShot(references.zombies, 1.0f);
			break;

		case Sound.tornado:
			source.PlayOneShot(references.tornado, 1.0f);
			break;

		case Sound.cellReveal:
			source.PlayOneShot(references.cellReveal, 1.0f);
			break;

		case Sound.questUnlock:
			source.PlayOneShot(references.questUnlock, 1.0f);
			break;

		case Sound.islandOpen:
			source.PlayOneShot(references.islandOpen, 0.7f);
			break;

		case Sound.InstantKarmaOpen:
			source.PlayOneShot(references.InstantKarmaOpen, 2.0f);
			break;

		case Sound.InstantKarmaClose:
			source.PlayOneShot(references.InstantKarmaClose, 2.0f);
			break;

		case Sound.portalSpark:
			source.PlayOneShot(references.portalSpark, 1.0f);
			break;

		case Sound.hyperDozer:
			source.PlayOneShot(references.hyperDozer, 1.0f);
			break;

		case Sound.CannonCoinShoot:
			source.PlayOneShot(references.CannonCoinShoot, 1.0f);
			break;

		case Sound.prizeBarFull:
			source.PlayOneShot(references.prizeBarFull, 1.0f);
			break;

		case Sound.dropBox:
			source.PlayOneShot(references.boxDrop, 1.0f);
			break;

		case Sound.pigmyShot:
			source.PlayOneShot(references.pigmyShot, 1.0f);
			break;

		case Sound.monkeyDrum:
			source.PlayOneShot(references.monkeyDrum, 1.0f);
			break;

		case Sound.jungleDoorOpen:
			source.PlayOneShot(references.jungleDoorOpen, 1.0f);
			break;

		case Sound.jungleDoorClose:
			source.PlayOneShot(references.jungleDoorClose, 1.0f);
			break;

		case Sound.jungleFence:
			source.PlayOneShot(references.jungleFence, 1.0f);
			break;

		case Sound.slotwinLow:
			source.PlayOneShot(references.slotWinLow, 1.0f);
			break;

		case Sound.slotWinHigh:
			source.PlayOneShot(references.slotWinHigh, 1.0f);
			break;

		case Sound.pull_lever:
			source.PlayOneShot(references.pullLever, 1.0f);
			break;

		case Sound.stopSpinSlot:
			source.PlayOneShot(references.stopSpinSlot, 1.0f);
			break;

		case Sound.upcomingPrizeStart:
			source.PlayOneShot(references.changerSingleTickStart, 1.0f);
			break;

		case Sound.upcomingPrizeEnd:
			source.PlayOneShot(references.changerSingleTickEnd, 1.0f);
			break;
	 
		case Sound.candyBiteSound:
			// The candy sounds use the overload without a volume argument, which plays at scale 1.
			source.PlayOneShot(references.candyBiteSound);
			break;
		
		case Sound.candyWrapperSound:
			source.PlayOneShot(references.candyWrapperSound);
			break;
		}
	}

	// Some audio commands for big banks may get sent repeatedly from the coins as they are hit
	// This sets a timeout so that a spam of the same sound gets truncated.
	public static void PlayUnique(AudioClip clip, Sound sid, float volume)
	{
		float now = Time.time;
		float stamp = 0.0f;

		if (timeStamps.TryGetValue(sid, out stamp))
		{
			// A repeat is rejected while less than the clip's length has passed since the last
			// accepted play. For example, a 0.8 s clip last played at t=10.0 is skipped at t=10.5
			// and plays again from t=10.8. Rejected calls leave the stamp untouched, so the window
			// always runs from the last sound actually heard.
			if ((now - stamp) < clip.length)
			{
				return;
			}
		}

		// This method does not check AfxSoundOn and does not call Initialize. It relies on
		// PlaySound having done both, so direct callers need source to be set already.
		source.PlayOneShot(clip, volume);
		timeStamps[sid] = now;
	}

	/// <summary>
	/// On entering the quest scene, all table music is switched off and the quest track is enabled
	/// only if music is on. On leaving, the quest track is disabled and UpdateMusic re-picks the
	/// table track; that step does nothing while music is off.
	/// </summary>
	public static void UpdateMusicOnQuestScene(bool isQuestSceneStart)
	{
		if (isQuestSceneStart) {
			// This runs regardless of the music preference, so table tracks cannot keep playing
			// under the quest scene.
			StopNormalBgMusic();

			bool isPlaying = cMasterPrefs.Instance.MusicSoundOn;
			NGUITools.SetActiveSelf(references.BGMusicQuest.gameObject, isPlaying);

		} else {
			NGUITools.SetActiveSelf(references.BGMusicQuest.gameObject, false);
			UpdateMusic();
		}
	}
	
	/// <summary>
	/// Halves the active table track's volume while the slot scene is open and restores full volume
	/// when it closes. Only ocean and jungle tables are handled. It targets the same AudioSource
	/// UpdateMusic enabled: cupid when the table's event-reward flag is set, otherwise the table's
	/// own track. With music off, volumes are left unchanged.
	/// </summary>
	public static void UpdateMusicVolumeSlotScene(bool isSlotSceneStart) {
		if (!cMasterPrefs.Instance.MusicSoundOn) { 
			return;
		}
		
		float vol = (isSlotSceneStart) ? 0.5f : 1.0f;
		
		if (cTable.IsOceanTable())
		{
			if (cTable.isOceanTableEventReward) {
				references.cupidSound.GetComponent<AudioSource>().volume = vol;
			} else {
				references.BGMusicOcean.volume = vol;
			}

		} else if (cTable.IsJungleTable())
		{
			if (cTable.isJungleTableEventReward) {
				references.cupidSound.GetComponent<AudioSource>().volume = vol;
			} else {
				references.BGMusicJungle.volume = vol;
			}
		}
	}

	private static void StopNormalBgMusic()
	{
		NGUITools.SetActiveSelf(references.cupidSound.gameObject, false);
		NGUITools.SetActiveSelf(references.BGMusicOcean.gameObject, false);
		NGUITools.SetActiveSelf(references.BGMusicJungle.gameObject, false);
	}

	/// <summary>
	/// For ocean or jungle tables, exactly one of cupid and the table's own track is made active,
	/// chosen by that table's event-reward flag. Other tables leave every music object as it is.
	/// With the music preference off, the method returns without disabling anything.
	/// </summary>
	public static void UpdateMusic()
	{
		if (!cMasterPrefs.Instance.MusicSoundOn) { 
			return;
		}

		if (cTable.IsOceanTable())
		{
			NGUITools.SetActive(references.cupidSound.gameObject, cTable.isOceanTableEventReward);
			NGUITools.SetActive(references.BGMusicOcean.gameObject, !cTable.isOceanTableEventReward);

		} else if (cTable.IsJungleTable()) {

			NGUITools.SetActive(references.cupidSound.gameObject, cTable.isJungleTableEventReward);
			NGUITools.SetActive(references.BGMusicJungle.gameObject, !cTable.isJungleTableEventReward);
		}
	}
}
