using UnityEngine;

public class pQuestCardReferences : MonoBehaviour
{
	public GameObject[] cellsList;
}
