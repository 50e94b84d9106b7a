public static class cWheel
{
	public static void OnClose()
	{
		// Nothing of the wheel outlives its scene, which the next screen's load destroys.
	}
}
