using UnityEngine;

// The stars that fly from the slot's win header to the label of the prize won, which then shows the new balance and pulses.
public class eStarsTrailSlot : MonoBehaviour
{
	private UILabel target;

	public void SetWinAwardType(cSlot.PrizeType type)
	{
		pSlotMachineReferences r = cSlot.slotRefs;
		UILabel[] labels = { r.lblCoins, r.lblPotion, r.lblBucks, r.lblGoldBars, r.lblTokens, null, r.lblDiamonds };
		target = labels[(int)type];
	}

	public void PlayStarAnim()
	{
		transform.localPosition = Vector3.zero;
		NGUITools.SetActive(gameObject, true);
		TweenPosition tween = TweenPosition.Begin(gameObject, 0.6f, transform.parent.InverseTransformPoint(target.transform.position));
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "StarsArrived";
	}

	void StarsArrived()
	{
		NGUITools.SetActive(gameObject, false);
		cSlot.RefreshLabels();
		cSlot.PlayLabelAddAnim();
	}
}
