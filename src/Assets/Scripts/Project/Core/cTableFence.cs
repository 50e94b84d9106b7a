using System.Collections;
using UnityEngine;

// The fence shield: the side walls stand for the power's time (the event's by its level, the karma power's by cData).
public static class cTableFence
{
	const int fenceId = 9;

	public static void LaunchEventFenceShield(int level)
	{
		LaunchFenceShield(cTable.EventPowerValue(fenceId, level));
	}

	public static void LaunchFenceShield(float duration)
	{
		cUI.permanentRefs.StartCoroutine(RaiseFence(duration));
	}

	static IEnumerator RaiseFence(float duration)
	{
		pInactiveReferences refs = cSpawner.coinRefData;
		NGUITools.SetActiveSelf(refs.shieldLeftWall, true);
		NGUITools.SetActiveSelf(refs.shieldRightWall, true);
		cAudio.PlaySound(cAudio.Sound.jungleFence);
		yield return new WaitForSeconds(duration);
		refs.shieldLeftWall.GetComponent<ShieldWallMove>().Reset();
		refs.shieldRightWall.GetComponent<ShieldWallMove>().Reset();
		NGUITools.SetActiveSelf(refs.shieldLeftWall, false);
		NGUITools.SetActiveSelf(refs.shieldRightWall, false);
		cTable.OpenQuedDlgs();
	}
}
