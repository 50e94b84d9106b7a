using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
 /// <summary>
 /// This class handles the communication with the game server:
 /// 1) submission of IAP data
 /// 2) registration of the device token
 /// 3) error reports sent to the server
 /// </summary>
public class cServerController : Singleton<cServerController>
{

	/// <summary>
	/// Update compares these limits with Time.time differences, which are in seconds; a request
	/// started at Time.time 5 with the 10000 limit is dropped only once Time.time passes 10005
	/// while it is still unfinished.
	/// </summary>
	private const float TIME_OUT_GET_XP = 10000;
	private const float TIME_OUT_GET_STATE = 20000;
	private const float TIME_OUT_SET_STATE = 10000;
	private const float TIME_OUT_SET_IADATA = 10000;
    private const float TIME_OUT_ERROR_LOG = 10000;
    private bool isSetServerStateInProgress = false;
    /// <summary>
    /// While true, SetDeviceTokenToServer ignores new calls; SetDeviceToken clears it after the
    /// wait, including when the request timed out.
    /// </summary>
    private bool isSetDeviceTokenInProgress = false;
    private bool isIAPVerficationInProgress = false;
    private bool isIAPSubmissionInProgress = false;
    /// <summary>
    /// Holds the most recently started tracked request. After its wait, each coroutine checks this
    /// field for null to learn whether Update timed the request out. There is only one field, so
    /// starting a new request replaces the one being watched.
    /// </summary>
    private WWW currentRequest;
    /// <summary>
    /// startTime and timeOutTime are written by whichever entry point starts a request last and are
    /// read only by Update.
    /// </summary>
    private float startTime;
    private float timeOutTime;
    private float startTimeErroLog;
    private string GET_RELEASE_VERSION = "/" + gSimulation.releaseVersion;
    private string GET_APP_ID = "/CP_Zombies";
	/// <summary>
	/// Requests the XP data of the user from the server
	/// </summary>
	/// <param name="userId">User identifier.</param>
	public void GetServerXp(string userId ) 
	{
	}

    private IEnumerator GetXp(WWW www) 
    {
		currentRequest = www;
        yield return www;
		// Null here means Update timed the request out, so the result is ignored and neither
		// callback runs.
		if (currentRequest == null) {
			yield break;
		}
		// Cleared before dispatch so Update stops checking a request that has finished.
		currentRequest = null;
		if (www.error == null) {
			GetXpCallbackSuccess(www);
		} else {
			GetXpCallbackFail(www);
		}
	}


	/// <summary>
	/// Requests the state of the user from the server
	/// </summary>
	/// <param name="userId">User identifier.</param>
	public void GetServerState(string userId ) 
	{
	}

	private IEnumerator GetState(WWW www) 
	{
		currentRequest = www;
		yield return www;
		if (currentRequest == null) {
			yield break;
		}
		currentRequest = null;
		if (www.error == null) {
			GetServerStateCallbackSuccess(www);
		} else {
			GetServerStateCallbackFail(www);
		}
	}

	/// <summary>
	/// Sends the current state of the user to the server
	/// </summary>
	/// <param name="userId">User identifier.</param>
	public void SetCurrentStateOnServer(string userId, string userName, string email, int queryType, string fbUserName)
	{
	}

	

	private IEnumerator SetState(WWW www, int queryType)
	{
		currentRequest = www;
		yield return www;
		// Cleared before the timeout check so a timed-out upload still frees the flag.
		isSetServerStateInProgress = false;
		if (currentRequest == null) {
			yield break;
		}
		currentRequest = null;
		if (www.error == null) {
			SetServerStateCallbackSuccess(www, queryType);
		} else {
			SetServerStateCallbackFail(www,queryType);
		}
	}

