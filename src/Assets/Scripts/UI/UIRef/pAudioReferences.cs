/*
 * Holds the game's sound assets on one scene component, wired up in the Unity editor, so other
 * code reaches them through a single reference. The first group are AudioSource components, which
 * carry their own clip and playback settings and suit music and sounds that loop or must be
 * stopped. Everything after them is a bare AudioClip, which plays only through some source. These
 * clips are grouped as table events, powers, menus and screens, and the wheel and slot machine.
 */
using UnityEngine;

public class pAudioReferences : MonoBehaviour
{
	// music and looping sounds
	public AudioSource BGMusicOcean;
	public AudioSource BGMusicJungle;
	public AudioSource BGMusicQuest;
	public AudioSource cupidSound;
	public AudioSource PigmySpinningSound;
	/// <summary>
	/// Typed as a GameObject rather than a source, so any AudioSource it carries has to be fetched
	/// from it with GetComponent.
	/// </summary>
	public GameObject ReelRolling;

	// table
	public AudioClip coinCollect;
	public AudioClip coinDropLong;
	public AudioClip coinDropShort;
	public AudioClip coinRegen;
	public AudioClip limiterBuzz;
	public AudioClip prizeCollectCheer;
	public AudioClip bonusSpawn;
	public AudioClip preDrop;
	public AudioClip specialAppear;
	public AudioClip prizeDrop;
	public AudioClip karmaUp;
	public AudioClip bonusCoins;
	public AudioClip xpCoin;
	public AudioClip karmaCoin;
	public AudioClip dollarCoin;
	public AudioClip blitzCoin;
	public AudioClip jokerCoin;
	public AudioClip portalCoin;
	public AudioClip cometCoin;
	public AudioClip cometHorn;
	public AudioClip spinTokenCollect;
	public AudioClip zombies;
	public AudioClip aww;
	public AudioClip applause;
	public AudioClip fireWork;
	public AudioClip boxDrop;
	public AudioClip candyBiteSound;
	public AudioClip candyWrapperSound;

	// powers
	public AudioClip megaDozer;
	public AudioClip hyperDozer;
	public AudioClip quakeStart;
	public AudioClip cannonShot;
	public AudioClip CannonCoinShoot;
	public AudioClip coinShield;
	public AudioClip karmaCollect;
	public AudioClip tornado;
	public AudioClip portalSpark;
	public AudioClip pigmyShot;
	public AudioClip monkeyDrum;
	public AudioClip jungleDoorOpen;
	public AudioClip jungleDoorClose;
	public AudioClip jungleFence;
	public AudioClip InstantKarmaOpen;
	public AudioClip InstantKarmaClose;

	// menus and screens
	public AudioClip levelUp;
	public AudioClip rewardUp;
	public AudioClip tip;
	public AudioClip coinBuyComplete;
	public AudioClip tutorialProgress;
	public AudioClip upgradeStarted;
	public AudioClip upgradeComplete;
	public AudioClip needCoins;
	public AudioClip prizeBarFull;
	public AudioClip changerSingleTickStart;
	public AudioClip changerSingleTickEnd;
	public AudioClip cellReveal;
	public AudioClip islandOpen;
	public AudioClip questUnlock;

	// wheel and slot machine
	public AudioClip wheelMega;
	public AudioClip wheelGrand;
	public AudioClip slotTing;
	public AudioClip slotWinLow;
	public AudioClip slotWinHigh;
	public AudioClip pullLever;
	public AudioClip stopSpinSlot;
}
