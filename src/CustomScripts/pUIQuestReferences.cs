/*
 * Inspector-set references that cQuest reads while the quest screen is open.
 */
using UnityEngine;

public class pUIQuestReferences : MonoBehaviour
{
	public GameObject CrownObject;
	public cQuestIsland[] questIslands;
	public cQuestCardBuilder questCard;
	public UILabel cellsUnlockedLabel;
}
