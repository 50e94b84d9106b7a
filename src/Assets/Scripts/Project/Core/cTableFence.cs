using System.Collections;
using UnityEngine;

// The event's fence shield: the side walls stand for the time of the power's level.
public static class cTableFence
{
	const int fenceId = 9;

	public static void LaunchEventFenceShield(int level)
	{
		cUI.permanentRefs.StartCoroutine(RaiseFence(cTable.EventPowerValue(fenceId, level)));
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
