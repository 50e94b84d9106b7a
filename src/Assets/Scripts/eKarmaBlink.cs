using UnityEngine;

// Blinks the karma bar's widgets while enabled (the bar is full and its power is ready).
public class eKarmaBlink : MonoBehaviour
{
	public float blinkSpeed = 2f;

	void Update()
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>())
		{
			widget.alpha = Mathf.PingPong(Time.time * blinkSpeed, 1f);
		}
	}
}
