/*
 * Each options button carries an OptionsButton value set in the inspector, and a click forwards it
 * to the matching cOptions call. Stats alone builds data first, from the save and cData.
 */
using UnityEngine;

public class eOptionsBtnClick : MonoBehaviour
{
	public OptionsButton button;

	/// <summary>
	/// Unity stores enum fields as their number, so new values go at the end; inserting one
	/// elsewhere changes what existing buttons do.
	/// </summary>
	public enum OptionsButton
	{
		SoundOn,
		SoundOff,
		MusicOn,
		MusicOff,
		NotificationsOn,
		NotificationsOff,
		Vibration,
		Stats,
		WhatsNew,
		CloseWhatsNew,
		Feedback,
		Help
	}

	void OnClick()
	{
		switch (button)
		{
			case OptionsButton.SoundOn: cOptions.SoundOn(); break;
			case OptionsButton.SoundOff: cOptions.SoundOff(); break;
			case OptionsButton.MusicOn: cOptions.MusicOn(); break;
			case OptionsButton.MusicOff: cOptions.MusicOff(); break;
			case OptionsButton.NotificationsOn: cOptions.NotificationsOn(); break;
			case OptionsButton.NotificationsOff: cOptions.NotificationsOff(); break;
			case OptionsButton.Vibration: cOptions.ToggleVibration(); break;
			case OptionsButton.Stats: cOptions.ShowStatsDialog(StatsInfo()); break;
			case OptionsButton.WhatsNew: cOptions.ShowWhatsNewDialog(); break;
			case OptionsButton.CloseWhatsNew: cOptions.CloseWhatsNewDialog(); break;
			case OptionsButton.Feedback: cOptions.SendFeedback(); break;
			case OptionsButton.Help: cOptions.GotoHelp(); break;
		}
	}

	/// <summary>
	/// Reuses the welcome-back dialog's info type for the stats dialog, filled with level, coins,
	/// XP to next level, regen limit and offline regen rate.
	/// </summary>
	private static mWelcomeBackDialogInfo StatsInfo()
	{
		mWelcomeBackDialogInfo info = new mWelcomeBackDialogInfo();
		info.level = cMasterPrefs.Instance.Level;
		info.currentCoins = cMasterPrefs.Instance.Coins;
		info.xpToNextLevel = cData.GetXPToNextLevel();
		info.regenLimit = cData.GetRegenMax();
		info.offlineRegenTime = cData.GetOfflineRegenRate();
		return info;
	}
}
