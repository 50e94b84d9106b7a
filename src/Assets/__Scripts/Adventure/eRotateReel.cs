using UnityEngine;

// A reel of the slot machine: its visible symbols (top to bottom, the middle one on the pay line) run over
// its strip of cSlot.reelsList while it spins, and stay on the symbol where it stops.
public class eRotateReel : MonoBehaviour
{
	public UISprite[] symbols;

	private int reelIndex;
	private float position, speed, timeLeft;

	public void SetStartSprites()
	{
		reelIndex = System.Array.IndexOf(cSlot.slotRefs.reels, gameObject);
		GameObject payLine = symbols[symbols.Length / 2].gameObject;
		if (reelIndex == 0)
		{
			cSlot.prizeSlot1 = payLine;
		}
		else if (reelIndex == 1)
		{
			cSlot.prizeSlot2 = payLine;
		}
		else
		{
			cSlot.prizeSlot3 = payLine;
		}
		ShowSymbols();
	}

	// speed in symbols a second, for time seconds
	public void StartSpin(float speed, float time)
	{
		this.speed = speed;
		timeLeft = time;
	}

	void Update()
	{
		if (timeLeft <= 0f)
		{
			return;
		}
		position += speed * Time.deltaTime;
		timeLeft -= Time.deltaTime;
		ShowSymbols();
		if (timeLeft <= 0f)
		{
			Stop();
		}
	}

	private void ShowSymbols()
	{
		string[] strip = cSlot.reelsList[reelIndex];
		for (int i = 0; i < symbols.Length; i++)
		{
			symbols[i].spriteName = strip[((int)position + i) % strip.Length];
		}
	}

	private void Stop()
	{
		cAudio.PlaySound(cAudio.Sound.stopSpinSlot);
		if (reelIndex < cSlot.slotRefs.reels.Length - 1)
		{
			return;
		}
		NGUITools.SetActive(cAudio.references.ReelRolling, false);
		cSlot.GiveSpinReward();
	}
}
