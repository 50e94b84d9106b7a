using System;
using UnityEngine;

// The game's start: on a permanent object, it initializes the game and ticks it every frame.
public class cGameController : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		Application.RegisterLogCallback(cCrashController.HandleLog);
		cMasterPrefs.Load();
		cUI.Initialize();
		cAudio.Initialize();
		cOptions.Initialize();
		cFireworks.Initialize();
		cPool.Initialize();
		cUI.activeId = cUI.UI.mainMenu;
		AddOfflineRegen();
		string table = cMasterPrefs.Instance.TableId == cMasterPrefs.TABLE_ID_JUNGLE ? Scenes.SceneJungle.ToString() : Scenes.SceneMain.ToString();
		if (Application.loadedLevelName == table)
		{
			InitializeTable();
		}
		else
		{
			Application.LoadLevel(table);
		}
		cData.SetWelcomeBackDialogInfo();
	}

	// The table's scene is built anew when the player comes back from a screen.
	void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevelName == Scenes.SceneMain.ToString() || Application.loadedLevelName == Scenes.SceneJungle.ToString())
		{
			InitializeTable();
		}
	}

	static void InitializeTable()
	{
		cTableShields.Initialize();
		cSpawner.SpawnDefaultTable();
		cAudio.UpdateMusic();
		cHud.OnOpen();
	}

	void Update()
	{
		cBanker.TickRegenCounter();
		cBanker.TickLimiter();
		cFireworks.TickFireWorks();
		cTableShields.Tick();
	}

	void OnApplicationQuit()
	{
		if (cUI.activeId == cUI.UI.mainMenu)
		{
			cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		}
		cMasterPrefs.Instance.LastTimeStamp = cNotifications.ConvertToUnixTimestamp(DateTime.UtcNow);
	}

	// Coins regenerated while the player was away, one each offline regen period, up to the regen max.
	static void AddOfflineRegen()
	{
		double lastTimeStamp = cMasterPrefs.Instance.LastTimeStamp;
		gSimulation.difLastTimeStamp = lastTimeStamp > 0 ? cNotifications.ConvertToUnixTimestamp(DateTime.UtcNow) - lastTimeStamp : 0;
		int room = cData.GetRegenMax() - cMasterPrefs.Instance.Coins;
		if (room <= 0)
		{
			return;
		}
		gSimulation.regenCoins = Mathf.Min(room, (int)(gSimulation.difLastTimeStamp / cData.GetOfflineRegenRate()));
		cData.AddCoins(gSimulation.regenCoins);
	}
}
