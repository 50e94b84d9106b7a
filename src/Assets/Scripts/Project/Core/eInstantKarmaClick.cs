using UnityEngine;

// A power button of the instant karma dialog: one potion launches its power at full karma.
public class eInstantKarmaClick : MonoBehaviour
{
	public gConstants.KarmaType power;

	void OnClick()
	{
		if (cMasterPrefs.Instance.InstantKarmaCount <= 0)
		{
			return;
		}
		cData.SubPotions(1);
		cMasterPrefs.Instance.InstantKarmaUsedCount++;
		cHud.UpdatePotionCount();
		cHudDialogs.CloseDialog();
		cAudio.PlaySound(cAudio.Sound.InstantKarmaClose);
		cTable.LaunchInstantKarma(power);
	}
}
