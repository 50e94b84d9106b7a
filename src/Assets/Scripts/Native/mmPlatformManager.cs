/*
 * Keeps one ads switch per distribution channel, and a slot-machine switch for a few channels.
 * UmengDelegate.onlineConfigureUpdated overwrites every one of them after the settings download,
 * with an absent key giving false. IsStoreAdsSwitchOn and IsStoreSlotMachineSwitchOn read the
 * current channel id from mmSDKDelegate and return that channel's switch, so the answer can change
 * once the settings load even though the channel does not. Both lookups need an mmSDKDelegate
 * instance, and the ads lookup's fallback also needs mmAdsManager.
 */
using UnityEngine;


/// <summary>
/// All backing fields start false, and the properties below only read and write them without side
/// effects, so setting one affects only later checks.
/// </summary>
public class mmPlatformManager : MonoBehaviour
{
    // store
    private bool _miAdsSwitchOn = false;
    private bool _vivoAdsSwitchOn = false;
    private bool _oppoAdsSwitchOn = false;
    private bool _sogouAdsSwitchOn = false;
    private bool _huaweiAdsSwitchOn = false;
    private bool _zyAdsSwitchOn = false;
    /// <summary>
    /// Read for channel id 4399 and set from the key sisanjiujiu_ads_switch.
    /// </summary>
    private bool _sisanjiujiuAdsSwitchOn = false;
    private bool _unicomAdsSwitchOn = false;
    private bool _miguAdsSwitchOn = false;
    private bool _yingyongbaoAdsSwitchOn = false;
    private bool _DangLeAdsSwitchOn = false;
    private bool _NDuoAdsSwitchOn = false;
    private bool _JiFengAdsSwitchOn = false;
    private bool _LenovoAdsSwitchOn = false;
    private bool _MeiZuAdsSwitchOn = false;
    private bool _WanDouJiaAdsSwitchOn = false;
    private bool _YingYongHuiAdsSwitchOn = false;
    private bool _JinLiAdsSwitchOn = false;
    // launcher
    private bool _baiduAdsSwitchOn = false;
    /// <summary>
    /// Launcher-channel switches are consulted by IsStoreAdsSwitchOn in the same way as the store
    /// ones; the grouping has no effect on lookup.
    /// </summary>
    private bool _ucAdsSwitchOn = false;
    private bool _anzhiAdsSwitchOn = false;
    private bool _qihu360AdsSwitchOn = false;
    private bool _iapppayAdsSwitchOn = false;
    /// <summary>
    /// Read for channel id iapppay-ue and set from the key iapppay-ue_ads_switch; the hyphen in
    /// both strings becomes an underscore only in the identifier.
    /// </summary>
    private bool _iapppay_ueAdsSwitchOn = false;
    private bool _mumayiAdsSwitchOn = false;
    private bool _kupaiAdsSwitchOn = false;
    private bool _htcAdsSwitchOn = false;
    private bool _youkuAdsSwitchOn = false;
    private bool _leshiAdsSwitchOn = false;
    //slot machine
    private bool _baiduSlotMachineSwitchOn = false;
    /// <summary>
    /// Slot-machine switches exist for four channels only; every other channel gets true from
    /// IsStoreSlotMachineSwitchOn whatever these hold.
    /// </summary>
    private bool _vivoSlotMachineSwitchOn = false;
    private bool _oppoSlotMachineSwitchOn = false;
    private bool _huaweiSlotMachineSwitchOn = false;

    private static mmPlatformManager _instance = null;
    public static mmPlatformManager getInstance()
    {
        // Logs when no instance has awoken but still returns null, so the caller's next member
        // access throws.
        if (_instance == null)
            Debug.Log("null mmPlatformManager isntance ");
        return _instance;
    }
    void Awake()
    {
        // The last instance to awaken replaces any earlier one as the shared instance.
        _instance = this;
    }

    #region store
    public bool miAdsSwitchOn
    {
        get
        {
            return _miAdsSwitchOn;
        }
        set
        {
            _miAdsSwitchOn = value;
        }
    }
    
