/*
 * Moves this environment object vertically in step with a scrolling camera, more slowly than the
 * camera moves. Awake sets the static instance and caches the scroll limits and the scale ratio.
 * Update calls SetQuestEnvPosition only when the camera's local y has changed.
 */
using UnityEngine;

public class cQuestEnvironment : MonoBehaviour {

	static cQuestEnvironment instance = null;

	public static cQuestEnvironment Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	public GameObject scrollingCamera;
	public GameObject startPosition;
	public GameObject endPosition;

	private float initialScrollingCamY = 9.704944f;
	private float totalScrollableLengthY = 5001.705f;
	private float questEnvLengthY = 1920.0f;

	private float maximumScrollableLengthY;
	private float envDelta;

	private float lastScrollCameraY;

	void Awake()
	{
		instance = this;

		maximumScrollableLengthY = initialScrollingCamY + totalScrollableLengthY;
		// The ratio of camera travel to environment travel is 5001.705 / 1920, about 2.605.
		envDelta = totalScrollableLengthY / questEnvLengthY;

		lastScrollCameraY = scrollingCamera.transform.localPosition.y;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float camY = scrollingCamera.transform.localPosition.y;
		if(camY != lastScrollCameraY)
		{
			lastScrollCameraY = camY;
			SetQuestEnvPosition();
		}
	}

	public void SetQuestEnvPosition()
	{
		Vector3 position = new Vector3(0.0f,0.0f,0.0f);
		float currentCamY = scrollingCamera.transform.localPosition.y;
		// The camera position is clamped: at or below the start the object sits at 0, and at or
		// past the maximum it sits at 1920.
		if (currentCamY <= initialScrollingCamY)
		{
			gameObject.transform.localPosition = position;
			return;
		}
		
		if (currentCamY >= maximumScrollableLengthY)
		{
			position = new Vector3(0, questEnvLengthY, 0);
			gameObject.transform.localPosition = position;
			return;
		}
		
		// A camera that is 2605 units past its start gives a local y of about 1000.
		float localY = (currentCamY - initialScrollingCamY) / envDelta;
		position = new Vector3(0, localY, 0);
		gameObject.transform.localPosition = position;
	}
}
