using UnityEngine;

// The ad SDK is on the device only (YouMiAdsManager reaches it on Android).
public class eFreeShopVideoClick : MonoBehaviour
{
	void OnClick()
	{
		if (Application.platform == RuntimePlatform.Android && mmAdsManager.getInstance().IsVideoAdsAvailable() && mmAdsManager.getInstance().IsVedioAdsReady())
		{
			cFreeShop.ShowVideo();
		}
		else
		{
			cFreeShop.NoVideoAvailable();
		}
	}
}
