using UnityEngine;

// The lock on a power of the instant karma dialog whose quest card is not revealed yet: tells the power is locked.
public class eInstantKarmaLockClick : MonoBehaviour
{
	void OnClick()
	{
		cHudDialogs.ShowInstantKarmaPowerLockedDialog();
	}
}