	/// <summary>
	/// This function calls set server data
	/// sends data from local to server
	/// </summary>
	/// <param name="productId">product id</param>
	/// 
	public void SetIAPData(string productId) // this function is called when purchase succeeded to submit IAP data
	{
		// Falls back to "unknown" when no id is stored, and the same value goes into both the hash
		// and the fb_id field.
		string fb_id = string.IsNullOrEmpty (cMasterPrefs.Instance.UserFbId) ? "unknown" : cMasterPrefs.Instance.UserFbId;
		string serverURL = gConstants.SERVER_URL_IAP;
		// MD5 of a fixed prefix followed by fb_id, productId and the platform name, in that order;
		// for example prefix + "unknown" + productId + platform when no id is stored. The three
		// values are also sent as plain fields.
		string key = cUtils.Md5Sum("<SERVER_SALT>" + fb_id+productId+gSimulation.platform.ToString());
		WWWForm form = new WWWForm ();
		form.AddField ("pid", productId);
		form.AddField ("key", key);
		form.AddField ("platform", gSimulation.platform.ToString ());
		form.AddField ("fb_id",fb_id);
		form.AddField ("app_id", "CP_Zombies");
		WWW www = new WWW (serverURL,form);
        startTime = Time.time;
        timeOutTime = TIME_OUT_SET_IADATA;
        // SetData runs synchronously up to its first wait, so currentRequest points at this
        // purchase request before this method returns.
        StartCoroutine (SetData (www));
    }
    // In case of a communication or any important error, the logs are sent to the server.
    public void SendBadData(gConstants.ErrorCodes errorCode, string data)
    {
        Debug.Log("send bad data error:" + data);
        WWWForm form = new WWWForm();
        form.AddField("type", (int)errorCode);
        form.AddField("data", data);
        form.AddField("platform", gSimulation.platform.ToString());
        form.AddField("os", SystemInfo.operatingSystem.ToString()); // Operating system
        form.AddField("version", gSimulation.releaseVersion); // the app version
        form.AddField("device", SystemInfo.deviceModel.ToString()); // The device model name
        form.AddField("fb_id", cMasterPrefs.Instance.UserFbId);
        form.AddField("app_id", "CP_Zombies");
        startTimeErroLog = Time.time;
        WWW www = new WWW("http://errors.example:8888/CoinPartyZombiesClientErrors", form);
        // Reports are never stored in currentRequest, so Update never drops them and they do not
        // replace a tracked request.
        StartCoroutine(SendBadState(www, errorCode));
    }

    private IEnumerator SendBadState(WWW www, gConstants.ErrorCodes errorCode)
    {
        // This check runs inside StartCoroutine in the same frame that startTimeErroLog was set,
        // so the elapsed time is zero there. A request that is already done at that moment ends
        // the coroutine without its outcome being logged.
        if (www.isDone || Time.time - startTimeErroLog > TIME_OUT_ERROR_LOG)
        {
            yield break;
        }
        yield return www;
        // The outcome is only logged, so a failed report never triggers another SendBadData.
        if (www.error == null)
        {
            Debug.Log("error report sent success : " + www.text + " type: " + errorCode);
        }
        else
        {
            Debug.Log("error report error : " + www.error);
        }
    }

