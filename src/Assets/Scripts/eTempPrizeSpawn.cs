/*
 * Click spawns a prize through cSpawner.SpawnPrize.
 */
using UnityEngine;

public class eTempPrizeSpawn : MonoBehaviour
{
    void OnClick()
    {
        cSpawner.SpawnPrize();
    }
}
