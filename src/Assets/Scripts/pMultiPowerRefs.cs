/*
 * Inspector-filled references that CEventDialogs reads for the multi-power dialog: screens, the
 * box prefab, labels, buttons and selection markers.
 */
using UnityEngine;

public class pMultiPowerRefs : MonoBehaviour
{
	public GameObject screen1;
	public GameObject screen2;
	public GameObject[] boxes;

	public UILabel powerUpCountlbl;
	public GameObject[] multiPowerBtns;
	public GameObject[] multiPowerSelected;

	public GameObject Box;
	public UILabel[] numberLbls;
}