	/// <summary>
	/// Sets data at the collecting data back to  web sever
	/// </summary>
	/// <returns>data sent</returns>
	/// <param name="www">www.</param>
    private IEnumerator SetData (WWW www)
    {
		currentRequest = www;
		yield return www;
		if (currentRequest == null) {
			yield break;
		}
		currentRequest = null;
		if (www.error == null) {
			SetIAPDataCallbackSuccess (www);
		} else {
			SetIAPDataCallbackFail (www);
		}
    }
	// Called every frame; drops the current request once it has timed out
    void Update()
    {
        // Only unfinished requests are dropped; a finished request is left for its coroutine to
        // dispatch.
        if (currentRequest!=null && !currentRequest.isDone && Time.time - startTime > timeOutTime)
        {
            // Clearing the field is how a timeout is signalled: the waiting coroutine sees null
            // and skips both callbacks. The WWW object is not disposed here.
            currentRequest = null;
        }
    }
	/// <summary>
	/// Gets the xp callback success.
	/// </summary>
	/// <param name="request">Request.</param>
	void GetXpCallbackSuccess(WWW request) {
		// These defaults stay in place when the reply is an E10 error or is malformed.
		int xp = -1;
		int level = 1;
		
		try {
			
			// A missing key, or a data value that is not a dictionary (the as cast gives null),
			// throws at a later line and lands in the catch. That path reports
			// ParseExceptionInServerResponseGetXp instead of InvalidServerResponseGetXp.
			Dictionary<string,object> responseDictionary = GetResponseDict(request.text);
			
			string errorMessage = responseDictionary["error"].ToString();
			string status = responseDictionary["status"].ToString();

			
			// E10 returns without showing a dialog or sending a report.
			if(errorMessage.Equals("E10")) {
				return;
			}
			
			// Only an empty error together with status S1 is accepted. For example, error "" with
			// status "S2" shows the dialog and sends the raw reply as a report.
			if (errorMessage.Equals(string.Empty) && status.Equals("S1")) {
				var data = responseDictionary["data"] as Dictionary<string,object>;
				xp = Convert.ToInt32(data["u_xp"].ToString());
				level = Convert.ToInt32(data["u_level"].ToString());
			} else {
				cHudDialogs.ShowFBErrorDialog(gConstants.ErrorCodes.InvalidServerResponseGetXp.ToString()+"\nUnable to connect VelvomexStudios!","Error!");
				Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.InvalidServerResponseGetXp, "invalid server response on GetServerXp. Server response is : "+ request.text);
			}
		}
		catch(Exception e) {
			cHudDialogs.ShowFBErrorDialog(gConstants.ErrorCodes.InvalidServerResponseGetXp.ToString()+"\nUnable to connect VelvomexStudios!","Error!");
			Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ParseExceptionInServerResponseGetXp, "Exception at parsing server response on GetServerXp. Server response is : "+ request.text+"\n exception::"+e.Message);
		}
	}

	
	private void GetXpCallbackFail(WWW request) {
	}
    static void GetServerStateCallbackSuccess(WWW request)
    {
        string errorReport = string.Empty;
        string serverSystem = "xml";
        try
        {
            Dictionary<string, object> root = GetResponseDict(request.text);
            string errorMessage = root["error"].ToString();
            string status = root["status"].ToString();
            // Only the error field decides success here. Status is read, so a missing status key
            // still throws, but its value is not checked.
            if (errorMessage.Equals(string.Empty))
            {
                Dictionary<string, object> data = root["data"] as Dictionary<string, object>;
                ServerStateIsJson(data);
            }
            else
            {
                errorReport = "Error in server response on GetState. Server response is : " + request.text;
                GetServerStateFailued(gConstants.ErrorCodes.ErrorInServerResponseGetState, errorReport);
            }
        }
        catch (Exception e)
        {
            errorReport = "Exception at parsing server" + serverSystem + " response on GetServerState. Server response is : " + request.text + "\n exception::" + e.Message;
            GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, errorReport);
        }
    }
    static void ServerStateIsXml(Dictionary<string, object> data)
    {
    }
    static void ServerStateIsJson(Dictionary<string, object> data)
    {
    }
    /// <summary>
    /// Shared failure path for bad state replies: it hides the loading view, shows a generic dialog
    /// and reports through the singleton.
    /// </summary>
    public static void GetServerStateFailued(gConstants.ErrorCodes errorType, string badErrorReport)
    {
        cLoadingView.Hide();
        cHudDialogs.ShowFBErrorDialog("Internal server error occurred while getting your state. Try again later.", "Error!");
        Singleton<cServerController>.Instance.SendBadData(errorType, badErrorReport);
    }

	/// <summary>
	/// Network failures only hide the loading view and show a dialog; unlike GetServerStateFailued,
	/// they send no report.
	/// </summary>
	private void GetServerStateCallbackFail(WWW request) {
		cLoadingView.Hide ();
		cHudDialogs.ShowFBErrorDialog("Unable to connect VelvomexStudios!","Error!");
	}

    private void SetServerStateCallbackSuccess(WWW request, int queryType)
    {
    }

    bool IsUserCreationError(string error, string status)
    {
        // Both conditions must hold: a non-empty error and a status from S3 to S6. Error "x" with
        // status "S4" gives true, while an empty error gives false for any status.
        return !error.Equals(string.Empty) && (status.Equals("S6") || status.Equals("S3") || status.Equals("S4") || status.Equals("S5"));
    }

    static void UserCreationFailed(string error, string status)
    {
    }

    static void UserUpdationFailed(string error, string status)
    {
        string badReport = "Server error on user updation error : " + error + " =status: " + status;
        Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetStateUpdate, badReport);
    }
    private void SetServerStateCallbackFail(WWW request, int queryType)
    {

    }

    private void SetIAPDataCallbackSuccess (WWW request)
    {
        try
        {
            Dictionary<string,object> responseDictionary = GetResponseDict(request.text);
			string errorMessage = responseDictionary["error"].ToString();
			string status = responseDictionary["status"].ToString();
            // Only status S2 is reported; every other status is treated as accepted.
            if (status.Equals("S2"))
            {
                string errorString = "Server error on setting IAPData : " + errorMessage + " =status: " + status;
                SendIAPDataBadReport(errorString);
            }
        }
        catch(Exception e)
        {
            string errorString = "Exception on parsing SetIAPData Exception::" + e.Message;
            SendIAPDataBadReport(errorString);
        }
    }
    static void SendIAPDataBadReport(string errorString)
    {
        Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.ErrorSetIAPData, errorString);
    }
    private void SetIAPDataCallbackFail(WWW request)
    {

    }

   static Dictionary<string, object> GetResponseDict(string serverResponse)
	{
		// Callers index the returned dictionary directly, so a reply that lacks a key throws
		// inside their try blocks.
		Dictionary<string,object> responseDictionary = JSONPlatformHelper.Deserialize<Dictionary<string,object>>(serverResponse);
		return responseDictionary;

	}
    /// <summary>
    /// Registers the device token of the user on the server
    /// </summary>
    public void SetDeviceTokenToServer(string deviceToken, string gameVerison, string fbID, string platform, string oldDeviceToken)
    {
		// Calls made while a registration is in flight are dropped, not queued.
		if(!isSetDeviceTokenInProgress) {
			isSetDeviceTokenInProgress = true;
			WWWForm form = new WWWForm();
			form.AddField("device_token", deviceToken);
			form.AddField("fb_id", fbID);
			form.AddField("game_version", gameVerison);
			form.AddField("platform", platform);
			form.AddField("old_device_token", oldDeviceToken);
			form.AddField("app_id", "CP_Zombies");
			string url = gConstants.SEND_DEVICE_TOKEN_URL;
			WWW www = new WWW(url, form);
			startTime = Time.time;
			timeOutTime = TIME_OUT_SET_STATE;
			StartCoroutine(SetDeviceToken(www, deviceToken));
		}
    }


	private IEnumerator SetDeviceToken(WWW www, string deviceToken)
	{
		currentRequest = www;
		yield return www;
		// Cleared before the timeout check so a timed-out registration does not block later calls.
		isSetDeviceTokenInProgress = false;
		if (currentRequest == null) {
			yield break;
		}
		currentRequest = null;
		if (www.error == null) {
			SetDeviceTokenCallbackSuccess(www, deviceToken);
		} else {
			SetDeviceTokenCallbackFail(www);
		}
	}

	private void SetDeviceTokenCallbackFail(WWW request)
	{
		string badReport = "Failed to register device token to server. Response From server is :: " + request.error;
		SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badReport);
	}

	private void SetDeviceTokenCallbackSuccess(WWW request, string deviceToken)
	{
		try
		{
			Dictionary<string,object> responseDictionary = GetResponseDict(request.text);
			
			string errorMessage = responseDictionary["error"].ToString();
			string status = responseDictionary["status"].ToString();
			
			// On success the token is stored as OldUserDeviceToken. Any other reply leaves the
			// stored value unchanged and sends a report.
			if (errorMessage.Equals(string.Empty) && status.Equals("S1"))
			{
				cMasterPrefs.Instance.OldUserDeviceToken = deviceToken;
			}
			else
			{
				string badReport = "Error in Response from server. Error Message ::" + errorMessage;
				SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badReport);
			}
		}
		catch(Exception e)
		{
			string badReport = "request.text:: " + request.text+"\n exception::"+e.Message;
			SendBadData(gConstants.ErrorCodes.DeviceTokenExceptionError, badReport);
		}
	}

	/// <summary>
	/// Both IAP fail handlers build the same message with IAPExceptionError, so their reports
	/// cannot be told apart by text.
	/// </summary>
	private void IAPVerifyCallbackFail(WWW request)
	{
		string badReport = "Failed to Verify IAP From server. Error Response is :: "+ request.error;
		SendBadData(gConstants.ErrorCodes.IAPExceptionError, badReport);
	}


	private void IAPSubmissionCallbackFail(WWW request)
	{
		string badReport = "Failed to Verify IAP From server. Error Response is :: "+ request.error;
		SendBadData(gConstants.ErrorCodes.IAPExceptionError, badReport);
	}
	
}
