/*
 * Holds the ad switches that UmengDelegate sets from the downloaded settings, answers whether each
 * ad placement may show, and passes show requests on to YouMiAdsManager. All switches start false,
 * so nothing counts as available until the settings arrive. This class and YouMiAdsManager reach
 * each other through getInstance, so both must have awoken before these methods run.
 */
using UnityEngine;

public class mmAdsManager : MonoBehaviour {
    private bool _vedioAdsSwitchOn = false;
    private bool _menuSpotSwitchOn = false;
    private bool _mainSpotSwitchOn = false;     //原点击弹
    private bool _mainWelcomeSpotSwitchOn = false; // 欢迎弹
    private bool _mainTimeSpotSwitchOn = false; // 时间弹
    private bool _questSpotSwithOn = false;
    private bool _integralWallSwitchOn = false;
    private static mmAdsManager _instance = null;

    /// <summary>
    /// Returns the last awakened instance, or null if none has.
    /// </summary>
    public static mmAdsManager getInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        setReceiver();
    }

    private void setReceiver()
    {
    }

    public bool vedioAdsSwitchOn
    {
        get
        {
            return _vedioAdsSwitchOn;
        }
        set
        {
            _vedioAdsSwitchOn = value;
        }
    }

    public bool menuSpotSwitchOn
    {
        get
        {
            return _menuSpotSwitchOn;
        }
        set
        {
            _menuSpotSwitchOn = value;
        }
    }

    public bool mainSpotSwitchOn
    {
        get
        {
            return _mainSpotSwitchOn;
        }
        set
        {
            _mainSpotSwitchOn = value;
        }
    }

    public bool mainWelcomeSpotSwitchOn
    {
        get
        {
            return _mainWelcomeSpotSwitchOn;
        }
        set
        {
            _mainWelcomeSpotSwitchOn = value;
        }
    }

    public bool mainTimeSpotSwitchOn
    {
        get
        {
            return _mainTimeSpotSwitchOn;
        }
        set
        {
            _mainTimeSpotSwitchOn = value;
        }
    }

    public bool questSpotSwithOn
    {
        get
        {
            return _questSpotSwithOn;
        }
        set
        {
            _questSpotSwithOn = value;
        }
    }
    public bool integralWallSwitchOn
    {
        get
        {
            return _integralWallSwitchOn;
        }
        set
        {
            _integralWallSwitchOn = value;
        }
    }

    /// <summary>
    /// Each placement check needs its own switch and IsInterstitialAvaliable; the latter also needs
    /// a level above 2 and the splash being available.
    /// </summary>
    public bool IsMenuSpotAvaliable()
    {
        return menuSpotSwitchOn && IsInterstitialAvaliable();
    }

    public bool IsMainSpotAvaliable()
    {
        return mainSpotSwitchOn && IsInterstitialAvaliable();
    }

    public bool IsMainWelcomeSpotAvaliable()
    {
        return mainWelcomeSpotSwitchOn && IsInterstitialAvaliable();
    }

    public bool IsMainTimeSpotAvaliable()
    {
        return mainTimeSpotSwitchOn && IsInterstitialAvaliable();
    }

    public bool IsQuestSpotAvaliable()
    {
        return questSpotSwithOn && IsInterstitialAvaliable();
    }

    public bool IsVideoAdsAvailable()
    {
        // Ties video to the current store's switch. For a channel without its own case in
        // IsStoreAdsSwitchOn, that switch is vedioAdsSwitchOn itself, so the check reduces to this
        // one flag.
        return vedioAdsSwitchOn && mmPlatformManager.getInstance().IsStoreAdsSwitchOn();
    }

    public bool IsInterstitialAvaliable()
    {
        // Level 3 is the first that passes; at level 2 this returns false without asking
        // YouMiAdsManager.
        bool testFlag = cMasterPrefs.Instance.Level > 2;
        if (!testFlag)
        {
            return false;
        }
        return YouMiAdsManager.getInstance().IsSplashAvilable();
    }

    //播放视频广告
    public void ShowVideoAds()
    {
        YouMiAdsManager.getInstance().ShowVideo();
    }

    //播放插屏广告
    public void ShowInterstitialAds()
    {
        // showSplashView checks the level, the platform and the store switch, but not the
        // placement switches, so those are honoured only when the caller tests them first.
        YouMiAdsManager.getInstance().showSplashView();
    }


    //插屏广告准备完成
    public bool IsInterstitialAdsReady()
    {
        return YouMiAdsManager.getInstance().IsSplashAvilable();
    }

    //视频广告是否准备好
    public bool IsVedioAdsReady()
    {
        return YouMiAdsManager.getInstance().IsAdsAvilable();
    }

    public bool IsIntegralWallAvaliable()
    {
        // Unlike YouMiAdsManager.IsintegralWallAvilable, this does not ask the Java side whether
        // ads are ready.
        return mmPlatformManager.getInstance().IsStoreAdsSwitchOn() && integralWallSwitchOn;
    }
    public void ShowIntegralWall()
    {
        YouMiAdsManager.getInstance().showIntegralWall();
    }
    

    //清除积分
    public void clearPoint(string param)
    {
        // Handled the same way as YouMiAdsManager.clearPoints: int.Parse throws on non-numeric
        // text, and only positive amounts show a notification.
        int points = int.Parse(param);
        if (points > 0)
        {
            cLabNotification.showOfferNotification(points, cLabNotification.OfferType.coins);
        }
    }
}
