/*
 * mEasterEgg is a plain data class that pairs an intact egg object with its broken version, a
 * prize id and a broken flag. pEasterRefs only exposes inspector-assigned egg, prize and button
 * objects.
 */
using UnityEngine;

public class mEasterEgg
{
	
	public GameObject NormalEgg;
	public GameObject brokenEgg;
	public int prizeId;
	public bool isBroken;
	
	/// <summary>
	/// Sets every field to its empty state: no objects, prize 0, not broken.
	/// </summary>
	public mEasterEgg()
	{
	
		NormalEgg=null;
		brokenEgg=null;
		prizeId=0;
		isBroken=false;
	}
	
	
}
public class pEasterRefs : MonoBehaviour
{
	
	public GameObject[] eggs;
	public GameObject[] brokenEggs;
	public UISprite[] prizeSprites;
	public UILabel[] prizeAmount;
	public GameObject[] prizes;
	public GameObject OkBtn;
}
