using UnityEngine;

public class pSlotMachineReferences : MonoBehaviour
{
	public GameObject[] reels;
	public TweenRotation handleAnimation;
	public TweenScale comingSoonAnim;

	public UIImageButton spinButton;
	public UIImageButton betGoldBarsButton;
	public UIImageButton betBucksButton;
	public UIImageButton payTableBtn;

	public UILabel lblCoins;
	public UILabel lblBucks;
	public UILabel lblGoldBars;
	public UILabel lblTokens;
	public UILabel lblPotion;
	public UILabel lblDiamonds;
	public UILabel lblBetFactorCountMachine;
	public UILabel lblBetAmount;
	public UISprite betMode;
	public UISprite betModeTotal;

	// Header
	public GameObject normalTitle;
	public GameObject winTitle;
	public GameObject winningBoxes;
	public UILabel winningLabel;
	public UILabel winPrizeCountLabel;
	public UILabel WinPrizeLabel;
	public UISprite winningSmallSprite;
	public GameObject winningSlotAnimation_1;
	public GameObject winningSlotAnimation_2;
	public GameObject winningSlotAnimation_3;
	public eStarsTrailSlot starAnimator;

	// Dialogs
	public GameObject touchBlocker;
	public GameObject moreGoldBarDlg;
	public GameObject moreBuckBarDlg;
	public GameObject diamondDlg;
	public UILabel diamondlbl;
	public UILabel diamondCounLbl;
	public ePayTableDlgController payTableDlgController;
}
