/*
 * Switches the game between the main table HUD and its full-screen menus, tracking the open screen
 * in activeId. SetUI runs a coroutine on the permanent UI object: it blocks input on every
 * UICamera, shows the loading view and waits a tenth of a second. SetUIAfterLoading then closes
 * the current menu, destroys any additive scene and loads the target. Most menus replace the whole
 * scene and set mainSceneUnloaded, so a later return to mainMenu reloads the table scene. The
 * player editor and spawner load additively and only hide the HUD. Input is turned back on only
 * when the HUD is re-shown over a table scene that stayed loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class cUI
{
    /// <summary>
    /// Screens SetUI can target; none, questCard, potion, moreCoins and outOfCoins match no load
    /// case in SetUIAfterLoading, so they load nothing.
    /// </summary>
    public enum UI
    {
        none,
        mainMenu,
        grandWheel,
        coinLab,
        shop,
        playerEditor,
        spawner,
        prizeCabinet,
        options,
        quest,
        questCard,
        potion,
        moreCoins,
        outOfCoins,
        slotMachine
    };

    public static pUICommonReferences refs = null;
    public static pUIMainHudReferences mainHudRefs;
    public static AppstateHelper permanentRefs;
    /// <summary>
    /// Root of an additively loaded scene (its SceneGroup object), destroyed before the next screen
    /// loads.
    /// </summary>
    public static GameObject activeKit;
    /// <summary>
    /// Screen currently shown; read at the start of SetUIAfterLoading to choose which OnClose to
    /// call before switching.
    /// </summary>
    public static UI activeId = UI.none;
    /// <summary>
    /// One-shot target used in place of mainMenu on the next return to the main menu; reset to none
    /// once consumed.
    /// </summary>
    public static UI redirectOnCloseUI = UI.none;
    public static UI sender;

    public static bool openingUI;

    public static void Initialize()
    {
        // All three lookups need the named objects to exist in the scene; permanentRefs hosts the
        // SetUI coroutine.
        permanentRefs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
        refs = GameObject.Find("UICommonReferences").GetComponent<pUICommonReferences>();
        mainHudRefs = GameObject.Find("UIMainHudReferences").GetComponent<pUIMainHudReferences>();
    }

    public static void SetUI(UI id)
    {
        permanentRefs.StartCoroutine(WaitForLoading(id));
    }

    private static IEnumerator WaitForLoading(UI id)
    {
        DisableAllEventsReceiving();
        cLoadingView.Show();
        // The 0.1 s wait gives the loading view time to render before the synchronous scene load
        // that follows.
        yield return new WaitForSeconds(0.1f);
        SetUIAfterLoading(id);
    }

    private static void DisableAllEventsReceiving()
    {
        GameObject[] cameraObjects = GameObject.FindGameObjectsWithTag("UICamera");
        for (int i = 0; i < cameraObjects.Length; i++)
        {
            cameraObjects[i].GetComponent<UICamera>().enabled = false;
        }
    }

    public static void SetUIAfterLoading(UI id)
    {
        cHudDialogs.dialogBusy = false;
        gSimulation.isMenuOpened = false;

        // Leaving the main menu saves the table's items into prefs data before the scene may be
        // replaced.
        if (activeId == UI.mainMenu)
        {
            cMasterPrefs.Instance.CopyTableItemsToPrefsData();
        }

        switch (activeId)
        {
            case UI.grandWheel:
                cWheel.OnClose();
                break;
            case UI.coinLab:
                cCoinLab.OnClose();
                break;
            case UI.prizeCabinet:
                cPrizeCabinet.OnClose();
                break;
            case UI.shop:
                cShop.OnClose();
                break;
            case UI.playerEditor:
                cPlayerEditor.OnClose();
                break;
            case UI.spawner:
                cDevSpawner.OnClose();
                break;
            case UI.options:
                cOptions.OnClose();
                break;
            case UI.quest:
                break;
        }

        // Example: with redirectOnCloseUI set to shop, SetUI(mainMenu) opens the shop instead and
        // resets the redirect to none.
        if (id == UI.mainMenu)
        {
            if (redirectOnCloseUI != UI.none)
            {
                id = redirectOnCloseUI;
                redirectOnCloseUI = UI.none;
            }
        }

        // Skipped when the main menu is already active, so the HUD is not reopened twice.
        if (id == UI.mainMenu && activeId != UI.mainMenu)
        {
            activeId = cUI.UI.mainMenu;
            ShowMainMenu();
        }

        //unload active scene if loaded
        if (activeKit != null)
        {
            // Destroying the additive scene root and then unloading unused assets frees the editor
            // or spawner scene before the next screen loads.
            MonoBehaviour.Destroy(activeKit);
            activeKit = null;
            Resources.UnloadUnusedAssets();
        }

        // Sync cases replace the whole scene through LoadSceneSync; the editor and spawner start
        // an additive async load on refs and set activeId at once, then again when the load
        // finishes.
        switch (id)
        {
            case UI.grandWheel:
                LoadSceneSync(Scenes.SceneWheel.ToString());
                activeId = UI.grandWheel;
                break;
            case UI.coinLab:
                // Only the coin lab, prize cabinet and quest screens switch on the persistent 3D
                // UI light.
                NGUITools.SetActive(permanentRefs.ui3DLight, true);
                LoadSceneSync(Scenes.SceneCoinLab.ToString());
                activeId = UI.coinLab;
                break;
            case UI.prizeCabinet:
                NGUITools.SetActive(permanentRefs.ui3DLight, true);
                LoadSceneSync(Scenes.ScenePrizes.ToString());
                activeId = UI.prizeCabinet;
                break;
            case UI.shop:
                LoadShopScene();
                activeId = UI.shop;
                break;
            case UI.options:
                LoadSceneSync(Scenes.SceneOptions.ToString());
                activeId = UI.options;
                break;
            case UI.quest:
                NGUITools.SetActive(permanentRefs.ui3DLight, true);
                LoadSceneSync(Scenes.SceneQuest.ToString());
                activeId = UI.quest;
                break;
            case UI.slotMachine:
                LoadSceneSync(Scenes.SceneSlot.ToString());
                activeId = UI.slotMachine;
                break;
            case UI.playerEditor:
                refs.StartCoroutine(LoadSceneAsync(Scenes.ScenePlayerEditor.ToString(), UI.playerEditor));
                activeId = UI.playerEditor;
                break;
            case UI.spawner:
                refs.StartCoroutine(LoadSceneAsync(Scenes.SceneSpawner.ToString(), UI.spawner));
                activeId = UI.spawner;
                break;
        }
    }

    public static IEnumerator LoadSceneAsync(string name, UI id)
    {
        // Additive, so the table scene stays loaded; once it completes, the new scene's SceneGroup
        // becomes activeKit and the HUD is hidden, with mainSceneUnloaded left false.
        AsyncOperation asynch = Application.LoadLevelAdditiveAsync(name);
        yield return asynch;
        activeKit = GameObject.Find("SceneGroup");
        activeId = id;
        HideMainMenu();
    }

    public static void LoadShopScene()
    {
        Resources.UnloadUnusedAssets();
        LoadSceneSync(Scenes.SceneShop.ToString());
        gSimulation.mainSceneUnloaded = true;
    }

    public static void LoadSceneSync(string name)
    {
        Application.LoadLevel(name);
        // Tells ShowMainMenu that the table scene is gone and must be reloaded rather than just
        // re-showing the HUD.
        gSimulation.mainSceneUnloaded = true;
    }

    public static void HideMainMenu()
    {
        cHudDialogs.OnClose();
        NGUITools.SetActive(refs.uiMainHud, false);
        NGUITools.SetActive(refs.uiMainHudBlastOuts, false);
    }

    public static void ShowMainMenu()
    {
        // Example: returning from the shop reloads SceneMain or SceneJungle by TableId and clears
        // the flag; returning from the spawner re-shows the HUD objects, reopens the HUD and
        // re-enables UICamera input.
        if (gSimulation.mainSceneUnloaded)
        {
            switch (cMasterPrefs.Instance.TableId)
            {
                case cMasterPrefs.TABLE_ID_MAIN: Application.LoadLevel(Scenes.SceneMain.ToString()); break;
                case cMasterPrefs.TABLE_ID_JUNGLE: Application.LoadLevel(Scenes.SceneJungle.ToString()); break;
            }
            gSimulation.mainSceneUnloaded = false;
        }
        else
        {
            NGUITools.SetActive(refs.uiMainHud, true);
            NGUITools.SetActive(refs.uiMainHudBlastOuts, true);
            cHud.OnOpen();
            EnableAllEventsReceiving();
        }
    }

    private static void EnableAllEventsReceiving()
    {
        GameObject[] cameraObjects = GameObject.FindGameObjectsWithTag("UICamera");
        for (int i = 0; i < cameraObjects.Length; i++)
        {
            cameraObjects[i].GetComponent<UICamera>().enabled = true;
        }
    }

    /// <summary>
    /// Null entries are skipped; the rest are deactivated through NGUITools.
    /// </summary>
    public static void DeactivateList(List<GameObject> objs)
    {
        foreach (GameObject obj in objs)
        {
            if (obj != null)
            {
                NGUITools.SetActive(obj, false);
            }
        }
    }

    /// <summary>
    /// Loads the jungle scene directly, without consulting TableId and without changing
    /// mainSceneUnloaded or activeId.
    /// </summary>
    public static void ForceLoadMainScene()
    {
        cHudDialogs.dialogBusy = false;
        Application.LoadLevel(Scenes.SceneJungle.ToString());
    }
}
