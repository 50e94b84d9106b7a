/*
 * Drives a timed coin-shield effect on the table from static state. LaunchShields shows six shield
 * objects and two walls, restarts their shade and rotation components, stamps the launch time and,
 * once quest card 61 is revealed, multiplies the dozer speeds. Tick must be polled repeatedly.
 * When the duration read from cData has passed, it calls DeactivateShields, which stops the
 * shading, hides the walls and undoes the speed-up. Two seconds later Tick hides the shield
 * objects themselves. A launchStamp of zero doubles as the inactive marker that isShieldActive
 * reads.
 */
using System.Collections;
using UnityEngine;
public static class cTableShields
{
    /// <summary>
    /// Scene holder of the shield, wall and dozer glow objects; filled by Initialize, or looked up
    /// on demand by LaunchShields and DeactivateShields while still null.
    /// </summary>
    public static pInactiveReferences refs;
    /// <summary>
    /// Time.time of the last launch; zero means no shield is running, which both Tick and
    /// isShieldActive rely on.
    /// </summary>
    static float launchStamp;
    static float duration;
    /// <summary>
    /// stopStamp and stopIt schedule the delayed hide of the shield objects after
    /// DeactivateShields, leaving stopDuration seconds for their Stop effect to play while still
    /// visible.
    /// </summary>
    static float stopStamp;
    static bool stopIt;
    /// <summary>
    /// Guards the dozer multiplication so a relaunch while already sped up does not compound it,
    /// and tells DeactivateShields whether there is anything to undo.
    /// </summary>
    static bool dozerSpedUp;
    static float stopDuration = 2;
    /// <summary>
    /// Example: dozerSpeed 2 becomes 6 on launch and 2 again on deactivation, while limiterWaitTime
    /// 0.9 becomes 0.3 and then 0.9 again.
    /// </summary>
    static float dozerSpeedFactor = 3;

    // ---------------------------------------------------------------------------
    // Initialize
    // ---------------------------------------------------------------------------
    public static void Initialize()
    {
        // Every shield piece starts hidden so nothing shows before the first launch.
        refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        refs.shieldLeft1.SetActive(false);
        refs.shieldLeft2.SetActive(false);
        refs.shieldLeft3.SetActive(false);
        refs.shieldRight1.SetActive(false);
        refs.shieldRight2.SetActive(false);
        refs.shieldRight3.SetActive(false);
        NGUITools.SetActiveSelf(refs.shieldLeftWall, false);
        NGUITools.SetActiveSelf(refs.shieldRightWall, false);
    }

    // ---------------------------------------------------------------------------
    // Tick
    // ---------------------------------------------------------------------------
    public static void Tick()
    {
        // Checked before the launchStamp early return so the delayed hide still fires after the
        // effect has ended and launchStamp is back to zero; e.g. deactivated at 40.0, the objects
        // are hidden on the first tick after 42.0.
        if (stopIt && Time.time - stopStamp > stopDuration)
        {
            refs.shieldLeft1.SetActive(false);
            refs.shieldLeft2.SetActive(false);
            refs.shieldLeft3.SetActive(false);
            refs.shieldRight1.SetActive(false);
            refs.shieldRight2.SetActive(false);
            refs.shieldRight3.SetActive(false);
            stopIt = false;
        }

        if (launchStamp == 0)
        {
            return;
        }
        // Example: duration 10 and launch at 100 end the effect on the first tick after 110;
        // launchStamp is cleared so this branch runs once, and only then are the queued table
        // dialogs opened.
        if (Time.time - launchStamp > duration)
        {
            DeactivateShields();
            launchStamp = 0;
            cTable.OpenQuedDlgs();
        }
    }

