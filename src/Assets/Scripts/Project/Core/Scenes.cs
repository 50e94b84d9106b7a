/// <summary>
/// Callers load and compare scenes by ToString, so each name must match a scene's name.
/// </summary>
public enum Scenes
{
	SceneMain,
	SceneJungle,
	SceneWheel,
	SceneCoinLab,
	ScenePrizes,
	SceneShop,
	SceneOptions,
	SceneQuest,
	SceneSlot,
	ScenePlayerEditor,
	SceneSpawner
}
