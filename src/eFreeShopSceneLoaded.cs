/*
 * Opens the free shop as soon as its scene's root wakes.
 */
using UnityEngine;

public class eFreeShopSceneLoaded : MonoBehaviour
{
	void Awake()
	{
		cFreeShop.OnOpen();
	}
}
