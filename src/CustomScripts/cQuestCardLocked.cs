using UnityEngine;

/// <summary>
/// Class to manager the locking mechanism of the quest card
/// </summary>
public class cQuestCardLocked : MonoBehaviour
{
    /// <summary>
    /// Locked image for the quest card
    /// </summary>
    public GameObject LockedImage;
    public int questTier;

	// Use this for initialization
	void Start ()
    {
        // The lock image stays unless the tier is in progress or revealed. This is checked only
        // once, at Start.
        if (cQuestData.IsQuestCardInProgress(questTier) || cQuestData.IsQuestCardRevealed(questTier))
        {
            LockedImage.SetActive(false);
        }

    }
	
}
