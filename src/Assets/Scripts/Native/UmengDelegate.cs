/*
 * Connects the game to a native Java singleton for sharing, local push reminders and key lookups,
 * and turns a downloaded settings text into ad and feature switches. Awake stores this object as
 * the shared instance, fetches the Java instance and hands it this GameObject's name. Start then
 * downloads the text from url, ReadOnlineKey parses it into dic, and onlineConfigureUpdated writes
 * every switch on mmAdsManager, mmPlatformManager and mmSDKDelegate from dic. The share result
 * handlers run delegates supplied by callers and count successful shares in PlayerPrefs.
 * IsShareEnable combines a stored level gap with the Java side's answer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UmengDelegate : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys under which the share level, share time and share count persist across
    /// sessions; renaming one makes the stored value unreachable and the property falls back to its
    /// default.
    /// </summary>
    private const string SHARE_AT_LEVEL = "WX_SHARE_AT_LEVEL";
    private const string SHARE_AT_TIME = "WX_SHARE_AT_TIME";
    private const string SHARE_TIMES = "WX_SHARE_TIMES";
    /// <summary>
    /// __Internal binds the externs below to symbols linked into the app binary itself, the form
    /// iOS native plugins take, rather than to a separate library.
    /// </summary>
    private const string dllImport = "__Internal";
    /// <summary>
    /// Both are set in Awake, and every Java call in this class goes through UmengManagerInstance,
    /// so calling any of those methods before Awake dereferences null.
    /// </summary>
    private AndroidJavaClass UmengManagerClass;
    private AndroidJavaObject UmengManagerInstance;

    #region iPhone functions
    [DllImport(dllImport)]
    private static extern void umeng_setReceiver(string receiver);
    [DllImport(dllImport)]
    private static extern bool umeng_isWxShareEnable();
    [DllImport(dllImport)]
    private static extern string umeng_getWxAppId();
    [DllImport(dllImport)]
    private static extern string umeng_getWxAppKey();
    [DllImport(dllImport)]
    private static extern string umeng_getUmengKey();
    [DllImport(dllImport)]
    private static extern void umeng_shareImageToWX(string text, string imagePath);
    [DllImport(dllImport)]
    private static extern string umeng_getOnlineConfigValueForkey(string key);
    [DllImport(dllImport)]
    private static extern int localNotificationCoinsRegen(int time);
    [DllImport(dllImport)]
    private static extern int localNotificationUpgradeFinished(int time);
    [DllImport(dllImport)]
    private static extern void localNotificationClear();
    #endregion

    public string url = "http://settings.example/OnlineSettings.txt";
    public string json = string.Empty;
    /// <summary>
    /// Filled by ReadOnlineKey once Start's download finishes; until then every lookup returns
    /// string.Empty, so any switch read from it counts as off.
    /// </summary>
    public Dictionary<string, string> dic = new Dictionary<string, string>();
    string JAVA_CLASS = "com.raldetro.zombie.UmengManager";

    public delegate void ShareDelegate();
    /// <summary>
    /// Callers assign these before starting a share; the result handlers below invoke them, and
    /// shareFailed clears the success one.
    /// </summary>
    public ShareDelegate shareSuccessCallback;
    public ShareDelegate shareFailCallback;

    private static UmengDelegate _instance = null;
    /// <summary>
    /// Returns the last instance whose Awake ran, or null if none has; no instance is created here.
    /// </summary>
    public static UmengDelegate getInstnace() {
        return _instance;
    }

    void Awake() {
        // Set before the Java setup so other classes can reach this object as soon as Awake has
        // run.
        _instance = this;
        UmengManagerClass = new AndroidJavaClass(JAVA_CLASS);
        UmengManagerInstance = UmengManagerClass.CallStatic<AndroidJavaObject>("getInstance");
        // Must follow the instance fetch, because setReceiver calls into UmengManagerInstance.
        setReceiver();
    }

    // Use this for initialization
    IEnumerator Start() {
        // Start runs as a coroutine: the yield suspends it until the download completes, so dic
        // and the switches keep their empty and false defaults for the first frames.
        WWW www = new WWW(url);
        yield return www;
        json = www.text;
        // ReadOnlineKey must fill dic before onlineConfigureUpdated reads it; with a reply of 20
        // characters or fewer, dic stays empty and every switch is set false.
        ReadOnlineKey(json);
        onlineConfigureUpdated();
    }
    /// <summary>
    /// Parses lines of the form key,value into dic. Only the first two comma fields count, so a,b,c
    /// stores b under a. Lines without a comma or with an empty key are skipped, and a repeated key
    /// keeps its last value. It splits the json field, which Start sets to the same text it passes
    /// in.
    /// </summary>
    public void ReadOnlineKey(string OnlineKey)
    {
        if (OnlineKey.Length > 20)
        {
            string[] linestr = json.Split('\n');  //按换行符拆分
            foreach (string line in linestr)  //逐行遍历txt文本.
            {
                // TrimEnd removes the carriage return left by CRLF line ends, so a value written
                // as 1 in such a file still equals "1" later.
                string[] strarr = line.TrimEnd('\r').Split(',');// strarr第一个数值就是key，第二个数值就是对应的值.
                if (strarr.Length > 1 && strarr[0].Length != 0)
                {
                    dic[strarr[0]] = strarr[1];
                }
            }
        }
    }
    /// <summary>
    /// Never returns null: an absent key yields string.Empty, which the Equals("1") tests in
    /// onlineConfigureUpdated treat as off.
    /// </summary>
    public string GetOnlineKey(string OnlineKey)
    {
        string val;
        if (dic.TryGetValue(OnlineKey,out val))
        {
            return val;
        }
        return string.Empty;
    }

    void setReceiver() {
        // Hands the Java singleton this GameObject's name as its receiver.
        UmengManagerInstance.Call("setUnityReceiver", this.transform.name);
    }

    public void LocalPushShowCoinsRegen(int time) {
        // The three local push methods pass their arguments unchanged to Java methods of the same
        // names.
        UmengManagerInstance.Call("LocalPushShowCoinsRegen", time);
    }

    public void LocalPushUpgradeFinish(int time) {
        UmengManagerInstance.Call("LocalPushUpgradeFinish", time);
    }

    public void LocalPushClear() {
        UmengManagerInstance.Call("LocalPushClear");
    }

    /// <summary>
    /// A switch is on only when its value is exactly the string 1, compared case-sensitively, so
    /// true, 01, " 1" or an absent key all give false. Keys must match the settings text exactly,
    /// including iapppay-ue_ads_switch with a hyphen and oppoSlotMachine_Switch with a capital S.
    /// Instances of mmAdsManager, mmPlatformManager and mmSDKDelegate must already exist.
    /// </summary>
    public void onlineConfigureUpdated() {
        mmAdsManager.getInstance().vedioAdsSwitchOn = getOnlineConfigValueForkey("ads_switch").Equals("1");
        mmAdsManager.getInstance().menuSpotSwitchOn = getOnlineConfigValueForkey("splash_switch").Equals("1");
        mmAdsManager.getInstance().mainSpotSwitchOn = getOnlineConfigValueForkey("main_splash_switch").Equals("1");
        mmAdsManager.getInstance().mainWelcomeSpotSwitchOn = getOnlineConfigValueForkey("main_welcome_splash_switch").Equals("1");
        mmAdsManager.getInstance().mainTimeSpotSwitchOn = getOnlineConfigValueForkey("main_time_splash_switch").Equals("1");
        mmAdsManager.getInstance().questSpotSwithOn = getOnlineConfigValueForkey("quest_switch").Equals("1");
        mmAdsManager.getInstance().integralWallSwitchOn = getOnlineConfigValueForkey("integral_wall").Equals("1");

        mmPlatformManager.getInstance().miAdsSwitchOn = getOnlineConfigValueForkey("mi_ads_switch").Equals("1");
        mmPlatformManager.getInstance().vivoAdsSwitchOn = getOnlineConfigValueForkey("vivo_ads_switch").Equals("1");
        mmPlatformManager.getInstance().oppoAdsSwitchOn = getOnlineConfigValueForkey("oppo_ads_switch").Equals("1");
        mmPlatformManager.getInstance().sogouAdsSwitchOn = getOnlineConfigValueForkey("sogou_ads_switch").Equals("1");
        mmPlatformManager.getInstance().huaweiAdsSwitchOn = getOnlineConfigValueForkey("huawei_ads_switch").Equals("1");
        mmPlatformManager.getInstance().zyAdsSwitchOn = getOnlineConfigValueForkey("zy_ads_switch").Equals("1");
        mmPlatformManager.getInstance().sisanjiujiuAdsSwitchOn = getOnlineConfigValueForkey("sisanjiujiu_ads_switch").Equals("1");
        mmPlatformManager.getInstance().unicomAdsSwitchOn = getOnlineConfigValueForkey("unicom_ads_switch").Equals("1");
        mmPlatformManager.getInstance().miguAdsSwitchOn = getOnlineConfigValueForkey("migu_ads_switch").Equals("1");
        mmPlatformManager.getInstance().yingyongbaoAdsSwitchOn = getOnlineConfigValueForkey("yingyongbao_ads_switch").Equals("1");
        mmPlatformManager.getInstance().DangLeAdsSwitchOn = getOnlineConfigValueForkey("DangLe_ads_switch").Equals("1");
        mmPlatformManager.getInstance().NDuoAdsSwitchOn = getOnlineConfigValueForkey("NDuo_ads_switch").Equals("1");
        mmPlatformManager.getInstance().JiFengAdsSwitchOn = getOnlineConfigValueForkey("JiFeng_ads_switch").Equals("1");
        mmPlatformManager.getInstance().LenovoAdsSwitchOn = getOnlineConfigValueForkey("Lenovo_ads_switch").Equals("1");
        mmPlatformManager.getInstance().MeiZuAdsSwitchOn = getOnlineConfigValueForkey("MeiZu_ads_switch").Equals("1");
        mmPlatformManager.getInstance().WanDouJiaAdsSwitchOn = getOnlineConfigValueForkey("WanDouJia_ads_switch").Equals("1");
        mmPlatformManager.getInstance().YingYongHuiAdsSwitchOn = getOnlineConfigValueForkey("YingYongHui_ads_switch").Equals("1");
        mmPlatformManager.getInstance().JinLiAdsSwitchOn = getOnlineConfigValueForkey("JinLi_ads_switch").Equals("1");

        mmPlatformManager.getInstance().baiduAdsSwitchOn = getOnlineConfigValueForkey("baidu_ads_switch").Equals("1");
        mmPlatformManager.getInstance().ucAdsSwitchOn = getOnlineConfigValueForkey("uc_ads_switch").Equals("1");
        mmPlatformManager.getInstance().anzhiAdsSwitchOn = getOnlineConfigValueForkey("anzhi_ads_switch").Equals("1");
        mmPlatformManager.getInstance().qihu360AdsSwitchOn = getOnlineConfigValueForkey("qihu360_ads_switch").Equals("1");
        mmPlatformManager.getInstance().iapppayAdsSwitchOn = getOnlineConfigValueForkey("iapppay_ads_switch").Equals("1");
        mmPlatformManager.getInstance().iapppay_ueAdsSwitchOn = getOnlineConfigValueForkey("iapppay-ue_ads_switch").Equals("1");
        mmPlatformManager.getInstance().mumayiAdsSwitchOn = getOnlineConfigValueForkey("mumayi_ads_switch").Equals("1");
        mmPlatformManager.getInstance().kupaiAdsSwitchOn = getOnlineConfigValueForkey("kupai_ads_switch").Equals("1");
        mmPlatformManager.getInstance().htcAdsSwitchOn = getOnlineConfigValueForkey("htc_ads_switch").Equals("1");
        mmPlatformManager.getInstance().youkuAdsSwitchOn = getOnlineConfigValueForkey("youku_ads_switch").Equals("1");
        mmPlatformManager.getInstance().leshiAdsSwitchOn = getOnlineConfigValueForkey("leshi_ads_switch").Equals("1");

        mmPlatformManager.getInstance().baiduSlotMachineSwitchOn = getOnlineConfigValueForkey("baiduSlotMachine_switch").Equals("1");
        mmPlatformManager.getInstance().vivoSlotMachineSwitchOn = getOnlineConfigValueForkey("vivoSlotMachine_switch").Equals("1");
        mmPlatformManager.getInstance().oppoSlotMachineSwitchOn = getOnlineConfigValueForkey("oppoSlotMachine_Switch").Equals("1");
        mmPlatformManager.getInstance().huaweiSlotMachineSwitchOn = getOnlineConfigValueForkey("huaweiSlotMachine_switch").Equals("1");

        mmSDKDelegate.getInstance().IsRatingUsEnable = getOnlineConfigValueForkey("enable_rating_us").Equals("1");
        mmSDKDelegate.getInstance().IsExchangeCodeEnable = getOnlineConfigValueForkey("enable_exchange_code").Equals("1");
    }

    /// <summary>
    /// Asks the Java singleton on every call; the answer is not cached.
    /// </summary>
    public bool IsWxShareEnable()
    {
        bool enable = true;
        enable = UmengManagerInstance.Call<bool>("isWxShareEnable");
        return enable;
    }
    /// <summary>
    /// Thin wrapper over GetOnlineKey that returns string.Empty for unknown keys.
    /// </summary>
    public string getOnlineConfigValueForkey(string key)
    {
        string status = string.Empty;   
        status = GetOnlineKey(key);
        return status;
    }
    #region Share Cool Down
    /// <summary>
    /// Kept in PlayerPrefs, so the count survives restarts; reads 0 when it has never been written.
    /// </summary>
    public int shareTimes {
        get {
            return PlayerPrefs.GetInt(SHARE_TIMES, 0);
        }
        set {
            PlayerPrefs.SetInt(SHARE_TIMES, value);
        }
    }

    /// <summary>
    /// Yields 25 whether or not shareTimes is above zero.
    /// </summary>
    public int shareReward {
        get {
            if (shareTimes > 0) {
                return 25;
            } else {
                return 25;
            }
        }
    }

    public int shareAtTime {
        get {
            // Reads -10 when it has never been written.
            return PlayerPrefs.GetInt(SHARE_AT_TIME, -10);
        }
        set {
            PlayerPrefs.SetInt(SHARE_AT_TIME, value);
        }
    }

    /// <summary>
    /// Level of the last share. It defaults to -10 when unset, so IsShareEnable's level test
    /// already passes at level 0.
    /// </summary>
    public int shareAtLevel {
        get {
            return PlayerPrefs.GetInt(SHARE_AT_LEVEL, -10);
        }
        set {
            PlayerPrefs.SetInt(SHARE_AT_LEVEL, value);
        }
    }

    public bool IsShareEnable() {
        // Needs a gap of at least 10 levels since shareAtLevel, plus a true answer from Java. With
        // the default -10, level 0 gives 0 - (-10) = 10 and passes. After shareAtLevel = 12, level
        // 21 gives 9 and fails, while level 22 passes. The level test runs first, so Java is not
        // asked when it fails.
        return (cMasterPrefs.Instance.Level - shareAtLevel >= 10 && IsWxShareEnable());
    }
    #endregion

    public void shareImageToWX(string text, string imagePath) {
        // imagePath is taken as relative to Application.persistentDataPath; an absolute path here
        // would be appended after that prefix.
        imagePath = Application.persistentDataPath + "/" + imagePath;
        ArrayList Parameters = new ArrayList();
        Parameters.Add(text);
        Parameters.Add(imagePath);
        // ToArray yields an object[], which Call spreads as two arguments: text, then the full
        // path.
        UmengManagerInstance.Call("directShare", Parameters.ToArray());
    }

    #region 友盟分享
    /// <summary>
    /// Status 200 runs the success delegate, and any other status runs the fail delegate. Neither
    /// delegate is cleared here, and shareTimes is not changed.
    /// </summary>
    public void shareCallback(Platform platform, int stCode, string errorMsg) {
        Debug.Log("share call back stCode = " + stCode + errorMsg);
        if (stCode == 200) {
            if (shareSuccessCallback != null) {
                shareSuccessCallback();
            }
        } else {
            if (shareFailCallback != null) {
                shareFailCallback();
            }
        }
    }

    /// <summary>
    /// Runs the success delegate and counts the share only when a delegate is set, so a success
    /// with no listener leaves shareTimes unchanged. The string argument is ignored.
    /// </summary>
    public void shareSuccess(string param) {
        if (shareSuccessCallback != null) {
            shareSuccessCallback();
            shareTimes = shareTimes + 1;
        }
    }

    public void shareFailed(string param) {
        // Clearing the success delegate first means a later success report does nothing until a
        // caller assigns a new one.
        shareSuccessCallback = null;
        if (shareFailCallback != null) {
            shareFailCallback();
        }
    }
    #endregion

    /// <summary>
    /// The three static getters need an instance whose Awake has run; before that, getInstnace()
    /// returns null and the call throws.
    /// </summary>
    public static string getUmengKey()
    {
        string key = string.Empty;       
        key = getInstnace().UmengManagerInstance.Call<string>("getUmengKey");
        return key;
    }

    public static string getWxAppKey()
    {
        string key = string.Empty;
        key = getInstnace().UmengManagerInstance.Call<string>("getWxAppKey");
        return key;
    }

    public static string getWxAppId()
    {
        string key = string.Empty;
        key = getInstnace().UmengManagerInstance.Call<string>("getWxAppId");
        return key;
    }
}
