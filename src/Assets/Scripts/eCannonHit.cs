using UnityEngine;

public class eCannonHit : MonoBehaviour {
    /// <summary>
    /// Seconds after Start before the object destroys itself.
    /// </summary>
    public float destoryTime = 3f;
	// Use this for initialization
	void Start () {
        Destroy(gameObject, destoryTime);
	}
}
