using UnityEngine;

// The instant karma dialog's buy button, shown with no potion left: to the shop's potions.
public class eInstantKarmaBuyClick : MonoBehaviour
{
	void OnClick()
	{
		cShop.SetCameraSnap(ShopCameraSnapTabs.snapPotions);
		cUI.SetUI(cUI.UI.shop);
	}
}
