/*
 * Opens the player editor as soon as its scene's root wakes.
 */
using UnityEngine;

public class ePlayerEditorSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cPlayerEditor.OnOpen();
	}
}
