using UnityEngine;

// A tap on the table's drop zone drops a coin, unless the player has no coins or the limiter is empty.
public class eDropZoneClick : MonoBehaviour
{
	void OnClick()
	{
		if (cMasterPrefs.Instance.Coins <= 0)
		{
			cAudio.PlaySound(cAudio.Sound.needCoins);
			return;
		}
		if (gSimulation.limiterCount <= 0)
		{
			cAudio.PlaySound(cAudio.Sound.limiterBuzz);
			return;
		}
		cSpawner.DoSpawn(cSpawner.coinRefData.coin, transform.position, transform.rotation, true);
		cBanker.DoTapCoinDropCalculations();
		cData.ResetPrizeCoinLimit();
		cHud.CompleteTutorialStep(TutorialSteps.tStepTapHere);
	}
}
