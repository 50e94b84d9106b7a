using System;
using System.Collections.Generic;

// The old save's second extension (XML under its own key): what came with the later versions
public class mPlayerExt2
{
	public const string kSaveKey = cPlayerPrefs.kSaveKey + "_ext2";

	public bool musicOn;
	public bool vibrationOn;
	public int goldBars;
	public int instantKarmaCount;

	public void Load()
	{
		if (!mPlayerExt.LoadFromDisk(this, kSaveKey))
		{
			SetDefaultData();
		}
	}

	public void SetDefaultData()
	{
		musicOn = true;
		vibrationOn = true;
		goldBars = 0;
		instantKarmaCount = 0;
	}

	public void LoadExt2FromServerResponse(Dictionary<string, object> user_data)
	{
		goldBars = Convert.ToInt32(user_data["u_gold_bars"]);
		instantKarmaCount = Convert.ToInt32(user_data["u_potions"]);
	}
}
