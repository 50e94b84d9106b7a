/*
 * Grows the object uniformly from zero while DoScale is set, clamping at scaleLimit, and spins it
 * every frame whether or not it is scaling.
 */
using UnityEngine;

public class ScaleUmbrella : MonoBehaviour {

    public float scaleSpeed;
    private float scale;
    public float scaleLimit;
    public bool DoScale;
	// Use this for initialization
	void Start () {
        scaleSpeed = 0.7f;
        scale = 0f;
        // Start overrides inspector values; at 0.7 per second, reaching 8 takes about 11.4
        // seconds.
        scaleLimit = 8;
	}
	
	// Update is called once per frame
	void Update () {
        if (DoScale)
        {
            scale += Time.deltaTime * scaleSpeed;
            if (transform.localScale.x < scaleLimit)
                transform.localScale = new Vector3(scale, scale, scale);
            if (transform.localScale.x > scaleLimit)
                transform.localScale = new Vector3(scaleLimit, scaleLimit, scaleLimit);
        }
        transform.Rotate(new Vector3(0, 15, 15));
	}

    void OnCollisionEnter(Collision collision)
    {
    }
}
