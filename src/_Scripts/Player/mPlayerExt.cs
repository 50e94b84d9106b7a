/*
 * Load fills this object through LoadFromDisk, which copies each public field of a freshly
 * deserialised copy into it, so existing references see the loaded data. With no saved key,
 * SetDefaultData gives level-1 powerups, ten empty prize rows, one quest card per quest and empty
 * lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

// The old save's extension (XML under its own key): the jungle table, quest cards and prize pools
public class mPlayerExt
{
	public const string kSaveKey = cPlayerPrefs.kSaveKey + "_ext";

	public int levelPowerupTornado;
	public int levelPowerupMonkeyDrum;
	public int levelPowerupPigme;
	public int levelPowerupAngryMonkey;
	public int levelPowerupFence;
	public int levelPowerupSpirt;
	public mUpgradeSlot[] karmaUpgrades;

	// the jungle's prizes: [prize id - 1][colour]
	public mPrizeStored[][] prizes;
	public List<mTableItem> tableItems_Jungle;
	public mQuestCardExt[] questCardsExt;
	public mNotificationInfo notificationInfo;

	public List<mPoolPrize> spawnPool;
	public List<mPoolPrize> vodooSpawnPool;
	public List<mPoolPrize> notNeededPool;

	public void Load()
	{
		if (!LoadFromDisk(this, kSaveKey))
		{
			SetDefaultData();
		}
	}

	public void SetDefaultData()
	{
		levelPowerupTornado = 1;
		levelPowerupMonkeyDrum = 1;
		levelPowerupPigme = 1;
		levelPowerupAngryMonkey = 1;
		levelPowerupFence = 1;
		levelPowerupSpirt = 1;
		karmaUpgrades = mUpgradeSlot.NewSlots(6);
		// The ten rows match prize1–prize10 and Populate's jungle[0] to jungle[9]. The three
		// colours start null, and Join turns them into empty prizes.
		prizes = new mPrizeStored[10][];
		for (int i = 0; i < prizes.Length; i++)
		{
			prizes[i] = new mPrizeStored[3];
		}
		tableItems_Jungle = new List<mTableItem>();
		questCardsExt = new mQuestCardExt[cQuestData.MAX_QUEST];
		for (int i = 0; i < questCardsExt.Length; i++)
		{
			questCardsExt[i] = new mQuestCardExt();
		}
		spawnPool = new List<mPoolPrize>();
		vodooSpawnPool = new List<mPoolPrize>();
		notNeededPool = new List<mPoolPrize>();
	}

	/// <summary>
	/// Empties the three pools, then writes the whole object as XML under kSaveKey, with its other
	/// fields as they stand.
	/// </summary>
	public void ClearJunkPoolPrefsOnDisk()
	{
		spawnPool.Clear();
		vodooSpawnPool.Clear();
		notNeededPool.Clear();
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(mPlayerExt)).Serialize(writer, this);
		PlayerPrefs.SetString(kSaveKey, writer.ToString());
	}

	// Reads the XML saved under the key into the target's fields; false when nothing is saved.
	public static bool LoadFromDisk(object target, string key)
	{
		// kNotFound is the default for a missing key, so a saved value equal to it also counts as
		// absent.
		string saveObject = PlayerPrefs.GetString(key, cPlayerPrefs.kNotFound);
		if (saveObject == cPlayerPrefs.kNotFound)
		{
			return false;
		}
		object loaded = new XmlSerializer(target.GetType()).Deserialize(new StringReader(saveObject));
		// Only public instance fields are copied; properties and private state keep their values.
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			field.SetValue(target, field.GetValue(loaded));
		}
		return true;
	}
}

// A quest card's cells in the old save
public class mQuestCardExt
{
	public bool[] cellsStateList = new bool[12];
}
