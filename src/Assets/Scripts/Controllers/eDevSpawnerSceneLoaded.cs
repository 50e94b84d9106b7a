/*
 * On Awake, tells cDevSpawner that its scene has opened.
 */
using UnityEngine;

public class eDevSpawnerSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cDevSpawner.OnOpen();
	}
}
