using System;
using UnityEngine;

public class cDeadZone : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag.Equals( "smallCoin"))
		{
			cBanker.CollectSideKarma();
		}
		else if(other.gameObject.tag.Equals( "spinToken"))
		{
			gSimulation.spinTokenCount--;		
		}
		else if(other.gameObject.tag.Equals( "prize"))
		{
			pOriginalPrizeState prizeState = other.gameObject.GetComponent<pOriginalPrizeState>();

			// The flag makes a prize count once: the first entry sets it and falls through to
			// destroy. Any later entry returns early, with no count change and no destroy.
			if(prizeState.ignoreTrigger)
			{
				return;
			}
			else
			{
				prizeState.ignoreTrigger = true;
			}
		}
		else if(other.gameObject.tag.Equals("EventPrefab"))
		{
			//Hide Table Event particles when destroying the table event in scene
			cHud.HideEventParticlesInScene();
			
			cAudio.UpdateMusic();
		}
        
        
        // Keeps the live special-coin count in step with coins leaving the table.
        if(cSpawner.isSpecialCoin(other.gameObject.tag))
        {
            gSimulation.tableSpecialCoinCount--;
        }
        
		//let the collider mating the side fence to continue existing - so we can adjust the fence collider instantly instead of the 0.5sec
		//when it manually gets destoryed via mClockTickUp.cs. 
		if(other.gameObject.tag != "jungleFence")
		Destroy(other.gameObject);//destroying the game object here works fine as we only deal with game objects with simple colliders (~us and ~uss)
	}
}
