/*
 * Turns exception log entries into crash handling and lets the player mail a report. HandleLog
 * acts only on exceptions and stores the message and stack trace in wholeCrashLog. A known issue
 * is only reported to the server. Anything else sets the crashed flag, fills and opens the crash
 * dialog on the permanentUI object, and is reported as a crash. HandleSubmitClick reads the same
 * wholeCrashLog, so its report carries the last exception stored, and both button handlers end by
 * quitting.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class cCrashController
{
	/// <summary>
	/// Each entry is matched as a case-insensitive substring anywhere in the combined message and
	/// stack trace.
	/// </summary>
	private static string [] knownIssues = new string[]{"AndroidJavaException: java.lang.RuntimeException: Package manager has died","GA_archive","Tapjoy","MiniJSON","PlayGameServices.isSignedIn",
														"UnityEngine.Cloud.Analytics","AdColony.AndroidPause"};
	private static string wholeCrashLog = string.Empty;
	private static AppstateHelper refs;
    public static void HandleLog (string logString, string stackTrace, LogType type) 
	{
		if(type == LogType.Exception)
		{
			wholeCrashLog = String.Format("Stack Trace: {0}, {1}",logString,stackTrace);
			
			if(IsKnownIssue(wholeCrashLog))
			{
				Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.KnownIssueException, wholeCrashLog);

			}
			else
			{
				AppstateHelper.gameCrshed = true;
				string message = "An unexpected error occured! Please restart your game";
				
				// Only the message is searched here, not the stack trace.
				if(logString.Contains("IOException: Disk full"))
					message = "Disk full. Please free up some disk space and try again";
			
				refs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
				refs.crashLabel.text = message;
	
				cLoadingView.Hide();  
				refs.crashDialogue.SetActive(true);

				Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.NullReferenceCrash, wholeCrashLog);
			}
		}
    }	

	static bool IsKnownIssue(string wholeCrashLog)
	{
		for(int i = 0 ; i < knownIssues.Length ; i++)
		{
			if(wholeCrashLog.ToLower().Contains(knownIssues[i].ToLower()))
			{
				return true;
			}
		}
		
		return false;
	}

	public static void HandleCancelClick()
	{
        Quit();
	}
	public static void HandleSubmitClick()
	{
		#region  --- custom var
		// Pieces are percent-encoded up front (%3A%20 is a colon and a space) because they are
		// substituted straight into the link.
		string OS = "OS%3A%20"+Application.platform.ToString()+"%20("+WWW.EscapeURL(SystemInfo.operatingSystem)+")%20("+WWW.EscapeURL(SystemInfo.deviceModel)+")";
		string version = "Version%3A%20"+gSimulation.releaseVersion;
		string platform = "Platform%3A%20"+gSimulation.platform;
		string DID = "DID%3A%20"+WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);
		
		string link = gSimulation.crashMailTo;
		
		link = link.Replace("_OS_",OS);
		link = link.Replace("_Version_",version);
		link = link.Replace("_Platform_",platform);
		link = link.Replace("_DID_", DID);
		link = link.Replace("_CALLSTACK_",WWW.EscapeURL(wholeCrashLog));
		// optional
		link = link.Replace("_Level_","Level%3A%20"+cMasterPrefs.Instance.Level);
		
		Application.OpenURL(link);
		#endregion
		
        Quit();
	}
	
    private static void Quit()
    {
        Application.Quit();	
    }
}
