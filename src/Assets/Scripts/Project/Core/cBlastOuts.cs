using UnityEngine;

// The "+N" pop-ups that rise over the table where an item was banked (xRatio: 0 left .. 1 right edge).
// Each pop-up label is busy while it rises; when all are busy the blast-outs are full.
public static class cBlastOuts
{
	const float lifeTime = 1f;
	const float width = 600f;
	const float rise = 120f;

	static UILabel[] labels;
	static float[] freeAt;

	static bool Up(float xRatio, string text)
	{
		if (labels == null)
		{
			labels = cUI.refs.uiMainHudBlastOuts.GetComponentsInChildren<UILabel>(true);
			freeAt = new float[labels.Length];
		}

		for (int i = 0; i < labels.Length; i++)
		{
			if (Time.time >= freeAt[i])
			{
				freeAt[i] = Time.time + lifeTime;
				GameObject go = labels[i].gameObject;
				labels[i].text = text;
				NGUITools.SetActive(go, true);
				go.transform.localPosition = new Vector3((xRatio - 0.5f) * width, 0f, 0f);
				TweenPosition.Begin(go, lifeTime, go.transform.localPosition + Vector3.up * rise);
				TweenAlpha.Begin(go, lifeTime, 0f).from = 1f;
				return false;
			}
		}
		return true;
	}

	// false when shown; true when the blast-outs are full and the coin goes over.
	public static bool CoinUp(float xRatio)
	{
		return Up(xRatio, "+1");
	}

	public static void Coin25Up(float xRatio)
	{
		Up(xRatio, "+25");
	}

	public static void SpinTokenUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Spin Token");
	}

	public static void BonusCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Gold Bars");
	}

	public static void PremiumCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Bucks");
	}

	public static void XPCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " XP");
	}

	public static void KarmaCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Karma");
	}

	public static void PrizeCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Prizes");
	}

	public static void PotionUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Potion");
	}

	public static void JokerCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Chips");
	}

	public static void BlitzCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Coins");
	}

	public static void PortalCoinUp(float xRatio, string seconds)
	{
		Up(xRatio, "+" + seconds + "s Portal");
	}

	public static void CometCoinUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Comets");
	}

	public static void PrizeWonUp(float xRatio, string count)
	{
		Up(xRatio, "+" + count + " Prize");
	}
}
