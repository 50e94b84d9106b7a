/*
 * Wraps a Java-side ad singleton for video, splash and offer-wall ads, gating some calls on
 * mmAdsManager switches, the player's level and mmPlatformManager's store switch. Awake creates
 * the Java handles only on Android. On other platforms the null-guarded checks therefore report no
 * ads. Native results come back through GiveReward and clearPoints.
 */
using UnityEngine;

public class YouMiAdsManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the Java handles outlive a scene reload and a later Awake reuses them instead of
    /// fetching them again.
    /// </summary>
    static AndroidJavaClass agent;
    static AndroidJavaObject ymInstance;
    public static event System.Action GetReward;
    public static event System.Action NoVideo;

    string JAVACLASS = "com.raldetro.zombie.YouMiAdsManager";

    private static YouMiAdsManager _instance = null;
    public static YouMiAdsManager getInstance() {
        // Logs, rather than throws, when no instance has awoken; the caller still receives null.
        if (_instance == null)
            Debug.Log("null YouMiAdsManager isntance ");
        return _instance;
    }

    void Awake() {
        _instance = this;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (agent == null)
            {
                agent = new AndroidJavaClass(JAVACLASS);
            }
            if (ymInstance == null)
            {
                ymInstance = agent.CallStatic<AndroidJavaObject>("getInstance");
            }
            SetReceiver();
        }
    }

    public void ShowVideo()
    {
        // Does nothing off Android, where ymInstance stays null.
        if (ymInstance != null)
        {
            ymInstance.Call("showVideo");
        }
    }

    public bool IsAdsAvilable()
    {
        return IsYoumiAvilable();
    }

    public bool IsYoumiAvilable()
    {
        // The null test short-circuits before the Java call, giving false off Android.
        return ymInstance != null && ymInstance.Call<bool>("isAvaliable");
    }
    public bool IsintegralWallAvilable()
    {
        return mmAdsManager.getInstance().integralWallSwitchOn && IsYoumiAvilable();
    }

    public bool IsMenuSpotAvilable()
    {
        return mmAdsManager.getInstance().menuSpotSwitchOn && IsYoumiAvilable();
    }

    public bool IsSplashAvilable()
    {
        return IsYoumiAvilable();
    }

    public void showSplashView()
    {
        // Shows only above level 2, on Android, and with the current store's ad switch on. Awake
        // always sets ymInstance on Android, so it is not null-checked here.
        if (cMasterPrefs.Instance.Level > 2)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (mmPlatformManager.getInstance().IsStoreAdsSwitchOn())
                {
                    ymInstance.Call("showSplashView");
                }
            }
        }
    }

    public void showIntegralWall()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ymInstance.Call("showIntegralWall");
        }
    }
    void SetReceiver()
    {
        ymInstance.Call("setUnityReceiver", transform.name);
    }

    public void NoAdsAvaliable()
    {
    }

    public void GiveReward()
    {
        Debug.Log("YouMiAdsManager - give reward");
        cFreeShop.GiveRewardOnVideoSuccess();
    }

    public void clearPoints(string param)
    {
        // int.Parse throws on text that is not a whole number; zero or negative points show
        // nothing.
        int points = int.Parse(param);
        if (points > 0)
        {
            cLabNotification.showOfferNotification(points, cLabNotification.OfferType.coins);
        }
    }
}
