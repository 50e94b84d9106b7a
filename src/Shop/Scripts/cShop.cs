/*
 * Static access to the shop screen: its references are found by object name on first use and
 * dropped by OnClose, so a reopened shop is looked up anew. A tab asked for before the screen
 * exists waits in cameraSnap and is applied at that lookup. A tab asked for while the screen is
 * open is applied at once.
 */
using UnityEngine;

public enum ShopCameraSnapTabs
{
	none = -1,
	snapCoins,
	snapBucks,
	snapTokens,
	snapPotions,
	snapGoldBars
}

public static class cShop
{
	private static pUIShopReferences refs;
	private static ShopCameraSnapTabs cameraSnap = ShopCameraSnapTabs.none;

	// A sale bundle is on show in the shop.
	public static bool isBundleEnabled
	{
		get { return NGUITools.GetActive(Refs.iBundle) || NGUITools.GetActive(Refs.eBundle); }
	}

	// The open shop's references; found once it is on screen, when the camera goes to the tab asked for.
	private static pUIShopReferences Refs
	{
		get
		{
			if (refs == null)
			{
				refs = GameObject.Find("UIShopReferences").GetComponent<pUIShopReferences>();
				SnapCamera();
			}
			return refs;
		}
	}

	public static void OnClose()
	{
		refs = null;
	}

	public static void RefreshLabels()
	{
		pUIShopReferences r = Refs;
		r.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
		r.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
		r.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
		r.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
		r.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
	}

	public static void SetFreeShopDefaultBanner(bool show)
	{
		NGUITools.SetActive(Refs.freeShopDefaultBanner, show);
	}

	public static void SetCameraSnap(ShopCameraSnapTabs tab)
	{
		cameraSnap = tab;
		if (refs != null)
		{
			SnapCamera();
		}
	}

	private static void SnapCamera()
	{
		if (cameraSnap == ShopCameraSnapTabs.none)
		{
			return;
		}
		Vector3 cam = refs.camera.transform.position;
		// The enum value indexes tabTitles, so their orders must match; none (-1) has already
		// returned above.
		Vector3 tab = refs.tabTitles[(int)cameraSnap].transform.position;
		SpringPosition.Begin(refs.camera.gameObject, new Vector3(cam.x, tab.y, cam.z), 10f).worldSpace = true;
		// Cleared so a later lookup does not snap again.
		cameraSnap = ShopCameraSnapTabs.none;
	}
}
