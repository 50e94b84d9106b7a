using UnityEngine;

public static partial class World
{
	// The game's services on one permanent object: the server link (found as Singleton), the online settings,
	// the ad switches and timer, analytics; and the crash dialog's buttons.
	static void BuildServices()
	{
		GameObject services = Keep(Make("Services"));
		services.AddComponent<cServerController>();
		services.AddComponent<mmPlatformManager>();
		services.AddComponent<mmAdsManager>();
		services.AddComponent<YouMiAdsManager>();
		services.AddComponent<YouMiTimer>();
		services.AddComponent<UmengDelegate>();
		services.AddComponent<cUnityAnalytics>();
		Transform crash = GameObject.Find("permanentUI").GetComponent<AppstateHelper>().crashDialogue.transform;
		Make("crashSubmit", crash).AddComponent<eCrashSubmitClick>();
		Make("crashCancel", crash).AddComponent<eCrashCancelClick>();
	}
}
