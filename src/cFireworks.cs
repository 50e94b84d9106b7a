/*
 * Spawns random firework explosions for a limited time. Initialize must run first, because it
 * finds the references object and loads the default three prefabs. StartFireworks swaps in the
 * quest or slot prefab set according to the public flags and starts the clock. TickFireWorks,
 * called repeatedly, then spawns one explosion after each random delay until 12 seconds pass.
 * StopFireworks restores the default set and clears both flags.
 */
using UnityEngine;

public static class cFireworks {
	
	static bool				doFireworks;
	static float			randDelay;
	static float 			lastStamp;

	static float			startTime;
	
	static pFireworksReferences refs;

	/// <summary>
	/// This array holds the current prefab set, and spawns pick index 0 to 2 from it.
	/// </summary>
	static GameObject[] 			explosions = new GameObject[3];   
	
	public static bool isQuestFireWork = false;
	public static bool isSlotFireWork = false;
	
	public static void Initialize()
	{
		refs 			= GameObject.Find("FireworksReferences").GetComponent<pFireworksReferences>();
		explosions[0]	= refs.purpleFireworks;
		explosions[1]	= refs.redFireworks;
		explosions[2]	= refs.yellowFireworks;
	}
	
	public static void StartFireworks()
	{
		if(isQuestFireWork)
		{
			explosions[0]	= refs.purpleFireworksQuest;
			explosions[1]	= refs.redFireworksQuest;
			explosions[2]	= refs.yellowFireworksQuest;
		}
			
		// If both flags are set, the slot prefabs win here, but TickFireWorks uses the quest
		// positions because it checks isQuestFireWork first.
		if(isSlotFireWork)
		{
			explosions[0]	= refs.purpleFireworksSlot;
			explosions[1]	= refs.redFireworksSlot;
			explosions[2]	= refs.yellowFireworksSlot;
		}
		
		doFireworks 	= true;
		
		startTime 		= Time.time;
	}
	
	public static void StopFireworks()
	{
		if(isQuestFireWork || isSlotFireWork)
		{	
			explosions[0]	= refs.purpleFireworks;
			explosions[1]	= refs.redFireworks;
			explosions[2]	= refs.yellowFireworks;
		}
		
		isQuestFireWork		= false;
		isSlotFireWork		= false;
		doFireworks 		= false;
	}
	
	public static void TickFireWorks()
	{
		if(doFireworks)
		{
			// This timeout only stops spawning; the prefab set and flags stay as they are until
			// StopFireworks runs.
			if(Time.time - startTime > 12)
			{
				doFireworks = false;
				return;
			}
			
			// lastStamp keeps its value from an earlier run, so the first tick usually spawns at
			// once; after that, spawns are spaced 0.2 to 0.8 seconds apart.
			if ((Time.time - lastStamp) > randDelay) 
			{
				Vector3 location;
				
				if(isQuestFireWork)
				{
					location    = new Vector3(Random.Range(-1.8f, 1.8f), Random.Range(-3.5f, 1.4f), -1.5f);
					GameObject explosion	= Object.Instantiate(explosions[Random.Range(0, explosions.Length)], location, Quaternion.Euler(0, 0, 0)) as GameObject;
				}
				else if(isSlotFireWork)
				{
					location    = new Vector3(Random.Range(-0.5f, 0.7f), Random.Range(-0.9f, 0.5f), -1.5f);
					GameObject explosion	= Object.Instantiate(explosions[Random.Range(0, explosions.Length)], location, Quaternion.Euler(0, 0, 0)) as GameObject;
				}
				else
				{
					location    = new Vector3(Random.Range(-16f, -5f), Random.Range(-10f, 5f), 0);
					Object.Instantiate(explosions[Random.Range(0, explosions.Length)], location, Quaternion.Euler(0, 0, 0));
				}
				cAudio.PlaySound(cAudio.Sound.fireWork);
				randDelay     = Random.Range(0.2f, 0.8f);
				lastStamp     = Time.time;
			}
		}
	}
}
