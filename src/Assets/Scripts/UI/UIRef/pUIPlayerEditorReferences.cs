/*
 * One label per player editor value: the basic currencies and stats, then one label for each
 * upgrade and each prize type. Every field is a UILabel with no logic, so adding an upgrade or
 * prize needs a new field here and an assignment in the inspector.
 */
using UnityEngine;

public class pUIPlayerEditorReferences : MonoBehaviour
{
	public UILabel dollars;
	public UILabel coins;
	public UILabel xp;
	public	UILabel level;
	public UILabel spinTokens;
	public UILabel karma;
	public UILabel bonus;
	public UILabel potion;
	/// <summary>
	/// Labels starting with upgrade hold upgrade levels, and the set runs to upgradeLuckCoin.
	/// </summary>
	public UILabel upgradeBonus;
	public UILabel upgradeXP;		
	public UILabel upgradeMagnet;
	public UILabel upgradeKarma;
	public UILabel upgradeBlitz;
	public UILabel upgradeComet;
	public UILabel upgradePortal;
	public UILabel upgradePrize;
	public UILabel upgradeDollar;
	public UILabel upgradeJoker;
	public UILabel upgradeCage;
	public UILabel upgradeQuake;
	public UILabel upgradeDozer;
	public UILabel upgradeTornado;
	public UILabel upgradeCannon;
	public UILabel upgradeRegen;
	public UILabel upgradeCap;
	public UILabel upgradeLuckPrize;
	public UILabel upgradeLuckCoin;
	/// <summary>
	/// Labels starting with prize hold counts for each prize type.
	/// </summary>
	public UILabel prizeCandy;
	public UILabel prizePuppy;
	public UILabel prizeBoomBox;
	public UILabel prizeChocolates;
	public UILabel prizePenguin;
	public UILabel prizeClock;
	public UILabel prizePanda;
	public UILabel prizeCar;
	public UILabel prizeMonkey;
	public UILabel prizeJester;
	public UILabel DiamondLabel;
	
}
