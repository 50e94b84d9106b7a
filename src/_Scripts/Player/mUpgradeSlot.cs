using System;

// An upgrade's research in the old save
public class mUpgradeSlot
{
	public UpgradeStates slotState;
	public DateTime researchStartTime;

	public static mUpgradeSlot[] NewSlots(int count)
	{
		mUpgradeSlot[] slots = new mUpgradeSlot[count];
		for (int i = 0; i < count; i++)
		{
			slots[i] = new mUpgradeSlot();
		}
		return slots;
	}
}

// An upgrade's level and research in the new save
public class mUpgradeState
{
	public int upgradelevel;
	public int slotState;
	public double researchStartTimeUnix;

	public void SetResearchTime(DateTime startTime)
	{
		researchStartTimeUnix = cNotifications.ConvertToUnixTimestamp(startTime);
	}
}

public enum UpgradeStates
{
	NotUpgrading,
	Researching
}
