/*
 * On click, reports the coin score first, then opens the leaderboard or achievements according to
 * clickType, which defaults to Leaderboards.
 */
using UnityEngine;

public class eHallOfFamePick : MonoBehaviour
{
    public ClickType clickType = ClickType.Leaderboards;

    public enum ClickType
    {
        Leaderboards,
        Achievements
    }

    void OnClick()
    {
        cLeaderboards.ReportCoinScore();
        if (clickType == ClickType.Leaderboards)
        {
            cLeaderboards.ShowLeaderboard();
        }
        else if (clickType == ClickType.Achievements)
        {
            cLeaderboards.ShowAchievements();
        }
    }
}
