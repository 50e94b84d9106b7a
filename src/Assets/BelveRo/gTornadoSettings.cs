using System.Collections.Generic;

// The tornado's strength by its upgrade level and karma (cData.GetTornadoInfo: index level + karma step - 1)
public static class gTornadoSettings
{
	public static List<mTornado> tornadoList = new List<mTornado>();

	public static void initialize()
	{
		if (tornadoList.Count > 0)
		{
			return;
		}
		for (int i = 0; i < 12; i++)
		{
			mTornado tornado = new mTornado();
			tornado.duration = 5f + i;
			tornado.force = 1f + 0.25f * i;
			tornadoList.Add(tornado);
		}
	}
}

public class mTornado
{
	public float duration;
	public float force;
}