    public bool vivoAdsSwitchOn
    {
        get
        {
            return _vivoAdsSwitchOn;
        }
        set
        {
            _vivoAdsSwitchOn = value;
        }
    }
    public bool oppoAdsSwitchOn
    {
        get
        {
            return _oppoAdsSwitchOn;
        }
        set
        {
            _oppoAdsSwitchOn = value;
        }
    }
    public bool sogouAdsSwitchOn
    {
        get
        {
            return _sogouAdsSwitchOn;
        }
        set
        {
            _sogouAdsSwitchOn = value;
        }
    }
    public bool huaweiAdsSwitchOn
    {
        get
        {
            return _huaweiAdsSwitchOn;
        }
        set
        {
            _huaweiAdsSwitchOn = value;
        }
    }
    public bool zyAdsSwitchOn
    {
        get
        {
            return _zyAdsSwitchOn;
        }
        set
        {
            _zyAdsSwitchOn = value;
        }
    }
    public bool sisanjiujiuAdsSwitchOn
    {
        get
        {
            return _sisanjiujiuAdsSwitchOn;
        }
        set
        {
            _sisanjiujiuAdsSwitchOn = value;
        }
    }
    public bool unicomAdsSwitchOn
    {
        get
        {
            return _unicomAdsSwitchOn;
        }
        set
        {
            _unicomAdsSwitchOn = value;
        }
    }
    public bool miguAdsSwitchOn
    {
        get
        {
            return _miguAdsSwitchOn;
        }
        set
        {
            _miguAdsSwitchOn = value;
        }
    }
    public bool yingyongbaoAdsSwitchOn
    {
        get
        {
            return _yingyongbaoAdsSwitchOn;
        }
        set
        {
            _yingyongbaoAdsSwitchOn = value;
        }
    }
    public bool DangLeAdsSwitchOn
    {
        get
        {
            return _DangLeAdsSwitchOn;
        }
        set
        {
            _DangLeAdsSwitchOn = value;
        }
    }
    public bool NDuoAdsSwitchOn
    {
        get
        {
            return _NDuoAdsSwitchOn;
        }
        set
        {
            _NDuoAdsSwitchOn = value;
        }
    }
    public bool JiFengAdsSwitchOn
    {
        get
        {
            return _JiFengAdsSwitchOn;
        }
        set
        {
            _JiFengAdsSwitchOn = value;
        }
    }
    public bool LenovoAdsSwitchOn
    {
        get
        {
            return _LenovoAdsSwitchOn;
        }
        set
        {
            _LenovoAdsSwitchOn = value;
        }
    }
    public bool MeiZuAdsSwitchOn
    {
        get
        {
            return _MeiZuAdsSwitchOn;
        }
        set
        {
            _MeiZuAdsSwitchOn = value;
        }
    }
    public bool WanDouJiaAdsSwitchOn
    {
        get
        {
            return _WanDouJiaAdsSwitchOn;
        }
        set
        {
            _WanDouJiaAdsSwitchOn = value;
        }
    }

    public bool YingYongHuiAdsSwitchOn
    {
        get
        {
            return _YingYongHuiAdsSwitchOn;
        }
        set
        {
            _YingYongHuiAdsSwitchOn = value;
        }
    }
    public bool JinLiAdsSwitchOn
    {
        get
        {
            return _JinLiAdsSwitchOn;
        }
        set
        {
            _JinLiAdsSwitchOn = value;
        }
    }
    #endregion
    #region launcher
    public bool baiduAdsSwitchOn
    {
        get
        {
            return _baiduAdsSwitchOn;
        }
        set
        {
            _baiduAdsSwitchOn = value;
        }
    }
    public bool ucAdsSwitchOn
    {
        get
        {
            return _ucAdsSwitchOn;
        }
        set
        {
            _ucAdsSwitchOn = value;
        }
    }
    public bool anzhiAdsSwitchOn
    {
        get
        {
            return _anzhiAdsSwitchOn;
        }
        set
        {
            _anzhiAdsSwitchOn = value;
        }
    }
    public bool qihu360AdsSwitchOn
    {
        get
        {
            return _qihu360AdsSwitchOn;
        }
        set
        {
            _qihu360AdsSwitchOn = value;
        }
    }
    public bool iapppayAdsSwitchOn
    {
        get
        {
            return _iapppayAdsSwitchOn;
        }
        set
        {
            _iapppayAdsSwitchOn = value;
        }
    }
    public bool iapppay_ueAdsSwitchOn
    {
        get
        {
            return _iapppay_ueAdsSwitchOn;
        }
        set
        {
            _iapppay_ueAdsSwitchOn = value;
        }
    }
    public bool mumayiAdsSwitchOn
    {
        get
        {
            return _mumayiAdsSwitchOn;
        }
        set
        {
            _mumayiAdsSwitchOn = value;
        }
    }
    public bool kupaiAdsSwitchOn
    {
        get
        {
            return _kupaiAdsSwitchOn;
        }
        set
        {
            _kupaiAdsSwitchOn = value;
        }
    }
    public bool htcAdsSwitchOn
    {
        get
        {
            return _htcAdsSwitchOn;
        }
        set
        {
            _htcAdsSwitchOn = value;
        }
    }
    public bool youkuAdsSwitchOn
    {
        get
        {
            return _youkuAdsSwitchOn;
        }
        set
        {
            _youkuAdsSwitchOn = value;
        }
    }
    public bool leshiAdsSwitchOn
    {
        get
        {
            return _leshiAdsSwitchOn;
        }
        set
        {
            _leshiAdsSwitchOn = value;
        }
    }
    #endregion

