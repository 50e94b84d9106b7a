/*
 * On Awake, starts the wheel's clouds via cWheel.OnOpen on this object.
 */
using UnityEngine;

public class eWheelSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cWheel.OnOpen(gameObject);
	}
}
