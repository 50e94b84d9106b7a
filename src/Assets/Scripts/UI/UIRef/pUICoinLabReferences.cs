/*
 * Holds inspector-assigned references for the coin lab screen: the slot sets, tabs and backgrounds
 * for the coin, karma and special categories, the scroll view and its cameras, the need-dollars
 * and need-recipe dialogs, the info dialog, and the karma power labels. It contains no logic, and
 * any slot left empty stays null.
 */
using System.Collections.Generic;
using UnityEngine;

public class pUICoinLabReferences : MonoBehaviour
{
	public List<GameObject> defaultDeactivationList;	// to deactivate while opening dlgGroup

	/// <summary>
	/// The coin, karma and special categories each have their own slot list, tab and background,
	/// matched by name only.
	/// </summary>
	public List<GameObject> coin_slot_set;
	public List<GameObject> karma_slot_set;
	public List<GameObject> special_slot_set;
	public GameObject tab_coins;
	public GameObject tab_karma;
	public GameObject tab_special;
	public GameObject bg_coins ;
	public GameObject bg_karma;
	public GameObject bg_special;
	
	public UISprite back_button_bg;	
	public UISprite bgGlowLeft;
	public UISprite bgChessTexture;	
	
	public GameObject scroll_view_panel;
	public UIDraggableCamera draggable_camera;
	public UILabel dollars;	
	public UIPanel main_panel;
	public UIPanel scroll_panel;
	
	/// <summary>
	/// Each need dialog is split into an array of plain parts and an array of tweenable parts.
	/// </summary>
	public GameObject[] dlgNeedDollarsRegular;	
	public GameObject[] dlgNeedDollarsTweenables;
	public GameObject[] dlgNeedRecipeRegular;	
	public GameObject[] dlgNeedRecipeTweenables;	
		
	public UICamera camBackground;	
	public UICamera camScroller;

	public GameObject shinePrefab;
	public BoxCollider scrollDetector;
	
	public GameObject infoText;
	public GameObject infoDlgBg;
	public GameObject infoDialog;
	public GameObject backBtn;
	
	// karma powers
	public UISprite karmaSprite_7;
	public UISprite karmaSprite_8;
	public UISprite karmaSprite_9;
	
	/// <summary>
	/// Each label pairs with the sprite above it that has the same number suffix.
	/// </summary>
	public UILabel karmaLabel_7;
	public UILabel karmaLabel_8;
	public UILabel karmaLabel_9;
}
