/*
 * Holds the state of the box-then-select powerup flow: a static Instance set in Awake, five
 * chosen-power flags and remaingPowerupCount. eMultipowerupsEvent sets the count and calls
 * CloseMultiPowerUpsDialog, which clears the flags, labels the count and opens the select dialog.
 * eSelectPowerup sets flags and spends the count, and CloseSelectPowerUpsDialog launches the
 * flagged powers and hides that dialog.
 */
using UnityEngine;

public class cMultiPowerUpsEvent : MonoBehaviour {

    public static cMultiPowerUpsEvent Instance;

    public bool isSandStorm = false;
    public bool isPharaohMagic = false;
    public bool isMegaDozer = false;
    public bool isCoinQuake = false;
    public bool isDozerWall = false;

    /// <summary>
    /// Picks still allowed; at zero, eMultipowerupsEvent may draw a new count.
    /// </summary>
    public int remaingPowerupCount = 0;

    public UILabel powerUpCountLbl;

    void Awake()
    {
        Instance = this;
    }
   public  void CloseSelectPowerUpsDialog()
    {
        PlayMultiplePowerUps();
        cHudDialogs.HideSelectPowerupsEventRewardsCollectDialog();
    }

    /// <summary>
    /// Clears the flags but keeps the count; a count outside 2 to 4 leaves the label unchanged.
    /// </summary>
    public void InitSelectPowerUpsDialog()
    {
        isSandStorm = false;
        isPharaohMagic = false;
        isMegaDozer = false;
        isCoinQuake = false;
        isDozerWall = false;
        if (remaingPowerupCount == 2)
        {
            powerUpCountLbl.text = "Two Powerups";
        }
        else if(remaingPowerupCount == 3 )
        {
            powerUpCountLbl.text = "Three Powerups";
        }
        else if (remaingPowerupCount == 4)
        {
            powerUpCountLbl.text = "Four Powerups";
        }
        cHudDialogs.ShowSelectPowerupsRewardsCollectDialog();
    }

    public void InitMultiPowerUpsDialog()
    {
        cHudDialogs.ShowMultiPowerupEventRewardsCollectDialog();
    }

    public void CloseMultiPowerUpsDialog()
    {
        InitSelectPowerUpsDialog();
        cHudDialogs.HideMultiPowerupEventRewardsCollectDialog();
    }

    /// <summary>
    /// Flags are tested independently, so several powers launch in this fixed order, each with 3.
    /// </summary>
    public void PlayMultiplePowerUps()
    {
        if (isPharaohMagic)
        {
            cTable.DoEventPigme(3);
        }
        if (isDozerWall)
        {
            cTableFence.LaunchEventFenceShield(3);
        }
        if (isMegaDozer)
        {
            cTable.ActivateEventAngryMonkeyMegaDozer(3);
        }
        if (isCoinQuake)
        {
            cTable.DoEventCoinQuakeEgypt(3);
        }
        if (isSandStorm)
        {
            cTable.DoEventSpirt(3);
        }
    }
}
