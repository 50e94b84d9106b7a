/*
 * A button that asks cDevSpawner to spawn a prize.
 */
using UnityEngine;

public class ePrizeSpawnClick : MonoBehaviour
{
	void OnClick()
	{
		cDevSpawner.PrizeSpawn();
	}
}
