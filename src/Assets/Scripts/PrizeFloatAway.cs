/*
 * When enabled, freezes the prize's physics and collider, attaches a collect effect, restores its
 * stored original rotation and schedules destruction after 5 seconds. FixedUpdate meanwhile raises
 * and spins it.
 */
using UnityEngine;

public class PrizeFloatAway : MonoBehaviour
{
	#region Mono
	#region Virtual
    private void OnEnable() {
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<MeshCollider>().enabled = false;
		Quaternion myRot = Quaternion.Euler(0, 0, 0);
		Vector3 createPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		GameObject pfx = (GameObject)GameObject.Instantiate(cSpawner.coinRefData.pfx_prizeCollect, createPos, myRot);
		pfx.transform.parent = transform;
		transform.rotation = GetComponent<pOriginalPrizeState>().originalRotation;
		Destroy (gameObject, 5f);
	}
    private void FixedUpdate()
    {
        // Fixed amounts per physics step, not scaled by time.
        transform.position += new Vector3(0, gSimulation.prizeFloatSpeed, 0);
        transform.Rotate(new Vector3(0, gSimulation.prizeRotSpeed, 0));
    }
	#endregion Virtual
	#endregion Mono
}
