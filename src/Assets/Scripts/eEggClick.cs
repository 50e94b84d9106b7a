/*
 * A tap hands this egg's index to CEventDialogs.GiveEasterReward.
 */
using UnityEngine;

public class eEggClick : MonoBehaviour
{
	public int eggIndex;

	void OnClick()
	{
		CEventDialogs.GiveEasterReward(eggIndex);
	}
}
