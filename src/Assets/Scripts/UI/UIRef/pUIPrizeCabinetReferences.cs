/*
 * Holds the prize cabinet screen's references: two slot arrays, scroll parts, currency labels and
 * floating effects, carnival and voodoo headers, and the sell dialog. It contains no logic.
 */
using UnityEngine;

public class pUIPrizeCabinetReferences : MonoBehaviour
{
	public GameObject[] slots;
	
	public GameObject[] Vodooslots;		// carnavel/ vodoo different slots
	
	public BoxCollider scrollDetector;
	public GameObject dragCamera;
	
	public UILabel coinsLabel;
	public UILabel bucksLabel;
	public GameObject floatingBucks;
	public GameObject floatingCoins;
	
	// Header Footer
	public GameObject carnivalHF;
	public GameObject vodoHF;
	
	public GameObject closeBtn;
	
	/// <summary>
	/// topNotchA and topNitchB are the two top notch objects, spelled as declared.
	/// </summary>
	public GameObject topNotchA;
	public GameObject topNitchB;
	
	public GameObject sellDialog;
	public UILabel dlgPrizeName;
	public UISprite dlgPrizeImg;
	public GameObject dialogBlocker;
	
	public UISprite glowTint;
}
