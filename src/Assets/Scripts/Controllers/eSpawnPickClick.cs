using UnityEngine;

// The dev spawner's choice of what its spawn buttons drop.
public class eSpawnPickClick : MonoBehaviour
{
	public GameObject spawn;

	void OnClick()
	{
		cDevSpawner.nextSpawn = spawn;
	}
}
