/*
 * Plays the aww sound when an object tagged prize, coin25 or potion enters this trigger, unless
 * portal coins are being collected.
 */
using UnityEngine;

public class ePrizeAww : MonoBehaviour
{
    #region Mono
    #region Virtual
    private void OnTriggerEnter(Collider other) {
        if (gSimulation.collectPortalCoins) {
            return;
        }
        if (other.gameObject.tag == "prize" || other.gameObject.tag == "coin25" || other.gameObject.tag == "potion") {
            cAudio.PlaySound(cAudio.Sound.aww);
        }
    }
    #endregion Virtual
    #endregion Mono
}
