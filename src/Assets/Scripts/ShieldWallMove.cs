/*
 * Slides the object along x at xSpeed per second toward targetX. The sign of xSpeed picks whether
 * it stops on falling to targetX or on rising to it. Reset returns it to its Awake position.
 */
using UnityEngine;

public class ShieldWallMove : MonoBehaviour
{
    public float xSpeed;
    public float targetX;
    Vector3 defaultPosition;
	// Use this for initialization
    void Awake()
    {
        defaultPosition = gameObject.transform.position;
    }


	// Update is called once per frame
	void FixedUpdate () {
        if(xSpeed < 0)
        {

                if (transform.position.x > targetX)
                {
                    // Translate uses local axes by default.
                    transform.Translate(new Vector3(xSpeed ,0, 0 ) * Time.deltaTime);
                }
           
        }
        else
        {
            if (transform.position.x < targetX)
            {
                transform.Translate(new Vector3(xSpeed, 0, 0) * Time.deltaTime);
            }
        }
	}

    public void Reset()
    {
        transform.position = defaultPosition;
    }
}
