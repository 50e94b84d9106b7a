/*
 * Disables its own collider so it can't add its id twice, shows its third child as the selection
 * marker, then reports PowerUpId.
 */
using UnityEngine;

public class ePowerUpBtnClick : MonoBehaviour
{
    public int PowerUpId;
	void OnClick()
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
		NGUITools.SetActive(gameObject.transform.GetChild(2).gameObject, true);
		CEventDialogs.MultiPowerBtnClick(PowerUpId);
	}
}
