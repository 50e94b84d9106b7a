using UnityEngine;

public class eSlotSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cSlot.OnOpen();
	}
}
