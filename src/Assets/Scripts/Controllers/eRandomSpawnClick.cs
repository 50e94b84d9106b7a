/*
 * A button that asks cDevSpawner for a random spawn.
 */
using UnityEngine;

public class eRandomSpawnClick : MonoBehaviour
{
	void OnClick()
	{
		cDevSpawner.RandomSpawn();
	}
}
