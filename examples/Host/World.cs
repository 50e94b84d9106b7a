// The host's part: what Unity and the game's scenes would hold. It builds the objects the scripts find by name
// (blank placeholders for art), a builder for each scene of Scenes, and the start; then the game runs by frames.
using System;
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

	/// <summary>A tap on the named object: OnClick to its scripts, as NGUI's UICamera does. False when not on screen.</summary>
	public static bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return false;
		go.SendMessage("OnClick");
		return true;
	}

	// The objects that live across scenes: UI, audio, fireworks.
	static void BuildPermanent()
	{
		Keep(Make<AppstateHelper>("permanentUI").gameObject);
		GameObject ui = Keep(Make("UICamera"));
		ui.tag = "UICamera";
		ui.AddComponent<UICamera>();
		BuildHud(ui.transform);
		AudioSource music = Keep(Make<pAudioReferences>("AudioReferences").gameObject).AddComponent<AudioSource>();
		music.loop = true;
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
