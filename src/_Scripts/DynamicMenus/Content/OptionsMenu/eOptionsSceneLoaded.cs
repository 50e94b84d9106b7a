using UnityEngine;

public class eOptionsSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cOptions.OnOpen(gameObject);
	}
}
