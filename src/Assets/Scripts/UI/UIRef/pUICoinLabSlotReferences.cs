using UnityEngine;

public class pUICoinLabSlotReferences : MonoBehaviour
{
	public int upgradeId;

	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel[] recipeLabels;	// have/need of the recipe's yellow, blue, red prize
	public UILabel timeLabel;
	public UILabel priceLabel;

	public GameObject btnResearch;
	public GameObject btnInstant;
	public GameObject btnSpeedUp;
	public GameObject inProgress;
}
