using UnityEngine;

// On each prize: which prize it is and the rotation it was spawned with; ignoreTrigger once it has been counted.
public class pOriginalPrizeState : MonoBehaviour
{
	public int prizeId;
	public int color;
	public bool ignoreTrigger;
	public Quaternion originalRotation;

	void Awake()
	{
		originalRotation = transform.rotation;
	}
}
