/*
 * Component whose Awake body is empty, so it runs nothing on wake.
 */
using UnityEngine;

public class cDisableMouseEvent : MonoBehaviour {
	
	void Awake () {
	}
}
