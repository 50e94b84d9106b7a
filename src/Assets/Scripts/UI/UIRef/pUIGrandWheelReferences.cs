/*
 * Holds the grand wheel screen's references: currency labels, the spinner and spin button, ocean
 * and jungle variants of the wheel and its backgrounds, the won dialog parts, the prize box and
 * the newsfeed objects. It also drives its own background clouds. runCloud places a cloud at the
 * right edge and adds a position tween that glides it to the left edge. When the tween finishes,
 * NGUI calls onFinish by name on this object, and onFinish starts the cloud again, so each cloud
 * loops forever.
 */
using System.Collections.Generic;
using UnityEngine;

public class pUIGrandWheelReferences : MonoBehaviour
{
	//
	// to deactivate while opening dlgGroup
	//
	public List<GameObject> defaultDeactivationList;
	public UILabel wheel_title;
	public GameObject  dialogGroup;
	public GameObject  btnClose;
	
	public GameObject  btnBuyTokens;
	
	public UILabel  lblSpinTokens;
	public UILabel  lblCoins;
	public UILabel  lblBucks;
	public UILabel  lblGoldBar;
	public UILabel  lblDiamond;
	
	public GameObject  imgWheelSpinner;
	public UIImageButton  btnSpin;
	
	public GameObject  img_notch;
	public GameObject  img_notch_mega;
	
	// Wheel element and positions
	public GameObject  wheelCircleBgFortuneOcean;
	
	//
	// WON INDICATOR
	//
	public GameObject  dlg_bg;
	public GameObject  dlg_shade;
	public GameObject  dlg_won_caption;
	public GameObject  dlg_btn_ok;
	public GameObject  dlg_btn_ok_sprite;
	public GameObject  dlg_caption_tokens;
	public GameObject  dlg_icon_token_left;
	public GameObject  dlg_icon_token_right;
	public GameObject  dlg_btn_cancel;
	public GameObject  dlg_lbl_item_title;
	
	/// <summary>
	/// The won dialog has matching left and right icon objects for each currency, shown one pair at
	/// a time by the code that uses them.
	/// </summary>
	public GameObject  dlg_left_coins;
	public GameObject  dlg_left_dollars;
	public GameObject  dlg_right_coins;
	public GameObject  dlg_right_dollars;
	public GameObject dlg_icon_left_GoldBar;
	public GameObject dlg_icon_right_GoldBar;
	public GameObject dlg_icon_left_Diamonds;
	public GameObject dlg_icon_right_Diamonds;

	public GameObject  dlg_tokens_ok;
	public GameObject  dlg_tokens_ok_sprite;
	
	public UISprite  dlg_right_prize;
	public UISprite  dlg_left_prize;
	
	public GameObject  oceanHeaderFooterParent;
	public GameObject  jungleHeaderFooterParent;
	
	// Wheel
	public GameObject wheelOcean;
	public GameObject wheelJungle;
	
	// Close btn
	public GameObject CloseBtn;
	
	// cameras
	public Camera UICamera;
	
		
	// swipe to spin
	public UISprite swipeToSpin;
	public UISprite grandBottomBg;
	public UISprite megaBottomBg;
	
	public UISprite tokenIcon;
	public UISprite getMoreInforBg;
	
	
	//bgelements
	public GameObject oceanTableBgElements;
	public GameObject jungleTableBgElements;
	
	public GameObject prizeBox;
	public GameObject prizeBoXPrefab;
	public GameObject prizeBoxParent;
	public GameObject Prize2D;
	public UISprite prizeSprite;


	/// <summary>
	/// A component reference rather than a GameObject, so callers reach its methods directly.
	/// </summary>
	public eStarsTrailWheel starAnimator;
	
	public GameObject diamondDialog;
	public UILabel diamondCount;
	public UILabel you_Win_description;
	public UISprite[] cloudSprites;
	
	public GameObject winBg;
	
	//newsfeed changes
	public GameObject newsFeedSpinSlot;
	
	//newsfeed video
	public GameObject newsFeedVideo;
	public GameObject newsFeedVideoButton;
	
	/// <summary>
	/// Restarts one cloud's trip from x = 470 to x = -470. The y and z values are kept, so a cloud
	/// at (120, 80, 0) jumps to (470, 80, 0) and glides to (-470, 80, 0).
	/// </summary>
	public void runCloud(GameObject cloudSprite, bool isFirstRun = false)
	{
		// Removes any previous tween so that two tweens never fight over the position. Destroy is
		// deferred to the end of the frame, so the old component still exists while the new one is
		// added.
		TweenPosition tweenPos = cloudSprite.GetComponent<TweenPosition>();
		if(tweenPos != null)
			Destroy(tweenPos);
		cloudSprite.transform.localPosition = new Vector3(470,cloudSprite.transform.localPosition.y,cloudSprite.transform.localPosition.z);
		TweenPosition tween = cloudSprite.AddComponent<TweenPosition>();
		// On the first run the cloud starts moving at once; on later runs it waits a random delay
		// first.
		if(!isFirstRun)
			tween.delay = Random.Range(4f,1f);
		// Each trip takes a random 20 to 30 seconds, so clouds drift at different speeds.
		tween.duration = Random.Range(20f,30f);
		tween.from = cloudSprite.transform.localPosition;
		tween.to = new Vector3(-470,cloudSprite.transform.localPosition.y,cloudSprite.transform.localPosition.z);	   
		// The finish callback is looked up by the name onFinish on this object, so renaming that
		// method ends the loop.
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "onFinish";
		tween.Play(true);
		
	}
	
	/// <summary>
	/// Restarts the cloud that the finished tweener was moving, with a delay, which keeps the loop
	/// going.
	/// </summary>
	public void onFinish(UITweener tweener)
	{
		runCloud(tweener.gameObject,false);
	}
	
}
