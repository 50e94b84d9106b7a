/*
 * Inspector-tunable numbers for a wheel spin: top speed, deceleration, a slower coasting phase and
 * its deceleration, and the spacing of audio ticks.
 */
using UnityEngine;

public class pWheelSettings : MonoBehaviour
{
	public float spinMaxSpeed = -550f;
    public float spinDecel = 90f;
    public float spinCoastSpeed = -60f;
    public float spinCoastDecel = 14f;
    public float spinAudioTickDistance = 22f;
}
