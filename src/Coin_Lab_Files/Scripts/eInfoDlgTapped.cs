/*
 * Fades an info dialog out on tap: the background goes from 0.6 and the text from 1, both to 0
 * over half a second. DialogGroup is then hidden when the background tween reports it has
 * finished.
 */
using UnityEngine;

public class eInfoDlgTapped : MonoBehaviour
{
    public GameObject DialogGroup;
    public GameObject dlgBg;
    public GameObject dlgText;

    /// <summary>
    /// Blocks taps until the fade callback, so a second tap mid-fade does not restart the tweens.
    /// </summary>
    private bool isAnimationFinished = true;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
    {
        if (isAnimationFinished)
        {
            isAnimationFinished = false;

            TweenAlpha bgAlpha = dlgBg.GetComponent<TweenAlpha>();
            TweenAlpha txtAlpha = dlgText.GetComponent<TweenAlpha>();

            bgAlpha.from = 0.6f;
            txtAlpha.from = 1;
            bgAlpha.to = 0;
            txtAlpha.to = 0;
            bgAlpha.duration = 0.5f;
            txtAlpha.duration = 0.5f;

            // Only the background tween calls back; both tweens share the same duration, so this
            // marks the end of the whole fade.
            bgAlpha.eventReceiver = this.gameObject;
            bgAlpha.callWhenFinished = "TweenFinishCallBack";

            bgAlpha.ResetToBeginning();
            bgAlpha.Play(true);
            txtAlpha.ResetToBeginning();
            txtAlpha.Play(true);
        }
    }

    public void TweenFinishCallBack() 
    {
        isAnimationFinished = true;
        NGUITools.SetActive(DialogGroup, false);
    }

	// Update is called once per frame
	void Update () {
	    
	}
}
