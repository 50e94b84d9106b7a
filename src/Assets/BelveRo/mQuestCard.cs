/*
 * A quest card and its cells as gEconomy builds them, with questCells set to cellsList's count.
 */
using System.Collections.Generic;

public class mQuestCard
{
	public int id;
	public int questCells;
	public List<mQuestCell> cellsList = new List<mQuestCell>();
	public QuestRewardTypes rewardType;
	public int rewardQuantity;
}

public class mQuestCell
{
	public int type;
	public int prizeId;
	public int prizeColor;
	public int quantity;
}
