/*
 * Tracks which tutorial steps are done as bits in cMasterPrefs.TutorialInfo, bit n for step value
 * n, and combines that with per-step level or quest conditions to decide whether to show a step.
 * The karma-use step is stored separately as a PlayerPrefs string.
 */
using UnityEngine;

public static class cTutorialData {

    public const string karmaUseTutorialStepKey = "KarmaUsedStepCompleted";

    public static bool ShouldShowTutorial(TutorialSteps stepId) {
        // A step is shown only while its bit is clear and its condition holds.
        return IsTutorialStepInComplete(stepId) && TutorialStepConditionMeet(stepId);
    }

    public static void MarkTutorialStepComplete(TutorialSteps stepId) {
        if (IsTutorialStepInComplete(stepId)) {
            // Setting an already-set bit would change nothing; the check just skips the write.
            cMasterPrefs.Instance.TutorialInfo |= 1 << (int)stepId;
        }
    }

    private static bool IsTutorialStepComplete(TutorialSteps stepId) {
        return (cMasterPrefs.Instance.TutorialInfo & (1 << (int)stepId)) != 0;
    }

    private static bool IsTutorialStepInComplete(TutorialSteps stepId) {
        return !IsTutorialStepComplete(stepId);
    }

    private static bool TutorialStepConditionMeet(TutorialSteps stepId) {
        bool willShowTutorial = false;
        // Steps without a case here are never shown.
        switch (stepId) {
            case TutorialSteps.tStepTapHere:
                willShowTutorial = cMasterPrefs.Instance.Level < 3;
                break;
            case TutorialSteps.tStepUpcomingPrizeChange:
                willShowTutorial = cMasterPrefs.Instance.CurrentQuestCard == 3;
                break;
            case TutorialSteps.tStepMainMenu:
                willShowTutorial = cMasterPrefs.Instance.Level > 2;
                break;
            case TutorialSteps.tStepKarmaPortion:
                willShowTutorial = cMasterPrefs.Instance.Level > 1;
                break;
        }

        return willShowTutorial;
    }

    public static void MarkKarmaUseStepCompleted() {
        PlayerPrefs.SetString(karmaUseTutorialStepKey, "StepCompleted");
    }

    public static bool ShouldShowKarmaUsedStep () {
        string storedValue = PlayerPrefs.GetString(karmaUseTutorialStepKey, string.Empty);
        // Any stored value counts as completed. An unset key shows the step only below level 2.
        if (storedValue == string.Empty && cMasterPrefs.Instance.Level < 2) {
            return true;
        }
        return false;
    }
}
