using UnityEngine;

// A tap on the selected currency's bet button raises the bet to its next step; on the other one, switches to it.
public class eSlotBetClick : MonoBehaviour
{
	public bool isBucks;

	void OnClick()
	{
		if (isBucks)
		{
			if (!cSlot.isGoldBarSelected)
			{
				cSlot.betBucksFactorIndex++;
			}
			cSlot.UpdateBetBucks();
		}
		else
		{
			if (cSlot.isGoldBarSelected)
			{
				cSlot.betGoldFactorIndex++;
			}
			cSlot.UpdateBet();
		}
	}
}
