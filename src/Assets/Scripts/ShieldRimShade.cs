using UnityEngine;

// The glowing rim of a coin shield: fades in when the shield goes up (Reset), out when it comes down (Stop).
public class ShieldRimShade : MonoBehaviour
{
	public float fadeTime = 2f;

	float from;
	float to;
	float stamp;

	public void Reset()
	{
		Fade(0f, 1f);
	}

	public void Stop()
	{
		Fade(1f, 0f);
	}

	void Fade(float start, float end)
	{
		from = start;
		to = end;
		stamp = Time.time;
	}

	void Update()
	{
		Material rim = GetComponent<Renderer>().material;
		Color c = rim.color;
		c.a = Mathf.Lerp(from, to, (Time.time - stamp) / fadeTime);
		rim.color = c;
	}
}
