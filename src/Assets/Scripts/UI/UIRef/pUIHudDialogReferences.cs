/*
 * Holds inspector-assigned references for the dialogs shown over the HUD. These include the
 * level-up rewards, welcome back summary, spin rewards, sale offers, the instant karma power
 * buttons, the exit, potion and internet dialogs, the menu and character-retrieve dialogs, the
 * event reward dialogs and the leaderboard. It contains no logic. Any field left unassigned in the
 * inspector stays null, so a caller touching it gets a null reference error.
 */
using UnityEngine;

public class pUIHudDialogReferences : MonoBehaviour
{
	public GameObject recipeCoin;
	public UILabel	chipName;
	
	public GameObject dlgZombieGroup;
	
	public GameObject dlgLevelUpGroup;
	
	/// <summary>
	/// lblLevel and level are two separate labels, and each must be assigned on its own.
	/// </summary>
	public UILabel	lblLevel;
	public UILabel 	offlineRegen;
	public UILabel regenMax;
	
	/// <summary>
	/// The two reward slots have the same layout: a potion, coin and token object and a chip sprite
	/// each, told apart by their 1 and 2 prefixes.
	/// </summary>
	public GameObject reward1Potion;
	public GameObject reward1Coin;
	public GameObject reward1Token;
	public UISprite reward1Chip;
	public GameObject reward2Potion;
	public GameObject reward2Coin;
	public GameObject reward2Token;
	public UISprite reward2Chip;
	
	
	public GameObject dlgNeedCoinsGroup;
	
	public GameObject welcomeDialogGroup;

	public UILabel earnedCoins;	
	
	public UILabel level;
	public UILabel currentCoins;
	public UILabel xpToNextLevel;
	public UILabel regenLimit;
	
	/// <summary>
	/// The welcome back screen shows bucks and gold bars on their own labels, apart from the coin
	/// and level labels above.
	/// </summary>
	public UILabel bucksWelcomeBack;
	
	public UILabel  goldbarsWelcomeBack;
	
	/// VODOO MYSTRY WHEEL CHANGE
	public GameObject spin_reward;      /// SPIN BUTTON RECEPETIN
	
	public GameObject spin_no_reward;   /// WOOD PILE LITTLE
	
	public UILabel spinCountLbl;
	
	public GameObject eventAward;      /// FOR EVENT GIFT BIT


	public GameObject dialogBlocker;   // blocks all inout
	
	public GameObject specialSaleOffer;
	
	public GameObject bumperSaleOffer;
	
	public GameObject EventSaleOffer;

	/// FOR MULTIPOWER BUTTONS
	
	public GameObject instantKarmaDialogGroup;
	
	/// <summary>
	/// Tornado has separate locked and unlocked button objects, so code that shows one is expected
	/// to hide the other.
	/// </summary>
	public GameObject tornadoLockBtn;
	public GameObject tornadoUnLockBtn;
	
	public UILabel instantKarmaCount;

	public UILabel freeInstantKarmaCount;
	public GameObject instantKarmaFreeTries;
	public GameObject instantKarmaCannonBtn;			/// first Btn
	public GameObject instantKarmaShieldBtn;
	public GameObject instantCoinQuakeBtn;
	public GameObject instantTornadoBtn;
	public GameObject instantKarmaDozerBtn;
	public GameObject instantKarmaBuyBtn;				/// buy Button
	
	/// <summary>
	/// The instant karma dialog has its own count object and blocker, separate from the general
	/// dialogBlocker.
	/// </summary>
	public GameObject instantKarmaDlgCount;
	public GameObject instantKarmaDlgBlocker;
	public GameObject instantKarmaPowerLockedDialogGroup;

	// In Game Menu

	public GameObject exitGameDlgGroup;
	

	public GameObject needPotionDlgGroup;

	public GameObject leaderboardDlgGroup;
	
	public GameObject internetAvailableDlgGroup;

	public GameObject freeShopDlgBlocker;
	public GameObject hallOfFameLoginDlgGroup;
	
	public GameObject needKarmaPotionDlgBlocker;
	
// MENU RETRIVE CHAR

	public GameObject menuDlgGroup;
	public GameObject updateDialogGroup;
		
	/// <summary>
	/// Links to a second reference holder for the menu instead of copying its fields here.
	/// </summary>
	public pMenuRefs MenuRefs;	
	
	/// <summary>
	/// The character-retrieve dialog keeps its level label, error texts, OK button and loading
	/// animation as separate fields, so each state can be shown on its own.
	/// </summary>
	public GameObject fbRetriveDlgGroup;
	public UILabel fbRetriveLevel;
	
	public GameObject fbLoadinglgGroup;
	
	public UILabel fbError;
	public UILabel fbErrorTitle;
	
	public GameObject fbDlgOKBtn;
	public GameObject fbDlgLoadingAnim;
	public GameObject retrieveBtn;
	
	
	//	Event reward dialogs
	public GameObject scienceEventRewardDialog;
	public GameObject concertEventRewardDialog;	

	// OFFERS
	public GameObject specialOfferDlgGroup;
	public GameObject changeUpcomingPrizeDlg;
	public UISprite eventOfferCharacter;
	public GameObject GrantAWishEventRewardDlg;
	public GameObject BreakEggsEventRewardsDlg;
	
	public GameObject MultipowerEventRewardDlg;
	public GameObject SelectPowerupsEventRewardDlg;
	
#region Leaderboard
	
	// Leaderboard
	public GameObject LeaderBoardDlgGroup;
	
	/// <summary>
	/// The global and friend rank lists each have a list object and a drag collider, matched by
	/// their Global and Friend names.
	/// </summary>
	public GameObject LeaderBoardGlobalRankList;
	public GameObject LeaderBoardFriendRankList;
	
	public GameObject FriendLogin;

	public GameObject LeaderBoardRank;
		
	public UILabel   LeaderBoardTitle;	
	
	public BoxCollider 	LeaderBoardGlobalDragCollider;
	public BoxCollider 	LeaderBoardFriendDragCollider;

	/// <summary>
	/// Each leaderboard tab has two background objects, one without a suffix and one with the
	/// suffix 1.
	/// </summary>
	public GameObject Btn_GlobalBg;
	public GameObject Btn_GlobalBg1;
	public GameObject Btn_FriendBg;
	public GameObject Btn_FriendBg1;

#endregion
}
