/*
 * Credits an offer's coins or spin tokens, then shows a localized message with the amount on the
 * permanent notification label for three seconds.
 */
using System.Collections;
using UnityEngine;

// A notification over every screen that an offer's reward (a video watched, ad points) was added.
public static class cLabNotification
{
	public enum OfferType
	{
		coins,
		tokens
	}

	const float showTime = 3f;
	/// <summary>
	/// Counts the showings still running. With showings at 0 s and 2 s, the label stays up at 3 s
	/// and hides at 5 s, when the last one expires.
	/// </summary>
	static int shownCount;

	public static void showOfferNotification(int amount, OfferType type)
	{
		string key;
		if (type == OfferType.coins)
		{
			// The new coin total from AddCoins goes straight into the HUD's coin label.
			cHud.SetCoinText(cData.AddCoins(amount).ToString());
			key = "KEY_OFFER_COINS";
		}
		else
		{
			cData.AddSpinTokens(amount);
			key = "KEY_OFFER_TOKENS";
		}

		UILabel label = cUI.permanentRefs.notificationLabel;
		label.text = string.Format(Localization.Get(key), amount);
		cUI.permanentRefs.StartCoroutine(ShowNotification(label.gameObject));
	}

	static IEnumerator ShowNotification(GameObject notification)
	{
		NGUITools.SetActive(notification, true);
		shownCount++;
		yield return new WaitForSeconds(showTime);
		if (--shownCount == 0)
		{
			NGUITools.SetActive(notification, false);
		}
	}
}