    #region slot machine
    public bool baiduSlotMachineSwitchOn
    {
        get
        {
            return _baiduSlotMachineSwitchOn;
        }
        set
        {
            _baiduSlotMachineSwitchOn = value;
        }
    }
    public bool vivoSlotMachineSwitchOn
    {
        get
        {
            return _vivoSlotMachineSwitchOn;
        }
        set
        {
            _vivoSlotMachineSwitchOn = value;
        }
    }
    public bool oppoSlotMachineSwitchOn
    {
        get
        {
            return _oppoSlotMachineSwitchOn;
        }
        set
        {
            _oppoSlotMachineSwitchOn = value;
        }
    }
    public bool huaweiSlotMachineSwitchOn
    {
        get
        {
            return _huaweiSlotMachineSwitchOn;
        }
        set
        {
            _huaweiSlotMachineSwitchOn = value;
        }
    }
    #endregion

    /**
      * 视频广告是否启用
      * @return
      */
    public bool IsStoreAdsSwitchOn()
    {
        // storeId is fetched on every check and not cached; mmSDKDelegate must have an instance or
        // this line throws.
        string curChanel = mmSDKDelegate.getInstance().storeId();
        // String cases match ordinally and case-sensitively: Huawei or HUAWEI finds no case and
        // falls to default, and Unicom must have its capital U.
        switch (curChanel)
        {
			// The editor channel reports ads on whatever the downloaded settings contain.
			case "editor":
				return true;
            case "huawei":
                return huaweiAdsSwitchOn;
            case "sogou":
                return sogouAdsSwitchOn;
            case "mi":
                return miAdsSwitchOn;
            case "vivo":
                return vivoAdsSwitchOn;
            case "oppo":
                return oppoAdsSwitchOn;
            case "zy":
                return zyAdsSwitchOn;
            case "4399":
                return sisanjiujiuAdsSwitchOn;
            case "Unicom":
                return unicomAdsSwitchOn;
            case "migu":
                return miguAdsSwitchOn;
            case "yingyongbao":
                return yingyongbaoAdsSwitchOn;
            case "DangLe":
                return DangLeAdsSwitchOn;
            case "NDuo":
                return NDuoAdsSwitchOn;
            case "JiFeng":
                return JiFengAdsSwitchOn;
            case "Lenovo":
                return LenovoAdsSwitchOn;
            case "MeiZu":
                return MeiZuAdsSwitchOn;
            case "WanDouJia":
                return WanDouJiaAdsSwitchOn;
            case "YingYongHui":
                return YingYongHuiAdsSwitchOn;
            case "JinLi":
                return JinLiAdsSwitchOn;
            case "baidu":
                return baiduAdsSwitchOn;
            case "uc":
                return ucAdsSwitchOn;
            case "anzhi":
                return anzhiAdsSwitchOn;
            case "qihu360":
                return qihu360AdsSwitchOn;
            case "iapppay":
                return iapppayAdsSwitchOn;
            case "iapppay-ue":
                return iapppay_ueAdsSwitchOn;
            case "mumayi":
                return mumayiAdsSwitchOn;
            case "kupai":
                return kupaiAdsSwitchOn;
            case "htc":
                return htcAdsSwitchOn;
            case "youku":
                return youkuAdsSwitchOn;
            case "leshi":
                return leshiAdsSwitchOn;
            // Unlisted channels share the general video switch, so for them
            // mmAdsManager.IsVideoAdsAvailable depends on vedioAdsSwitchOn alone.
            default:
                //通用
                return mmAdsManager.getInstance().vedioAdsSwitchOn;
        }
    }

    /**
     * 老虎机广告是否启用
     * @return
     */
    public bool IsStoreSlotMachineSwitchOn()
    {
        // Same channel lookup as IsStoreAdsSwitchOn, with the same need for an mmSDKDelegate
        // instance.
        string curChanel = mmSDKDelegate.getInstance().storeId();
        // Only editor and four channels have cases here, reusing ids from IsStoreAdsSwitchOn; a
        // channel's ads answer and slot-machine answer are decided independently.
        switch (curChanel) {
			case "editor":
				return true;
            case "baidu":
                // Set from baiduSlotMachine_switch. The oppo switch is set from
                // oppoSlotMachine_Switch with a capital S, and the settings key must match that
                // case exactly.
                return baiduSlotMachineSwitchOn;
            case "vivo":
                return vivoSlotMachineSwitchOn;
            case "oppo":
                return oppoSlotMachineSwitchOn;
            case "huawei":
                return huaweiSlotMachineSwitchOn;
            // Unlike IsStoreAdsSwitchOn, an unlisted channel defaults to true here. For example,
            // mi or uc always report slot-machine ads on, and only baidu, vivo, oppo and huawei
            // can be turned off by settings.
            default:
                return true;
        }
    }
}
