/*
 * Publishes the component as the static Instance on Awake and runs InitializeSdk, which returns at
 * once on the Amazon platform.
 */
using UnityEngine;

public class cUnityAnalytics : MonoBehaviour
{
    public static cUnityAnalytics Instance;

    void Awake()
    {
        Instance = this;
        InitializeSdk();
    }

    // ----------------------------------------------------
    // InitializeSdk
    // ----------------------------------------------------
    public void InitializeSdk()
    {

        if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            return;
        }
    }
}
