/*
 * Development helpers that spawn the chosen prefab in nextSpawn onto the table. OnOpen caches the
 * InactiveReferences component, unloads unused assets and hides the loading view, and OnClose
 * drops the cache. Each spawn method does nothing while nextSpawn is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cDevSpawner
{
	public static pInactiveReferences		coinRefData;
	
	public static GameObject nextSpawn;
	
	public static void OnOpen()
	{
		coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide();
	}
	
	public static void OnClose()
	{
		coinRefData = null;
	}
    
    public static void RandomSpawn()
    {
		if(nextSpawn == null)
			return;
		
        cSpawner.TableSpawn(nextSpawn);
    }
	
	public static void EdgeSpawn()
	{
		if(nextSpawn == null)
			return;
		
		Vector3 location = new Vector3();
       	location.y = 2f;
		location.z = 4.8f;
		
		float x = UnityEngine.Random.value;
		// x runs from -4.4 to -1.3 along the edge, at height 2 and depth 4.8.
		location.x = -4.4f + (x*3.1f);
       	GameObject newCoin = cSpawner.DoSpawn(nextSpawn, location, nextSpawn.transform.rotation , false);
	}
	
	public static void PrizeSpawn()
	{
		if(nextSpawn == null)
			return;
		
		cSpawner.DoPrizeSpawn(nextSpawn, false);
	}
	
	public static void ResetTable()
	{
		 foreach(mTableInstance instance in gSimulation.tableItems_Ocean)
		 {
			UnityEngine.Object.Destroy(instance.instance);
		 }
		 
		 // The list is replaced after its objects are destroyed, and then the default table is
		 // spawned.
		 gSimulation.tableItems_Ocean = new List<mTableInstance>();
		 
		 cSpawner.SpawnDefaultTable();
	}
	
}
