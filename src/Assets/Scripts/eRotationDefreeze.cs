/*
 * Checks on each trigger contact whether the entering object is tagged "prize", discarding any
 * exception.
 */
using UnityEngine;
using System;

public class eRotationDefreeze : MonoBehaviour
{
    #region Mono
    #region Virtual
    private void OnTriggerEnter(Collider other) {
        try {
            if (other.gameObject.tag == "prize") {
                   }
        }
        catch (Exception) {
        }
    }
    #endregion Virtual
	#endregion Mono
}
