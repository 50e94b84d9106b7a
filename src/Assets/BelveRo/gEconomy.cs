using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The game's design data, read from Resources/economy at first use: sections "[name]", each a header row
// naming the fields, then one row a line (levels by row number; upgrades keyed "id_level"; quest cards by id,
// their cells after the header's columns, four values each: type, prizeId, prizeColor, quantity).
public static class gEconomy
{
	public static mGeneralSettings generalSettings;
	public static List<mLevel> levels = new List<mLevel>();
	public static Dictionary<string, mUpgradeChip> upgradesChip = new Dictionary<string, mUpgradeChip>();
	public static Dictionary<string, mUpgradeChip> upgradesKarma = new Dictionary<string, mUpgradeChip>();
	public static Dictionary<string, mUpgradeChip> upgradesSpecial = new Dictionary<string, mUpgradeChip>();
	public static Dictionary<int, mQuestCard> questCardsList = new Dictionary<int, mQuestCard>();

	static gEconomy()
	{
		TextAsset data = Resources.Load("economy") as TextAsset;
		string section = null;
		string[] header = null;
		foreach (string line in data.text.Split('\n'))
		{
			string row = line.Trim();
			if (row.Length == 0)
			{
				continue;
			}
			if (row[0] == '[')
			{
				section = row;
				header = null;
				continue;
			}
			string[] cells = row.Split(',');
			if (header == null)
			{
				header = cells;
				continue;
			}
			switch (section)
			{
				case "[general]": generalSettings = Fill(new mGeneralSettings(), header, cells); break;
				case "[levels]": levels.Add(Fill(new mLevel(), header, cells)); break;
				case "[chip]": upgradesChip.Add(cells[0], Fill(new mUpgradeChip(), header, cells)); break;
				case "[karma]": upgradesKarma.Add(cells[0], Fill(new mUpgradeChip(), header, cells)); break;
				case "[special]": upgradesSpecial.Add(cells[0], Fill(new mUpgradeChip(), header, cells)); break;
				case "[quests]": AddQuestCard(header, cells); break;
			}
		}
	}

	static void AddQuestCard(string[] header, string[] cells)
	{
		mQuestCard card = Fill(new mQuestCard(), header, cells);
		string[] cellHeader = { "type", "prizeId", "prizeColor", "quantity" };
		for (int i = header.Length; i < cells.Length; i += cellHeader.Length)
		{
			card.cellsList.Add(Fill(new mQuestCell(), cellHeader, cells[i..(i + cellHeader.Length)]));
		}
		card.questCells = card.cellsList.Count;
		questCardsList.Add(card.id, card);
	}

	// Sets the fields the header names (a key column names none).
	static T Fill<T>(T item, string[] header, string[] cells)
	{
		for (int i = 0; i < header.Length; i++)
		{
			FieldInfo field = typeof(T).GetField(header[i]);
			if (field != null)
			{
				field.SetValue(item, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, cells[i]) : Convert.ChangeType(cells[i], field.FieldType, CultureInfo.InvariantCulture));
			}
		}
		return item;
	}
}

public class mGeneralSettings
{
	public int coinsToXP;
	public int specialToXP;
	public int defaultCoins;
	public int defaultDollars;
	public float minKarma;
	public float midKarma;
	public float maxKarma;
}

// A player level: the XP it starts at, the coin regen max, the seconds per coin regenerated offline
// and the prize dropper coins that drop a prize
public class mLevel
{
	public int exp;
	public int coinRegenLimit;
	public int coinRegenOffline;
	public int PrizeDropRate;
}
