/*
 * Persists across scene loads and, each time 150 seconds of game time pass, shows an interstitial
 * if mainTimeSpotSwitchOn is set; the deadline advances either way.
 */
using UnityEngine;

public class YouMiTimer : MonoBehaviour
{
    float nextShowYouMiAdvertisement;
    float TimeInterval = 150;

    void Awake()
    {
        nextShowYouMiAdvertisement = Time.time + TimeInterval;
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        if (Time.time > nextShowYouMiAdvertisement)
        {
            nextShowYouMiAdvertisement = Time.time + TimeInterval;
            if (mmAdsManager.getInstance().mainTimeSpotSwitchOn)
            {
                mmAdsManager.getInstance().ShowInterstitialAds();   
            }
        }
    }
}
