namespace DebugUtility
{
	// The game's log wrapper: what the scripts log goes to Unity's log (and so to the log callback).
	public static class Debug
	{
		public static void Log(object message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogError(object message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
