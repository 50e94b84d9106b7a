/*
 * Holds one prize cabinet slot's labels: a count and a sell button for each of the yellow, blue
 * and red variants, plus its price and name labels.
 */
using UnityEngine;

public class pUIPrizeCabinetSlotReferences : MonoBehaviour
{
	public UILabel countYellow;
	public UILabel countBlue;
	public UILabel countRed;
	public GameObject btnSellYellow;
	public GameObject btnSellBlue;
	public GameObject btnSellRed;
	
	public UILabel coinsLabel;
	public UILabel bucksLabel;
	
	public UILabel prizeNameLbl;
}
