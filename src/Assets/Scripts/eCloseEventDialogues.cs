/*
 * Click handler that hides the event rewards collect dialog.
 */
#region Using Directives

using UnityEngine;

#endregion

public class eCloseEventDialogues : MonoBehaviour
{
    void OnClick()
    {
        cHudDialogs.HideEventRewardsCollectDialog();
    }
}
