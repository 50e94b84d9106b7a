/*
 * Drives a debug panel that shows the player's saved economy values and lets the level be changed
 * directly. OnOpen binds the panel's reference component from the scene and fills every label
 * through Refresh, and OnClose drops that binding, so Refresh only works between those two calls.
 * Values are read from the cMasterPrefs singleton, from the current table's karma fill and from
 * cUpgradesData. Level changes are written back to cMasterPrefs and pushed to the HUD.
 */
using System;
using UnityEngine;

public static class cPlayerEditor
{
    /// <summary>
    /// Set by OnOpen and cleared by OnClose, so it is null whenever the panel is closed.
    /// </summary>
    public static pUIPlayerEditorReferences refs;

    public static void OnOpen()
    {
        // Found by scene object name, so that object must be active in the scene; Refresh
        // dereferences the result straight after.
        refs = GameObject.Find("UIPlayerEditorReferences").GetComponent<pUIPlayerEditorReferences>();
        Refresh();

        Resources.UnloadUnusedAssets();
        cLoadingView.Hide();
    }

    public static void OnClose()
    {
        refs = null;
    }

    public static void IncPlayerLevel(int increment)
    {
        // The new level is the current level plus increment, so level 10 with increment 5 gives
        // 15. Any result above 999 returns here and nothing is changed.
        int level = cMasterPrefs.Instance.Level + increment;

        if (level > 999)
            return;

        // XP is set one point past the entry threshold of the new level, so the stored XP sits
        // just inside that level rather than on its boundary.
        int xp = gEconomy.levels[level].exp + 1;

        cMasterPrefs.Instance.XP = xp;
        cMasterPrefs.Instance.Level = level;
        // The level is read back from prefs for the HUD text, and then the HUD redraws its XP
        // display.
        cHud.levelText.text = cMasterPrefs.Instance.Level.ToString();

        cHud.UpdateXP();
    }

    public static void Refresh()
    {
        refs.dollars.text = "Dollars = " + cMasterPrefs.Instance.Dollars.ToString();
        refs.coins.text = "Coin Scores = " + cMasterPrefs.Instance.CoinScore.ToString();
        refs.xp.text = "XP = " + cMasterPrefs.Instance.XP.ToString();
        refs.level.text = "Level = " + cMasterPrefs.Instance.Level.ToString();
        refs.spinTokens.text = "Spin Tokens = " + cMasterPrefs.Instance.SpinTokens.ToString();
        refs.karma.text = "Karma = " + cTableCurrentKarmas.GetKarmaFillForCurrentTable().ToString();
        refs.bonus.text = "Bonus = " + cMasterPrefs.Instance.GoldBars.ToString();
        refs.potion.text = "Potion = " + cMasterPrefs.Instance.InstantKarmaCount.ToString();
		refs.DiamondLabel.text = "Diamonds = " + cMasterPrefs.Instance.Diamonds.ToString();

        // Each upgrade label shows the level for one (type, index) pair. In the Karma group Cannon
        // reads index 4 and Tornado reads index 5, so the label order does not follow the index
        // order.
        refs.upgradeBonus.text = "Bonus = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1);
        refs.upgradeXP.text = "XP = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2);
        refs.upgradeMagnet.text = "Magnet = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 3);
        refs.upgradeKarma.text = "Karma = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4);
        refs.upgradeBlitz.text = "Blitz = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5);
        refs.upgradeComet.text = "Comet = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6);
        refs.upgradePortal.text = "Portal = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 7);
        refs.upgradePrize.text = "Prize = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8);
        refs.upgradeDollar.text = "Dollar = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 9);
        refs.upgradeJoker.text = "Joker = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 10);

        refs.upgradeCage.text = "Cage = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 1);
        refs.upgradeQuake.text = "Quake = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 2);
        refs.upgradeDozer.text = "Dozer = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 3);
        refs.upgradeTornado.text = "Tornado = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 5);
        refs.upgradeCannon.text = "Cannon = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 4);

        refs.upgradeRegen.text = "Regen = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 1);
        refs.upgradeCap.text = "Cap = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 2);
        refs.upgradeLuckPrize.text = "Luck P = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 3);
        refs.upgradeLuckCoin.text = "Luck C = " + cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 4);
    }

    /// <summary>
    /// Reads the current table's row and columns 0 to 2 of the prize grid, giving totals first and
    /// consumed counts after a slash; totals 4,0,2 with consumed 1,0,0 give "4,0,2/1,0,0".
    /// </summary>
    static string GetPrizeText(mPrizeStored[,] prize)
    {
        int tableId = cMasterPrefs.Instance.TableId;

        mPrizeStored ocean = prize[tableId, 0];
        mPrizeStored jungle = prize[tableId, 1];
        mPrizeStored space = prize[tableId, 2];

        return String.Format("{0},{1},{2}/{3},{4},{5}", ocean.totalCount, jungle.totalCount, space.totalCount, ocean.consumedCount, jungle.consumedCount, space.consumedCount);
    }
}
