using UnityEngine;

public class mmSDKDelegate
{
	private static mmSDKDelegate instance;

	public bool IsRatingUsEnable;
	public bool IsExchangeCodeEnable;

	public static mmSDKDelegate getInstance()
	{
		if (instance == null)
		{
			instance = new mmSDKDelegate();
		}
		return instance;
	}

	// The store (channel) the build was published to; "editor" off the device.
	public string storeId()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return "editor";
		}
		using (AndroidJavaClass store = new AndroidJavaClass("com.raldetro.zombie.mmSDKDelegate"))
		{
			return store.CallStatic<string>("getStoreId");
		}
	}
}
