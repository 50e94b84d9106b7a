/*
 * Drives the free rewarded-video part of the shop. OnOpen logs analytics and refreshes the shop
 * labels and banner. ShowVideo records whether the video pays spin tokens and asks the ads manager
 * to play one. The success, unavailable and failure callbacks then react to the result. spinReward
 * is the state shared between ShowVideo and the success callback.
 */
using UnityEngine;

public static class cFreeShop 
{
#region PRIVATE_MEMBERS
	public enum RewardType 
    { 
        bucks, 
        token,
        coin
    }
	
	private const int coinRewards 				= 10;
	private const int otherRewards 				= 1;
	private static string flurryAdSpace 		= string.Empty;
#endregion //PRIVATE_MEMBERS
	
#region PUBLIC_MEMBERS
	public const int kVideoSeenCoinsReward 		= 15;
	public const int kVideoSeenBucksReward 		= 1;
	public const int kVideoSeenSpinTokenReward 	= 1;
#endregion //PUBLIC_MEMBERS

#region PRIVATE_PROPERTIES
	private static bool flurryVideoAvailable;
	private static bool adColonyVideoAvailable;
    private static RewardType rewardType;
	private static bool spinReward			   = false;
#endregion //PRIVATE_PROPERTIES

#region PUBLIC_PROPERTIES
	public static bool interstitialAdsRecieved = false;
#endregion //PUBLIC_PROPERTIES

#region PUBLIC_FUNCTIONS
	public static void OnOpen()
	{
		cAnalyticsInterface.BankFree();
		
		cShop.RefreshLabels();
		
		//Sale Banner
		cShop.SetFreeShopDefaultBanner(!cShop.isBundleEnabled);
	}
	
	public static void ShowVideo(bool isSpinReward = false)
	{			
		// This value persists until the next ShowVideo, so the success callback pays whatever kind
		// was last requested.
		spinReward = isSpinReward;
		mmAdsManager.getInstance().ShowVideoAds();
	}
	
	public static void GiveRewardOnVideoSuccess()
	{
		if(spinReward)
		{
			// A spin video pays 1 token; otherwise, 15 coins.
			cLabNotification.showOfferNotification(kVideoSeenSpinTokenReward, cLabNotification.OfferType.tokens);
		}
		else
		{
			cLabNotification.showOfferNotification(kVideoSeenCoinsReward, cLabNotification.OfferType.coins);
		}
		
		// Analytics gets the same amount that was shown in the notification.
		cAnalyticsInterface.BankFreeEarned("Video Rewards", spinReward ? "Spin Tokens" : "Coins", spinReward ? kVideoSeenSpinTokenReward : kVideoSeenCoinsReward);
	}
	
	public static void NoVideoAvailable()
	{
		cHudDialogs.ShowVideoNotAvailableDlg();
	}
	
	public static void NoInternetAccess()
	{
	}
	
	public static void RewardFailed()
	{
		cHudDialogs.ShowRewardNotAvailableDlg();
	}
#endregion //PUBLIC_FUNCTIONS
}
