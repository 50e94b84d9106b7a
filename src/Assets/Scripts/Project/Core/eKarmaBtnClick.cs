using UnityEngine;

// The HUD's karma button: the table's selected karma power, as strong as the fill makes it; then the fill empties.
// Below the minimum karma (the HUD shows the button disabled) or while a power up is on (cHud), a tap does nothing.
public class eKarmaBtnClick : MonoBehaviour
{
	void OnClick()
	{
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable() < gEconomy.generalSettings.minKarma || cHud.isPowerUpActive())
		{
			return;
		}
		cTable.LaunchKarmaPower(cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		cHud.ResetKarma();
		cTutorialData.MarkKarmaUseStepCompleted();
		cHud.UpdateTutorialArrows();
	}
}
