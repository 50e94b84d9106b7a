/*
 * On click, passes its inspector-set wish type to GrantWish.
 */
#region Using Directives

using UnityEngine;

#endregion

public class eGrantAWishBtnClicks : MonoBehaviour
{
	public GrantAWishRewardTypes wishType;

    void OnClick()
    {
	    CEventDialogs.GrantWish(wishType);
    }
}
