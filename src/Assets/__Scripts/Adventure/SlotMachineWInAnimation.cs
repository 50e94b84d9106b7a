using UnityEngine;

// The win header: its boxes grow in when it shows, then the stars fly to the won prize's label.
public class SlotMachineWInAnimation : MonoBehaviour
{
	public UISprite winBoxLeft;
	public UISprite winBoxRight;

	void OnEnable()
	{
		TweenScale.Begin(winBoxLeft.gameObject, 0.3f, Vector3.one);
		TweenScale tween = TweenScale.Begin(winBoxRight.gameObject, 0.3f, Vector3.one);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "BoxesShown";
	}

	void BoxesShown()
	{
		cSlot.PlayStarAnim();
	}

	public void resetStates()
	{
		winBoxLeft.transform.localScale = Vector3.zero;
		winBoxRight.transform.localScale = Vector3.zero;
	}
}
