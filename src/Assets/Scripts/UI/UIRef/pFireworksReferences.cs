/*
 * Three coloured firework objects for each of three places (table, quest screen, slot machine),
 * assigned in the Unity editor.
 */
using UnityEngine;

public class pFireworksReferences : MonoBehaviour
{
	// table
	public GameObject purpleFireworks;
	public GameObject redFireworks;
	public GameObject yellowFireworks;

	// quest screen
	public GameObject purpleFireworksQuest;
	public GameObject redFireworksQuest;
	public GameObject yellowFireworksQuest;

	// slot machine
	public GameObject purpleFireworksSlot;
	public GameObject redFireworksSlot;
	public GameObject yellowFireworksSlot;
}