    // ---------------------------------------------------------------------------
    // LaunchShields
    // ---------------------------------------------------------------------------
    public static void LaunchShields()
    {
        if (refs == null)
        {
            refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        }
        // Relaunching while active restarts the full duration from now, and clearing stopIt
        // cancels a pending delayed hide left by an earlier deactivation.
        duration = cData.GetTimeForCoinShield();
        launchStamp = Time.time;
        stopIt = false;

        refs.shieldLeft1.SetActive(true);
        refs.shieldLeft2.SetActive(true);
        refs.shieldLeft3.SetActive(true);
        refs.shieldRight1.SetActive(true);
        refs.shieldRight2.SetActive(true);
        refs.shieldRight3.SetActive(true);

        refs.shieldLeft1.GetComponent<ShieldRimShade>().Reset();
        refs.shieldLeft2.GetComponent<ShieldRimShade>().Reset();
        refs.shieldLeft3.GetComponent<ShieldRimShade>().Reset();
        refs.shieldRight1.GetComponent<ShieldRimShade>().Reset();
        refs.shieldRight2.GetComponent<ShieldRimShade>().Reset();
        refs.shieldRight3.GetComponent<ShieldRimShade>().Reset();

        refs.shieldLeft1.GetComponent<ShieldPropRotate>().Reset();
        refs.shieldLeft2.GetComponent<ShieldPropRotate>().Reset();
        refs.shieldLeft3.GetComponent<ShieldPropRotate>().Reset();
        refs.shieldRight1.GetComponent<ShieldPropRotate>().Reset();
        refs.shieldRight2.GetComponent<ShieldPropRotate>().Reset();
        refs.shieldRight3.GetComponent<ShieldPropRotate>().Reset();

        cAudio.PlaySound(cAudio.Sound.coinShield);
        NGUITools.SetActiveSelf(refs.shieldLeftWall, true);
        NGUITools.SetActiveSelf(refs.shieldRightWall, true);

        // Only applies once quest card 61 is revealed; isShieldRumble and the three glows are
        // switched on at every such launch, but the speeds are multiplied only while dozerSpedUp
        // is false, until DeactivateShields divides them back.
        if (cQuestData.IsQuestCardRevealed(61))
        {
            cTable.isShieldRumble = true;
            if (!dozerSpedUp)
            {
                gSimulation.dozerSpeed *= dozerSpeedFactor;
                gSimulation.dozerSpeedFast *= dozerSpeedFactor;
                gSimulation.dozerBackSpeed *= dozerSpeedFactor;
                gSimulation.limiterWaitTime /= dozerSpeedFactor;
            }
            dozerSpedUp = true;
            NGUITools.SetActive(refs.dozerGlow, true);
            NGUITools.SetActive(refs.dozerGlow1, true);
            NGUITools.SetActive(refs.dozerGlow2, true);
        }
    }

    // ---------------------------------------------------------------------------
    // isShieldActive
    // ---------------------------------------------------------------------------
    public static bool isShieldActive()
    {
        // True from LaunchShields until Tick sees the duration pass and zeroes launchStamp.
        return launchStamp != 0.0f;
    }

    // ---------------------------------------------------------------------------
    // DeactivateShields
    // ---------------------------------------------------------------------------
    public static void DeactivateShields()
    {
        if (refs == null)
        {
            refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        }

        // Only the rim shading is stopped here; the shield objects stay visible until Tick hides
        // them stopDuration seconds after stopStamp.
        refs.shieldLeft1.GetComponent<ShieldRimShade>().Stop();
        refs.shieldLeft2.GetComponent<ShieldRimShade>().Stop();
        refs.shieldLeft3.GetComponent<ShieldRimShade>().Stop();
        refs.shieldRight1.GetComponent<ShieldRimShade>().Stop();
        refs.shieldRight2.GetComponent<ShieldRimShade>().Stop();
        refs.shieldRight3.GetComponent<ShieldRimShade>().Stop();

        refs.shieldLeftWall.GetComponent<ShieldWallMove>().Reset();
        refs.shieldRightWall.GetComponent<ShieldWallMove>().Reset();

        NGUITools.SetActiveSelf(refs.shieldLeftWall, false);
        NGUITools.SetActiveSelf(refs.shieldRightWall, false);
        stopIt = true;
        stopStamp = Time.time;

        // The division mirrors the multiplication in LaunchShields and runs only when it happened,
        // so deactivating without a sped-up launch leaves the dozer speeds untouched.
        if (dozerSpedUp)
        {
            dozerSpedUp = false;
            gSimulation.dozerSpeed /= dozerSpeedFactor;
            gSimulation.dozerSpeedFast /= dozerSpeedFactor;
            gSimulation.dozerBackSpeed /= dozerSpeedFactor;
            gSimulation.limiterWaitTime *= dozerSpeedFactor;
            NGUITools.SetActive(refs.dozerGlow, false);
            NGUITools.SetActive(refs.dozerGlow1, false);
            NGUITools.SetActive(refs.dozerGlow2, false);
        }
        cTable.isShieldRumble = false;
    }

    // ---------------------------------------------------------------------------
    // WaitAndDoQuake
    // ---------------------------------------------------------------------------
    public static IEnumerator WaitAndDoQuake()
    {
        // As an iterator this does nothing until a MonoBehaviour runs it with StartCoroutine; it
        // then waits three seconds of scaled time before triggering the coin quake.
        yield return new WaitForSeconds(3);
        cTable.DoCoinQuake();
    }
}
