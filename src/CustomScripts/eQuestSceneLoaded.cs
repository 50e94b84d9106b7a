/*
 * Ties cQuest to this screen's lifetime: opened on Awake, closed on destroy.
 */
using UnityEngine;

public class eQuestSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cQuest.OnOpen(gameObject);
	}

	void OnDestroy()
	{
		cQuest.OnClose();
	}
}
