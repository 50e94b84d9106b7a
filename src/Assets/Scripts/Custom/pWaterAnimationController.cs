/*
 * Keeps four water sprite animations replaying at staggered random moments. Start schedules one
 * loop method per animation by name, and each loop restarts its animation only if it has stopped,
 * then schedules itself again, so the four loops run independently for as long as the object
 * lives.
 */
using UnityEngine;

public class pWaterAnimationController : MonoBehaviour
{
	public UISpriteAnimation[] waterAnimations;
	
	private float minTime = 1f;
	private float maxTime = 3f;
	
	void Start()
	{
		// Invoke looks methods up by their string names, so renaming a loop method stops its loop
		// without any compile error; waterAnimations needs at least four entries, or index 3
		// throws.
		Invoke("playWater_0_Animation",1f);
		Invoke("playWater_1_Animation",1f);
		Invoke("playWater_2_Animation",1f);
		Invoke("playWater_3_Animation",1f);
	}
	
	void playWater_0_Animation()
	{
		// An animation that is still running is left alone, so a restart never cuts a cycle short.
		if(!waterAnimations[0].isPlaying)
		{
			waterAnimations[0].ResetToBeginning();
		}
		
		// The float overload returns a value from 1 to 3, so each check lands 1 to 3 seconds after
		// the last.
		float time = Random.Range(minTime,maxTime);
		Invoke("playWater_0_Animation",time);
	}
	
	void playWater_1_Animation()
	{
		if(!waterAnimations[1].isPlaying)
		{
			waterAnimations[1].ResetToBeginning();
		}
		
		float time = Random.Range(minTime,maxTime);
		Invoke("playWater_1_Animation",time);
	}
	
	void playWater_2_Animation()
	{
		if(!waterAnimations[2].isPlaying)
		{
			waterAnimations[2].ResetToBeginning();
		}
		
		float time = Random.Range(minTime,maxTime);
		Invoke("playWater_2_Animation",time);
	}
	
	void playWater_3_Animation()
	{
		if(!waterAnimations[3].isPlaying)
		{
			waterAnimations[3].ResetToBeginning();
		}
		
		float time = Random.Range(minTime,maxTime);
		Invoke("playWater_3_Animation",time);
	}	
}
