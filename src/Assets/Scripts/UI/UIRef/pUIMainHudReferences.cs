/*
 * Holds inspector-assigned references for the main HUD: the coin and regen counters, limiter
 * pieces, XP and karma fill bars, zombie warnings, score, karma potion button, prize dropper,
 * offer buttons, tutorial arrows and the quest counter. It contains no logic. Some fields are
 * component types rather than GameObjects, so callers can reach those behaviours directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class pUIMainHudReferences : MonoBehaviour
{
	public List<GameObject> defaultDeactivationList;  // to deactivate while opening other dlgGroup

	// UI
	public UILabel coinText;
	public UILabel regenText;
	
	public GameObject plateGlow;
	public GameObject counter_Glow;
	
	/// <summary>
	/// Five separate limiter fields rather than an array, so callers must name each one; adding a
	/// sixth means a new field.
	/// </summary>
	public GameObject limiter1;
	public GameObject limiter2;
	public GameObject limiter3;
	public GameObject limiter4;
	public GameObject limiter5;
	
	public GameObject plusOne;
	public GameObject plusOneMax;
	
	public UISprite xpFill;   // Level Bar
	public UILabel  levelText;  // Player Level
	
	/// <summary>
	/// The four karma fill stages are separate objects, and only the last has its own background.
	/// </summary>
	public GameObject karmaFill0Obj;
	public GameObject karmaFill1Obj;
	public GameObject karmaFill2Obj;
	public GameObject karmaFill3Obj;
	public GameObject karmaFill3BG;
	public GameObject karmaBg;
	public GameObject karmaNeon;
	/// <summary>
	/// Typed to the blink component, so callers control blinking without a GetComponent lookup.
	/// </summary>
	public eKarmaBlink karmaBlink;
	
	public GameObject menuMegaspinSaleBanner;
	
	public UIPanel panel;
	public GameObject devBtnSpawner;	// in release build, must be disabled!
	public GameObject devBtnEditor;	
	
	// zombie
	public GameObject tapHere;
	public GameObject ZombieWarning;
	
	public GameObject upgradeInprogressAnim;
	
	
		
	
	// Score board
	public UILabel score;
	public GameObject scoreCrown;
	
	// Magna Screw Control
	public GameObject karmaPotionBtn;
	/// <summary>
	/// karmaPotionCount is the label text, while the two BtnCount objects are the count display and
	/// its parent inside the button.
	/// </summary>
	public UILabel karmaPotionCount;
	public GameObject karmaPotionBtnCount;				/// COUNT IN KP BUTTON
	public GameObject karmaPotionBtnCountParent;
	public GameObject karmaPotionBtnFreeTries;
	public GameObject nextPrizeAnchor;
	public GameObject nextPrize2D;
	public UISprite prizeDropperFill;
	public GameObject  giftBox;
	

	public GameObject prizeBarGlow;
	public UISprite type_img;
	public GameObject disabled_state;
	public GameObject karmaBtn;
	public UILabel typeName;
	
	// Event: Special Voodoo super power
	public GameObject superLabel;
	
	public GameObject freeCupidBtn;
		
	public GameObject specialOfferBtn;
	
	public GameObject freeCoinsBtn;

	public GameObject tutorialArrow;
	public GameObject tutorialArrowMenu;
	public GameObject tutorialArrowKarma;

	//Quest Counter
	public GameObject questCounterParent;
	public UILabel questCounterLabel;
	
	//Spin Tokens
	public GameObject SpinTokenCounter;
	
	//Sale and Primium Offer
	public eBumperSaleOffer bumberSaleOffer;	
	public eSpecialSaleOffer specialSaleOffer;
	public UISprite specialOfferBtnSprite;
    public GameObject HammerSound;
	
	public GameObject questTutorialArrow;
	
	//karmausagetutorial
	public GameObject KarmaUsageTutorialArrow;
}
