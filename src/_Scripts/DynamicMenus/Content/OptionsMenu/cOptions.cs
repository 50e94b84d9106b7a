/*
 * Runs the options menu. It binds the menu's UI references when the menu opens, switches the
 * sound, music, notification and vibration preferences, and shows each preference through its
 * paired on/off buttons. Preferences live on the cMasterPrefs singleton, and the toggles redraw
 * the buttons through UpdateButtonStates, which needs the refs bound by OnOpen. Initialize binds
 * the audio references separately, so MusicOff can silence background sources while the menu is
 * closed. The class also builds a support mail link with device details, opens the help page, and
 * shows the stats and what's-new dialogs over a blocker.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public static class cOptions
{
    /// <summary>
    /// Bound by OnOpen from the active kit and cleared by OnClose; any method that touches the
    /// menu's widgets needs it to be set.
    /// </summary>
    static pUIOptionReferences refs;
	public static pAudioReferences audioRefs;

    #region Initialize and OnOpen, OnClose
    public static void Initialize()
    {
		// Found by scene object name, and must run before MusicOff, which reads these references.
		audioRefs = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
    }

    public static void OnOpen(UnityEngine.GameObject activeKit)
    {
		// The component is searched for under the given kit's transform, so each kit supplies its
		// own set of widgets.
		refs = activeKit.transform.FindChild("UIOptionReferences").GetComponent<pUIOptionReferences>();
        refs.lblVersion.text = "V " + gSimulation.releaseVersion;
		UpdateButtonStates();
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide();
    }

    #endregion Initialize and OnOpen, OnClose

    #region Options

    public static void SoundOn()
    {
        cMasterPrefs.Instance.AfxSoundOn = true;
        UpdateButtonStates();
    }

    public static void SoundOff()
    {
        cMasterPrefs.Instance.AfxSoundOn = false;
        UpdateButtonStates();
    }

    public static void NotificationsOn()
    {
        cMasterPrefs.Instance.NotificationsOn = true;
        UpdateButtonStates();
    }
    public static void ToggleVibration()
    {
        cMasterPrefs.Instance.VibrationOn = !cMasterPrefs.Instance.VibrationOn;
        UpdateButtonStates();
    }

    public static void Vibrate()
    {
        if (cMasterPrefs.Instance.VibrationOn)
        {
            Handheld.Vibrate();
        }
    }

    public static void MusicOn()
    {
        cMasterPrefs.Instance.MusicSoundOn = true;
        cAudio.UpdateMusic();
        // Music can be toggled from outside this menu. Buttons are redrawn only while the options
        // menu is the active UI, because OnClose leaves refs null.
        if(cUI.activeId == cUI.UI.options)
        {
            UpdateButtonStates();
        }
       
    }

    public static void MusicOff()
    {
        cMasterPrefs.Instance.MusicSoundOn = false;
		// Turning music off deactivates the ocean and jungle background sources and the cupid
		// sound directly, whereas MusicOn goes through cAudio.UpdateMusic.
		NGUITools.SetActive(audioRefs.BGMusicOcean.gameObject, false);
		NGUITools.SetActive(audioRefs.BGMusicJungle.gameObject, false);
		NGUITools.SetActive(audioRefs.cupidSound.gameObject, false);
        if(cUI.activeId == cUI.UI.options)
        {
            UpdateButtonStates();
        }
    }

    public static void NotificationsOff()
    {
        cMasterPrefs.Instance.NotificationsOn = false;
        UpdateButtonStates();
    }

	#endregion

    #region private methods

    // instead of doing this each time table changes better to hide/show just these.
    private static void UpdateTableDepTextures()
    {
		UpdateCenterBtnTextures();
		UpdateHeaderFooterTextures();
    }

	private static void UpdateCenterBtnTextures()
	{
		string centerBtnTextureName = string.Empty;
		string backBtnTextureName = string.Empty;
		// Ocean (0) returns without touching any sprite. Jungle (1) switches the three center
		// buttons and the back button to jungle sprites.
		switch (cMasterPrefs.Instance.TableId)
		{
			case 0: //ocean
				return;
			case 1: //jungle
				centerBtnTextureName = "option_jungle_button";
				backBtnTextureName = "back_button_jungle";
				break;
		}
		refs.feedbackBtnBg.spriteName = centerBtnTextureName;
		refs.helpBtnBg.spriteName = centerBtnTextureName;
		refs.whatsnewBtnBg.spriteName = centerBtnTextureName;
		// Uses the first UISprite that GetComponentsInChildren returns under the back button.
		refs.backBtn.GetComponentsInChildren<UISprite>()[0].spriteName = backBtnTextureName;
	}

	private static void UpdateHeaderFooterTextures()
	{
		// Only jungle switches the header and footer groups; ocean leaves them unchanged.
		switch (cMasterPrefs.Instance.TableId)
		{
			case 0: //ocean
				return;
			case 1: //jungle
				refs.jungleHeaderFooterParent.SetActive(true);
				refs.oceanHeaderFooterParent.SetActive(false);
				break;
		}
	}

    private static void UpdateButtonStates()
    {
        // Each preference shows exactly one of its two buttons. Vibration instead uses a single
        // red strip, which is shown only while vibration is off.
        NGUITools.SetActive(refs.btnSoundOn, cMasterPrefs.Instance.AfxSoundOn);
        NGUITools.SetActive(refs.btnSoundOff, !cMasterPrefs.Instance.AfxSoundOn);
        NGUITools.SetActive(refs.btnMusicOn, cMasterPrefs.Instance.MusicSoundOn);
        NGUITools.SetActive(refs.btnMusicOff, !cMasterPrefs.Instance.MusicSoundOn);
        NGUITools.SetActive(refs.btnNotificationsOn, cMasterPrefs.Instance.NotificationsOn);
        NGUITools.SetActive(refs.btnNotifcationsOff, !cMasterPrefs.Instance.NotificationsOn);
        refs.vibrationRedStrip.SetActive(!cMasterPrefs.Instance.VibrationOn);
    }

    #endregion

    public static void SendFeedback()
    {
        string osname = "OS%3A%20" + Application.platform + "%20(" + WWW.EscapeURL(SystemInfo.operatingSystem) + ")%20(" + WWW.EscapeURL(SystemInfo.deviceModel) + ")";
        string version = "Version%3A%20" + gSimulation.releaseVersion;
        string platform = "Platform%3A%20" + gSimulation.platform;
        string deviceIdentifier = "DID%3A%20" + WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);

        string url = gSimulation.supportMailTo;

        // Each placeholder in the configured support link is replaced by its fragment; a fragment
        // whose placeholder does not appear in the link is simply left out.
        url = url.Replace("_OS_", osname);
        url = url.Replace("_Version_", version);
        url = url.Replace("_Platform_", platform);
        url = url.Replace("_DID_", deviceIdentifier);

        string level = "Level%3A%20" + cMasterPrefs.Instance.Level.ToString();
        url = url.Replace("_Level_", level);

        Application.OpenURL(url);
    }

	public static void GotoHelp()
	{
		Application.OpenURL(gSimulation.helpURL);
	}

    public static void OnClose()
    {
        refs = null;
    }

    #region Public UI Stuff
	public static void ShowStatsDialog(mWelcomeBackDialogInfo info)
	{
        NGUITools.SetActiveSelf(refs.dialogBlocker, true);
        ActivateTween(refs.dialogGroup);
		refs.level.text = info.level.ToString();
		refs.currentCoins.text = info.currentCoins.ToString();
		refs.xpToNextLevel.text = info.xpToNextLevel.ToString();
		refs.regenLimit.text = info.regenLimit.ToString();
		// TimeSpan.Minutes and Seconds are components, not totals: 3725 seconds shows 2 minutes
		// and 5 seconds, and the hour is dropped.
		TimeSpan ts = TimeSpan.FromSeconds(info.offlineRegenTime);
		refs.OfflineRegenMin.text = ts.Minutes.ToString();
		refs.OfflineRegenSec.text = ts.Seconds.ToString();

		// When the seconds component is zero (for example, 120 seconds), the seconds group is
		// hidden. If the label has a UIAnchor, it is shifted left by 0.05.
		if (ts.Seconds <= 0)
		{
			NGUITools.SetActiveSelf(refs.SecLabelGrp, false);
			if (refs.OfflineRegenLabel.GetComponent<UIAnchor>())
				refs.OfflineRegenLabel.GetComponent<UIAnchor>().relativeOffset.x = -0.05f;
		}		
	}

	public static void ShowWhatsNewDialog()
	{
		NGUITools.SetActiveSelf(refs.dialogBlocker, true);
		NGUITools.SetActiveSelf(refs.whatsNewDialogGroup, true);
		refs.currentVersion.text = "VERSION " + gSimulation.releaseVersion;
        // The detail widget is put back at a fixed local position each time the dialog opens.
        refs.whatsNewDialogDetail.transform.localPosition = new Vector3(-172f,132f,0f);
	}

	public static void CloseWhatsNewDialog()
	{
        NGUITools.SetActiveSelf(refs.dialogBlocker, false);
		NGUITools.SetActiveSelf(refs.whatsNewDialogGroup, false);
	}

	private static void ActivateTween(GameObject dlgItem)
	{
		NGUITools.SetActive(dlgItem, true);
		TweenScale tweenScale = dlgItem.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		tweenScale.duration = 0.2f;
		// Resetting restarts the scale tween from its start value, so the dialog animates in every
		// time it is shown.
		tweenScale.ResetToBeginning();
	}

	#endregion Public UI Stuff	
}
