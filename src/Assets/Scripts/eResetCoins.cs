/*
 * Click adds the next level's coinRegenLimit to the player's coins.
 */
using UnityEngine;

public class eResetCoins : MonoBehaviour
{
    void OnClick()
    {
        cData.AddCoins(gEconomy.levels[cMasterPrefs.Instance.Level + 1].coinRegenLimit);
    }
}
