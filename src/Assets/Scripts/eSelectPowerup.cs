/*
 * Power tile in the select dialog. Clicking a power not yet chosen sets its flag on
 * cMultiPowerUpsEvent.Instance, spends one from remaingPowerupCount and shows selectedImage.
 * Enabling the tile hides the marker again. When a click leaves the count at zero, a coroutine
 * closes the dialog a second later, which launches every flagged power.
 */
using System.Collections;
using UnityEngine;

public class eSelectPowerup : MonoBehaviour
{
    public UISprite selectedImage;
    public ePowerUps powerUpID;
    void OnEnable()
    {
        NGUITools.SetActive(selectedImage.gameObject, false);
    }
    public void OnClick()
    {
        // Once the count is zero, picks are ignored; a power already flagged is not counted again,
        // so a count of 3 needs three different powers.
        if (cMultiPowerUpsEvent.Instance.remaingPowerupCount > 0)
        {
            // A powerUpID matching none of the five branches spends nothing and shows no marker.
            if (powerUpID == ePowerUps.kMegaDozer)
            {
                if (!cMultiPowerUpsEvent.Instance.isMegaDozer)
                {
                    cMultiPowerUpsEvent.Instance.isMegaDozer = true;
                    cMultiPowerUpsEvent.Instance.remaingPowerupCount--;
                    NGUITools.SetActive(selectedImage.gameObject, true);
                }
            }
            else if (powerUpID == ePowerUps.kCoinQuake)
            {
                if (!cMultiPowerUpsEvent.Instance.isCoinQuake)
                {
                    cMultiPowerUpsEvent.Instance.isCoinQuake = true;
                    cMultiPowerUpsEvent.Instance.remaingPowerupCount--;
                    NGUITools.SetActive(selectedImage.gameObject, true);
                }
            }
            else if (powerUpID == ePowerUps.kDozerWall)
            {
                if (!cMultiPowerUpsEvent.Instance.isDozerWall)
                {
                    cMultiPowerUpsEvent.Instance.isDozerWall = true;
                    cMultiPowerUpsEvent.Instance.remaingPowerupCount--;
                    NGUITools.SetActive(selectedImage.gameObject, true);
                }
            }
            else if (powerUpID == ePowerUps.kPharaohMagic)
            {
                if (!cMultiPowerUpsEvent.Instance.isPharaohMagic)
                {
                    cMultiPowerUpsEvent.Instance.isPharaohMagic = true;
                    cMultiPowerUpsEvent.Instance.remaingPowerupCount--;
                    NGUITools.SetActive(selectedImage.gameObject, true);
                }
            }
            else if (powerUpID == ePowerUps.kSandStorm)
            {
                if (!cMultiPowerUpsEvent.Instance.isSandStorm)
                {
                    cMultiPowerUpsEvent.Instance.isSandStorm = true;
                    cMultiPowerUpsEvent.Instance.remaingPowerupCount--;
                    NGUITools.SetActive(selectedImage.gameObject, true);
                }
            }

           
        }
        // Tested after the pick, so the click that spends the last count, such as the second
        // distinct pick when the count was 2, schedules the close.
        if (cMultiPowerUpsEvent.Instance.remaingPowerupCount == 0)
        {
            
            StartCoroutine(CloseSelectedPowerUpsDialog());
        }
    }
    /// <summary>
    /// The one-second wait keeps the last marker visible before the powers launch and the dialog
    /// hides.
    /// </summary>
    IEnumerator CloseSelectedPowerUpsDialog()
    {
        yield return new WaitForSeconds(1.0f);
            cMultiPowerUpsEvent.Instance.CloseSelectPowerUpsDialog();
    }
}
