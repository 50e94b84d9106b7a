/*
 * A button that asks cDevSpawner for an edge spawn.
 */
using UnityEngine;

public class eEdgeSpawnClick : MonoBehaviour
{
	void OnClick()
	{
		cDevSpawner.EdgeSpawn();
	}
}
