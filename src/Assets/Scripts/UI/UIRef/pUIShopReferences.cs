/*
 * Holds the shop screen's references: currency labels, bundle layouts, free shop cells for each
 * platform, tab and cell arrays for each currency, header variants, scroll bounds and detectors.
 * It contains no logic.
 */
using UnityEngine;

public class pUIShopReferences : MonoBehaviour
{
	public UILabel lblBucks;
	public UILabel lblCoins;
	public UILabel lblTokens;
	public UILabel lblPotion;
	public UILabel lblGoldBars;
	public UILabel lblfreeShopCoins;
	public GameObject banner20;
	
	public GameObject banner;
	
	public GameObject dlgGroup;
	
	public GameObject txtError;
	public GameObject txtInternet;
	public GameObject txtSettings;
	
	public GameObject scrollUI;
	public GameObject offerWallUI;

	public UICamera dragComp;
	
	/// <summary>
	/// The two bundle layouts differ: iBundle pairs coins with two image and label items, while
	/// eBundle has a fixed label for each currency.
	/// </summary>
	public GameObject iBundle ;
	
	public UILabel iBundleItemLblCoins ;
	
	public UISprite iBundleItemImg2 ;
	public UILabel iBundleItemLbl2 ;
	public UISprite iBundleItemImg3 ;
	public UILabel iBundleItemLbl3 ;
	
	public UILabel iBundleItemLblPrice;
	
	public GameObject eBundle;
	
	public UILabel eBundleItemLblCoins;
	public UILabel  eBundleItemLblBucks ;
	public UILabel  eBundleItemLblPotions ;
	public UILabel  eBundleItemLblTokens ;
	public UILabel  eBundleItemLblPrice ;
	
	/// <summary>
	/// The free shop cell and the scroll item lists come in Android and iOS variants, kept side by
	/// side so either platform's set can be chosen.
	/// </summary>
	public GameObject cellFreeShop;
	public GameObject cellFreeShopAndroid;
	public GameObject cellFreeShopIos;
	
	public GameObject android_scroll_items;
	public GameObject ios_scroll_items;
	
	
	
	/// <summary>
	/// Each currency has an array of tab references and an array of cell objects, matched by name
	/// across coins, bucks or dollars, tokens, potions and gold bars.
	/// </summary>
	public pShopTabRef[] coinsTabs;
	public pShopTabRef[] bucksTabs;
	public pShopTabRef[] TokensTabs;
	public pShopTabRef[] potionsTabs;
	public pShopTabRef[] goldBarsTabs;
	
	public GameObject  countsGroup;
	public UISprite title;
	
	public UISprite glow_right;
	
	public UICamera camera;
	
	// Option Area
	public GameObject oceanHeaderFooterParent;
	public GameObject jungleHeaderFooterParent;
	
	public GameObject backBtn;
	
	public GameObject[] tabTitles;
	
	public GameObject[] coinCells ;
	public GameObject[] dollarCells;
	public GameObject[] spinTokenCells;
	public GameObject[] potionCells;
	public GameObject[] goldBarCells;
	
	/// <summary>
	/// Two corner objects that mark the top-left and bottom-right bounds of an area.
	/// </summary>
	public GameObject bottomRightBound;
	public GameObject topLeftBound;

	public GameObject eventBundleParent;
	public GameObject EventBgStrips;
	
	public GameObject scrollDetector;
	
	public GameObject freeShopDefaultBanner;
}
