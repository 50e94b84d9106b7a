// Bits of cMasterPrefs.TutorialInfo
public enum TutorialSteps
{
	tStepTapHere,
	tStepUpcomingPrizeChange,
	tStepMainMenu,
	tStepKarmaPortion
}
