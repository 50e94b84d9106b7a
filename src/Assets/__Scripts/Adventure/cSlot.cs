/*
 * Runs the slot machine screen as one static class, which holds all of its state. OnOpen loads the
 * scene references into slotRefs, resets the bet and redraws the header, so it must run before
 * anything else here touches slotRefs. SpinSlots checks the balance and charges the bet, then
 * starts each reel with its own stop delay. GiveSpinReward later reads the symbols at
 * prizeSlot1..3 and picks one payout rule. It credits the prize through UpdateWinningStates, which
 * also selects the counter label whose scale tween PlayLabelAddAnim replays. The two bet methods
 * cycle the bet size and switch between gold bars and bucks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All members are static, so the bet, the spin flag and the references persist across openings of
/// the screen until they are reset in OnOpen.
/// </summary>
public static class cSlot
{
	#region *** PUBLIC STATIC VARIABLES ***
	// You get this many coins if you lose a spin. 
	private const int SLOT_LOSE_COIN_REWARDS = 5;

	/// <summary>
	/// Payout checks compare these tags with UISprite.spriteName using case-sensitive string
	/// equality, so each must match the sprite name exactly, including the capital M in
	/// "waterMelon".
	/// </summary>
	private const string kTagCherry = "cherry";
	private const string kTagSeven = "777";
	private const string kTagLemon = "lemon";
	private const string kTagWatermelon = "waterMelon";
	private const string kTagBell =  "bell";
	private const string kTagGrapes = "grapes";
	private const string kTagBar = "bar";

	static private mPoolPrize winningPrize;

	public static PrizeType currentPrizeType;
	// All references of machine, which is gameobject called UISlotReferences will be on this var at the beginning.	
	public static pSlotMachineReferences slotRefs = null;

	// this are the prize positions we are going use to show and check result.
	public static GameObject prizeSlot1 = null, prizeSlot2 = null, prizeSlot3 = null;

	/// <summary>
	/// betAmount is what a spin deducts from the selected currency, and betFactor multiplies every
	/// payout. They are set as a pair by UpdateBet or UpdateBetBucks from the matching index, where
	/// 1, 2 and 3 give factors 1, 2 and 4.
	/// </summary>
	public static int betGoldFactorIndex = 1, betBucksFactorIndex = 1, betFactor = 1, betAmount = 10;

	/// <summary>
	/// isSpinning stops SpinSlots from starting again and hides the pay table until GiveSpinReward
	/// clears it. isGoldBarSelected picks which currency is charged.
	/// </summary>
	public static bool isSpinning = false, isGoldBarSelected = true;

	private static int counter = 1;
	#endregion

	/// <summary>
	/// Each reel strip holds 20 entries, spelled the same as the tag constants. OnOpen appends the
	/// three strips to reelsList.
	/// </summary>
	public static string[] reelItems_1 = { "cherry", "777", "waterMelon", "grapes", "cherry", "lemon", "bell", "waterMelon", "cherry", "lemon",
		"grapes", "lemon", "cherry", "bell", "waterMelon", "bar", "cherry",
		"grapes", "waterMelon", "bell" };

	public static string[] reelItems_2 = {"cherry", "lemon", "grapes", "waterMelon", "bell", "lemon", "waterMelon",
		"grapes", "bell", "lemon", "cherry", "lemon", "waterMelon", "bar", "bell", "777", "lemon", "waterMelon", "bell",
		"grapes" };

	public static string[] reelItems_3 = {"cherry", "bell", "lemon", "waterMelon", "cherry", "grapes", "lemon", "waterMelon", 
		"bell", "bar", "lemon", "777", "bell", "waterMelon", "lemon", "cherry", "lemon", "waterMelon", "bell", "lemon" };

	/// <summary>
	/// Filled only by OnOpen, in the order reel 1, reel 2, reel 3.
	/// </summary>
	public static List<string[]> reelsList = new List<string[]>();

	/// <summary>
	/// The scale tween on the counter label that matches the last prize. PlayLabelAddAnim replays
	/// it, and it stays null until a prize or the consolation coins assign it.
	/// </summary>
	private static TweenScale currentScaleAnim = null;

	/// <summary>
	/// UpdateWinningStates branches on these values. The prize value has no branch there, so it
	/// only reaches the star animator.
	/// </summary>
	public enum PrizeType
	{
		Coins = 0,
		potions = 1,
		bucks = 2,
		goldbars = 3,
		spinTokens = 4,
		prize = 5,
		diamonds = 6
	}

	/// <summary>
	/// Entry point when the slot screen opens; every other method dereferences slotRefs, which is
	/// assigned here.
	/// </summary>
	public static void OnOpen()
	{
		// Appends the three strips on every call, so reelsList grows by three entries each time
		// the screen opens.
		reelsList.Add (reelItems_1);
		reelsList.Add (reelItems_2);
		reelsList.Add (reelItems_3);

		// Retrieve all game object references 
		GameObject references = GameObject.Find ("UISlotReferences");
		// GameObject.Find returns null when no active object has that name, and GetComponent on
		// null then throws, so the scene must contain an active UISlotReferences.
		slotRefs = references.GetComponent<pSlotMachineReferences> ();
		
		// Set start bet 
		betGoldFactorIndex = 1; 
		// Resets to the smallest gold bar bet (factor 1, cost 10), matching what UpdateBet gives
		// for index 1.
		betBucksFactorIndex = 1;
		betFactor = 1; 
		betAmount = 10;
		isGoldBarSelected = true; 

		// Needs cUI.activeId to already be slotMachine, or RefreshLabels leaves the labels
		// untouched.
		RefreshLabels();

		// Turn off animation for handle
		slotRefs.handleAnimation.enabled = false;

		// Update music when slot opens <- normal music there
		cAudio.UpdateMusicVolumeSlotScene( isSlotSceneStart:true );
		
		// Make sure the loading screen is hidden
		cLoadingView.Hide();
		SetSlotsPositions();
		SetNormalHeader();

		// Asks Unity to release assets no longer referenced; the unload runs asynchronously.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Restores the non-slot music level and stops any fireworks that PlayBigWinEffect started.
	/// </summary>
	public static void OnClose()
	{
		// Update music when changing scenes
		cAudio.UpdateMusicVolumeSlotScene( isSlotSceneStart:false );
		cFireworks.StopFireworks();
	}

	/// <summary>
	/// The touch blocker is shown together with the dialog so input behind it is blocked; the
	/// matching Hide method turns both off.
	/// </summary>
	public static void ShowMoreGoldBarsRequired()
	{
		NGUITools.SetActive( slotRefs.touchBlocker, true );
		NGUITools.SetActive( slotRefs.moreGoldBarDlg, true );
	}

	public static void ShowMoreBucksRequired()
	{
		NGUITools.SetActive( slotRefs.touchBlocker, true );
		NGUITools.SetActive( slotRefs.moreBuckBarDlg, true );
	}
	
	public static void HideMorePartyBucksDialog()
	{
		NGUITools.SetActive( slotRefs.touchBlocker, false );
		NGUITools.SetActive( slotRefs.moreBuckBarDlg, false );
	}

	public static void HideMoreGoldBarDialog()
	{
		NGUITools.SetActive( slotRefs.touchBlocker, false );
		NGUITools.SetActive( slotRefs.moreGoldBarDlg, false );
	}

	/// <summary>
	/// The label text chooses singular or plural from count, and the number itself goes into a
	/// separate label. For example, 1 gives "Diamond" and 2 gives "Diamonds".
	/// </summary>
	public static void ShowDiamondDialog(int count)
	{
		if(count > 1)
		{
			slotRefs.diamondlbl.text = "You Won     Diamonds.";
		}
		else
		{
			slotRefs.diamondlbl.text = "You Won     Diamond.";

		}


		slotRefs.diamondCounLbl.text = count.ToString ();
		NGUITools.SetActive( slotRefs.touchBlocker, true );
		NGUITools.SetActive( slotRefs.diamondDlg, true );
	}
	public static void HideDiamonddialog()
	{
		NGUITools.SetActive( slotRefs.touchBlocker, false );
		NGUITools.SetActive( slotRefs.diamondDlg, false );

	}

	/// <summary>
	/// Asks each reel's eRotateReel to show its start sprites, so the machine opens in its resting
	/// layout.
	/// </summary>
	private static void SetSlotsPositions()
	{
		for( int i = 0 ; i < slotRefs.reels.Length; i ++) {
			slotRefs.reels[i].GetComponent<eRotateReel>().SetStartSprites();
		}
	}

	/// <summary>
	/// The handle tween starts disabled in OnOpen, so the first pull enables it. Each pull then
	/// rewinds it to the beginning so it replays.
	/// </summary>
	public static void AnimateHandle()
	{
		if(!slotRefs.handleAnimation.enabled)
		{
			slotRefs.handleAnimation.enabled = true;
		}
		slotRefs.handleAnimation.ResetToBeginning();
	}

	/// <summary>
	/// Refreshes labels first so the balances checked below match what is shown. Calls made while a
	/// spin is running do nothing.
	/// </summary>
	public static void SpinSlots()
	{
		RefreshLabels ();
		if(!isSpinning)
		{
			SetNormalHeader();
			

			// The check is strict less-than, so a balance equal to the bet can still spin. For
			// example, 15 gold bars against a bet of 20 opens the gold bar dialog and charges
			// nothing.
			if(cMasterPrefs.Instance.GoldBars < betAmount && isGoldBarSelected ) 
			{
				// Show more gold bars required dialog
				ShowMoreGoldBarsRequired();

			}
			else if(cMasterPrefs.Instance.Dollars < betAmount && isGoldBarSelected == false ) 
			{
				ShowMoreBucksRequired();
			}
			else { 
				isSpinning = true;
				DisableButtons();

				if( cMasterPrefs.Instance.AfxSoundOn == true ) {
					NGUITools.SetActive( cAudio.references.ReelRolling , true );
				}

				// The bet is charged before the reels move, so the cost is paid whatever the
				// result. GiveSpinReward only adds to the balance.
				if(isGoldBarSelected)
				{
					cMasterPrefs.Instance.GoldBars -= betAmount;
				}
				else
				{
					cMasterPrefs.Instance.Dollars -= betAmount;
				}
			
				RefreshLabels();

				// This local holds the stop delay, not the static counter field. With three reels
				// the delays are 3, 3.5 and 4 seconds, so the reels stop left to right.
				float counter = 3f;
				// each reel spins at a random speed between 7 and 10, stopping half a second after the previous one.
				// models on reels are changing until stop finally.
				for(int i = 0; i < slotRefs.reels.Length; i++) {
					// Random.Range with float bounds can return any value from 7 up to and
					// including 10.
					float speed = Random.Range(7f, 10f);
					slotRefs.reels[i].GetComponent<eRotateReel>().StartSpin(speed,counter);
					counter += 0.5f;
				}

				cLeaderboards.ValidateSlotAchievement();
			}
		}
	}

	// After all spins are done, you will come here - function will choose winner , call it 
	public static void GiveSpinReward()
	{
		// Needs prizeSlot1..3 to reference objects with a UISprite. Their sprite names at this
		// moment decide the result.
		string prizeSlot1Name  = prizeSlot1.GetComponent<UISprite>().spriteName;
		string prizeSlot2Name = prizeSlot2.GetComponent<UISprite>().spriteName;
		string prizeSlot3Name = prizeSlot3.GetComponent<UISprite>().spriteName;

		// Unlocks the machine before any branch, so the early return for three lemons still
		// re-enables spinning.
		isSpinning = false;
		EnableButtons();
		bool isWin = false;

		// Both three prizes are same
		if(prizeSlot1Name == prizeSlot2Name && prizeSlot1Name == prizeSlot3Name) {
			// Three lemons return here, before any payout, the consolation coins or the win
			// header.
			if(prizeSlot1Name == kTagLemon) { // LEMON
				// LEMON - NOTHING
				return;
			} else if(prizeSlot1Name == kTagCherry) { // CHERRY
				isWin = true;

				// A payout is the base multiple times betFactor. For example, three cherries at
				// factor 2 pay 100 bucks, and three sevens at factor 4 pay 40000 coins.
				slotRefs.winPrizeCountLabel.text = ( 50 * betFactor ) + "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_PARTY_BUCK");
				
				UpdateWinningStates((50 * betFactor), PrizeType.bucks);
				currentPrizeType = PrizeType.bucks;
			} else if(prizeSlot1Name == kTagGrapes) { // GRAPES
				isWin = true;

				slotRefs.winPrizeCountLabel.text = ( 2000 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_COINS");
				
				UpdateWinningStates((2000 * betFactor), PrizeType.Coins);
				currentPrizeType = PrizeType.Coins;
			} else if(prizeSlot1Name == kTagBell) { // BELL
				isWin = true;

				slotRefs.winPrizeCountLabel.text = ( 5 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_KARMA_POTIONS");

				UpdateWinningStates((5 * betFactor), PrizeType.potions);
				currentPrizeType = PrizeType.potions ;
			} else if(prizeSlot1Name == kTagWatermelon) { // WATERMELON
				isWin = true;
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				slotRefs.winPrizeCountLabel.text = ( 5 * betFactor ) + "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_DIAMOND");
				
				UpdateWinningStates((5 * betFactor) , PrizeType.diamonds);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				currentPrizeType = PrizeType.diamonds;
			} else if(prizeSlot1Name == kTagBar) { // BAR
				isWin = true;
				slotRefs.winPrizeCountLabel.text = ( 500 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_PARTY_BUCK");
				UpdateWinningStates((500 * betFactor), PrizeType.bucks);
				currentPrizeType = PrizeType.bucks;
			} else if(prizeSlot1Name == kTagSeven) { // SEVEN
				isWin = true;
				slotRefs.winPrizeCountLabel.text = ( 10000 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_COINS");
				UpdateWinningStates((10000 * betFactor), PrizeType.Coins);
				currentPrizeType = PrizeType.Coins;
			}

			// Every triple except lemon reaches this point, so all of them get fireworks, both
			// sounds and all three slot highlights.
			PlayBigWinEffect();
			cAudio.PlaySound(cAudio.Sound.levelUp);
			cAudio.PlaySound(cAudio.Sound.applause);
			NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
			NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
		} else {
			// Pairs are checked in the order slots 1-2, 1-3, 2-3, with cherry tested before grapes
			// at each position. So cherry, cherry, grapes pays 1×betFactor diamonds and its grapes
			// earn nothing.
			if(prizeSlot1Name == prizeSlot2Name && prizeSlot1Name == kTagCherry) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 1 * betFactor ) +"X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_DIAMOND");

				UpdateWinningStates(( 1 * betFactor ), PrizeType.diamonds);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);

				currentPrizeType = PrizeType.diamonds;
			} else if(prizeSlot1Name == prizeSlot2Name && prizeSlot1Name == kTagGrapes) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 3 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_SPIN_TOKENS");

				UpdateWinningStates(( 3 * betFactor ) , PrizeType.spinTokens);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);

				currentPrizeType = PrizeType.spinTokens;
			} else if(prizeSlot1Name == prizeSlot3Name && prizeSlot1Name == kTagCherry) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 1 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_DIAMOND");

				UpdateWinningStates(( 1 * betFactor ), PrizeType.diamonds);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);

				currentPrizeType = PrizeType.diamonds;
			} else if(prizeSlot1Name == kTagGrapes && prizeSlot3Name == kTagGrapes) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 3 * betFactor )+ "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_SPIN_TOKENS");

				UpdateWinningStates(( 3 * betFactor ), PrizeType.spinTokens);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);

				currentPrizeType = PrizeType.spinTokens;
			} else if(prizeSlot2Name == prizeSlot3Name && prizeSlot2Name == kTagCherry) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 1 * betFactor ) + "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_DIAMOND");

				UpdateWinningStates(( 1 * betFactor ) , PrizeType.diamonds);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);

				currentPrizeType = PrizeType.diamonds;
			} else if(prizeSlot2Name == kTagGrapes && prizeSlot3Name == kTagGrapes) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 3 * betFactor ) + "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_SPIN_TOKENS");

				UpdateWinningStates(( 3 * betFactor ), PrizeType.spinTokens);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);

				currentPrizeType = PrizeType.spinTokens;
			} else if(prizeSlot1Name == kTagCherry || prizeSlot2Name == kTagCherry || prizeSlot3Name == kTagCherry) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
			
				// A cherry together with a grapes pays 25×betFactor coins. For example, cherry,
				// grapes, bell at factor 1 pays 25 coins and highlights slots 1 and 2.
				if(prizeSlot1Name == kTagGrapes || prizeSlot2Name == kTagGrapes || prizeSlot3Name == kTagGrapes) {
					slotRefs.winPrizeCountLabel.text = ( 25 * betFactor ) + "X";
					slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_COINS");
				
					UpdateWinningStates(( 25 * betFactor ), PrizeType.Coins);

					if(prizeSlot1Name == kTagCherry || prizeSlot1Name == kTagGrapes) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
					} 
					if(prizeSlot2Name == kTagCherry || prizeSlot2Name == kTagGrapes) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
					}
					if(prizeSlot3Name == kTagCherry || prizeSlot3Name == kTagGrapes) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
					}
				} else {
					slotRefs.winPrizeCountLabel.text = ( 15 * betFactor ) + "X" ;
					slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_COINS");
				
					UpdateWinningStates(( 15 * betFactor ), PrizeType.Coins);

					// Only one cherry can be present here, so the else-if chain highlights just
					// that slot.
					if(prizeSlot1Name == kTagCherry) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
					} else if(prizeSlot2Name == kTagCherry) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);

					} else if(prizeSlot3Name == kTagCherry) {
						NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
					}
					
				}
				currentPrizeType = PrizeType.Coins;
			} else if(prizeSlot1Name == kTagGrapes || prizeSlot2Name == kTagGrapes || prizeSlot3Name == kTagGrapes) {
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);

				slotRefs.winPrizeCountLabel.text = ( 15 * betFactor ) + "X";
				slotRefs.WinPrizeLabel.text = Localization.Get("KEY_SLOT_COINS");

				UpdateWinningStates(( 15 * betFactor ), PrizeType.Coins);
				if(prizeSlot1Name == kTagGrapes) {
					NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				} else if(prizeSlot2Name == kTagGrapes) {
					NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				} else if(prizeSlot3Name == kTagGrapes) {
					NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
				}
				currentPrizeType = PrizeType.Coins;
			}	
		
			else { // Nothing won -- consolation coins
				// A loss still credits the fixed consolation coins and bounces the coin label.
				// currentPrizeType keeps its previous value.
				cData.AddCoins(SLOT_LOSE_COIN_REWARDS);
				currentScaleAnim = slotRefs.lblCoins.gameObject.GetComponent<TweenScale>();
				PlayLabelAddAnim();
				
				RefreshLabels();
				isWin = false;
			}

		}
		// The win header, the win counter and the winning boxes are shown only here.
		// SetNormalHeader hides them again at the next spin.
		if(isWin) {
			NGUITools.SetActive(slotRefs.normalTitle, false);
			slotRefs.winTitle.SetActive(true);
			cMasterPrefs.Instance.SlotWinUsedCount++;
			NGUITools.SetActive(slotRefs.winningBoxes, true);

		}
	}
	
	/// <summary>
	/// Rewinds and enables whichever counter tween was chosen last. It does nothing while none has
	/// been chosen.
	/// </summary>
	public static void PlayLabelAddAnim( ) {
		if(currentScaleAnim != null) {
			currentScaleAnim.ResetToBeginning();
			currentScaleAnim.enabled = true;
		}
	}

	private static void PlayBigWinEffect() {
		cFireworks.isSlotFireWork = true;
		cFireworks.StartFireworks();
	}

	/// <summary>
	/// Writes the amount to the win label, credits the matching balance, and sets the header and
	/// icon sprites. It also points currentScaleAnim at the label for that currency.
	/// </summary>
	private static void UpdateWinningStates(int amount, PrizeType type) {
		slotRefs.winningLabel.text = amount.ToString();
		
		if(type == PrizeType.bucks) {
			cData.AddDollars(amount);
			UpdateWinHeaderSprite("win_bucks");
			slotRefs.winningSmallSprite.spriteName = "Icon_buck_small";	
			currentScaleAnim = slotRefs.lblBucks.gameObject.GetComponent<TweenScale>();
		} else if(type == PrizeType.Coins) {
			cData.AddCoins(amount);
			UpdateWinHeaderSprite("win_Coins");
			slotRefs.winningSmallSprite.spriteName = "Icon_coin_small";	
			currentScaleAnim = slotRefs.lblCoins.gameObject.GetComponent<TweenScale>();
		} else if(type == PrizeType.goldbars) {
			cData.AddGoldbars(amount);
			UpdateWinHeaderSprite("win_goldbars");
			slotRefs.winningSmallSprite.spriteName = "Icon_goldBar_Small";
			currentScaleAnim = slotRefs.lblGoldBars.gameObject.GetComponent<TweenScale>();
		} else if(type == PrizeType.potions) {
			cData.AddPotions(amount);
			UpdateWinHeaderSprite("Win_potions");
			slotRefs.winningSmallSprite.spriteName = "Icon_potion_small";	
			currentScaleAnim = slotRefs.lblPotion.gameObject.GetComponent<TweenScale>();
		} else if(type == PrizeType.spinTokens) {
			cData.AddSpinTokens(amount);
			UpdateWinHeaderSprite("win_spinTokens");
			slotRefs.winningSmallSprite.spriteName = "Icon_spinToken_small";	
			currentScaleAnim = slotRefs.lblTokens.gameObject.GetComponent<TweenScale>();
		} else if(type == PrizeType.diamonds) {
			cData.AddDiamond(amount);
			UpdateWinHeaderSprite("Win_Diamond");
			slotRefs.winningSmallSprite.spriteName = "Icon_diamond_small";	
			currentScaleAnim = slotRefs.lblDiamonds.gameObject.GetComponent<TweenScale>();
			// Diamond wins also open the diamond dialog with the same amount, which covers both
			// the pair-of-cherries and the triple-watermelon results.
			ShowDiamondDialog(amount);
		}
		// Runs for every prize type; PlayStarAnim later plays the animation for the type set here.
		slotRefs.starAnimator.SetWinAwardType(type);
		slotRefs.winningSmallSprite.MakePixelPerfect();
	}

	public static void PlayStarAnim( )
	{
		slotRefs.starAnimator.PlayStarAnim();
	}

	/// <summary>
	/// Both side boxes of the win header get the same sprite, and MakePixelPerfect resizes them to
	/// its native size.
	/// </summary>
	private static void UpdateWinHeaderSprite(string sprite) {
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.spriteName = sprite;
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.spriteName = sprite;

		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.MakePixelPerfect();
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.MakePixelPerfect();
	}
	
	/// <summary>
	/// Restores the idle header: it resets the win animation, hides every highlight and the win
	/// boxes, and clears the win counter to "00".
	/// </summary>
	private static void SetNormalHeader() {
		
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().resetStates();
		NGUITools.SetActive(slotRefs.winningBoxes, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_1, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_2, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_3, false);
		NGUITools.SetActive(slotRefs.normalTitle, true);
		NGUITools.SetActive(slotRefs.winTitle, false);
		slotRefs.winningLabel.text = "00";
	}


	/// <summary>
	/// Locks the bet, spin and pay table buttons for the length of a spin; EnableButtons in
	/// GiveSpinReward undoes it.
	/// </summary>
	private static void DisableButtons() {
		slotRefs.betGoldBarsButton.isEnabled = false;
		slotRefs.betBucksButton.isEnabled = false;
		slotRefs.spinButton.isEnabled = false;
		slotRefs.payTableBtn.isEnabled = false;
	}

	private static void EnableButtons() {
		slotRefs.betGoldBarsButton.isEnabled = true;
		slotRefs.betBucksButton.isEnabled = true;
		slotRefs.spinButton.isEnabled = true;
		slotRefs.payTableBtn.isEnabled = true;
	}

	/// <summary>
	/// Nothing is written unless the slot UI is the active screen and the references and diamond
	/// label exist, so it can be called from anywhere.
	/// </summary>
	public static void RefreshLabels( ) {
		if( cUI.activeId == cUI.UI.slotMachine && slotRefs != null && slotRefs.lblDiamonds != null )
		{
			slotRefs.lblDiamonds.text = cMasterPrefs.Instance.Diamonds.ToString( );
			slotRefs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString( );
			slotRefs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString( );
			slotRefs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString( );
			slotRefs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString( );
			slotRefs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString( );
			slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
			slotRefs.lblBetAmount.text = betAmount.ToString();			
		}
	}

	/// <summary>
	/// The caller advances betGoldFactorIndex; any value above 3 wraps to 1. Index 3 gives factor 4
	/// at a cost of 40, and values of 1 or less give factor 1 at a cost of 10.
	/// </summary>
	public static void UpdateBet() {

		// The wrap resets both the index and the bet, so the next cycle starts again from the
		// cheapest bet.
		if(betGoldFactorIndex > 3) {
			betGoldFactorIndex = 1;

			betFactor = 1;
			betAmount = 10; 
		} else if(betGoldFactorIndex == 3) {
			betFactor = 4;
			betAmount = 40; 
		} else if(betGoldFactorIndex == 2) {
			betFactor = 2;
			betAmount = 20; 
		}
		else if(betGoldFactorIndex <= 1) {
			betFactor = 1; 
			betAmount = 10;
		}

		slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
		slotRefs.lblBetAmount.text = betAmount.ToString();

		slotRefs.betMode.spriteName = "Icon_goldBar_Small";	
		slotRefs.betModeTotal.spriteName = "Icon_goldBar_Small";	

		if(isGoldBarSelected == false) {
			
			isGoldBarSelected = true;
			RefreshLabels();
		}
	}

	/// <summary>
	/// Same cycle as UpdateBet but at half the cost: index 1, 2 and 3 give costs 5, 10 and 20 bucks
	/// with factors 1, 2 and 4. It also switches the mode to bucks.
	/// </summary>
	public static void UpdateBetBucks() {
		
		if(betBucksFactorIndex > 3) {
			betBucksFactorIndex = 1;
			
			betFactor = 1;
			betAmount = 5; 
		} else if(betBucksFactorIndex == 3) {
			betFactor = 4;
			betAmount = 20; 
		} else if(betBucksFactorIndex == 2) {
			betFactor = 2;
			betAmount = 10; 
		}  
		else if(betBucksFactorIndex <= 1) {
			betFactor = 1; 
			betAmount = 5;
		}

		slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
		slotRefs.lblBetAmount.text = betAmount.ToString();
		slotRefs.betMode.spriteName = "Icon_buck_small";
		slotRefs.betModeTotal.spriteName = "Icon_buck_small";

		if(isGoldBarSelected == true) {
			isGoldBarSelected = false;
			RefreshLabels();
		}
	}

	private static void UpdateTableSpecificTextures( ) {

	}

	/// <summary>
	/// Blocked during a spin, so the pay table cannot open over moving reels.
	/// </summary>
	public static void ShowPayTableDlg() {
		if(isSpinning == false) {
			slotRefs.payTableDlgController.ShowPayTableDlg();
		}

	}

	public static void HidePayTableDlg() {
		slotRefs.payTableDlgController.HidePayTableDlg();
	}

	/// <summary>
	/// Rewinds, enables and plays the tween forward, so each call restarts the highlight from its
	/// first frame.
	/// </summary>
	public static void HighlightComingSoon() {
		slotRefs.comingSoonAnim.ResetToBeginning();
		slotRefs.comingSoonAnim.enabled = true;
		slotRefs.comingSoonAnim.Play(true);
	}

	private static void StartSimulation(bool isWin, string prize, string prizeSlot1Name, string prizeSlot2Name, string prizeSlot3Name) {
	}
}
