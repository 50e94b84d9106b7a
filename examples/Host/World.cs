// The host's part: what Unity and the game's scenes would hold. It builds the objects the scripts find by name
// (blank placeholders for art), a builder for each scene of Scenes, and the start; then the game runs by frames.
using System;
using System.Linq;
using UnityEngine;

public static partial class World
{
	/// <summary>Starts the game as Unity would: the permanent objects, the first scene, then the start.</summary>
	public static void Start()
	{
		Engine.Reset();
		PlayerPrefs.Reload();
		Engine.AddScene(Scenes.SceneMain.ToString(), BuildSceneMain);
		Engine.AddScene(Scenes.SceneJungle.ToString(), BuildSceneJungle);
		Engine.AddScene(Scenes.SceneWheel.ToString(), BuildSceneWheel);
		Engine.AddScene(Scenes.SceneCoinLab.ToString(), BuildSceneCoinLab);
		Engine.AddScene(Scenes.ScenePrizes.ToString(), BuildScenePrizes);
		Engine.AddScene(Scenes.SceneShop.ToString(), BuildSceneShop);
		Engine.AddScene(Scenes.SceneOptions.ToString(), BuildSceneOptions);
		Engine.AddScene(Scenes.SceneQuest.ToString(), BuildSceneQuest);
		Engine.AddScene(Scenes.SceneSlot.ToString(), BuildSceneSlot);
		Engine.AddScene(Scenes.ScenePlayerEditor.ToString(), BuildScenePlayerEditor);
		Engine.AddScene(Scenes.SceneSpawner.ToString(), BuildSceneSpawner);
		BuildPermanent();
		Application.LoadLevel(Scenes.SceneMain.ToString());
		Keep(new GameObject("GameController")).AddComponent<cGameController>();
	}

	/// <summary>Runs the game's frames for that many seconds.</summary>
	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>A tap on the named object: OnClick to its scripts, as NGUI's UICamera sends it, only to an active object
	/// whose collider, if it has one, is enabled. False when no such object is on screen.</summary>
	public static bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || (go.GetComponent<Collider>() != null && !go.GetComponent<Collider>().enabled)) return false;
		go.SendMessage("OnClick");
		return true;
	}

	/// <summary>What Unity's physics does when the first item on the table with that tag falls off: it drops into the front
	/// collector, or with side "left"/"right" into that side's portal and then its dead zone, whose scripts get OnTriggerEnter.
	/// False when no such item is on the table.</summary>
	public static bool Fall(string tag, string side = null)
	{
		GameObject item = OnTable(tag);
		if (item == null) return false;
		string[] zones = side == null ? new[] { "FrontCollector" } : new[] { "Portal" + side, "DeadZone" + side };
		foreach (string zone in zones)
		{
			if (item == null) break;
			GameObject trigger = GameObject.Find(zone);
			item.transform.position = trigger.transform.position;
			trigger.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
		}
		return true;
	}

	/// <summary>The first item on the table with that tag whose collider a trigger can catch, or null.</summary>
	public static GameObject OnTable(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(g => g.GetComponent<Collider>() != null && g.GetComponent<Collider>().enabled);
	}

	// The objects that live across scenes: UI, audio, fireworks.
	static void BuildPermanent()
	{
		Keep(Make<AppstateHelper>("permanentUI").gameObject);
		GameObject ui = Keep(Make("UICamera"));
		ui.tag = "UICamera";
		ui.AddComponent<UICamera>();
		BuildHud(ui.transform);
		pAudioReferences audio = Make<pAudioReferences>("AudioReferences");
		Keep(audio.gameObject).AddComponent<AudioSource>().loop = true;
		// the music and looping sounds start off: the game switches on what plays
		foreach (Component loop in new Component[] { audio.BGMusicOcean, audio.BGMusicJungle, audio.BGMusicQuest, audio.cupidSound, audio.PigmySpinningSound, audio.ReelRolling.transform })
		{
			loop.gameObject.SetActive(false);
		}
		Keep(Make<pFireworksReferences>("FireworksReferences").gameObject);
		BuildServices();
	}

	static GameObject Keep(GameObject go)
	{
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	/// <summary>A blank object of that name under parent.</summary>
	public static GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>An object of that name holding T, its unset fields filled with blank placeholders.</summary>
	public static T Make<T>(string name, Transform parent = null, int arrayLength = 5) where T : Component
	{
		return Engine.Fill(Make(name, parent).AddComponent<T>(), arrayLength);
	}
}
