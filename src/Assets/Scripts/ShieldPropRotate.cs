/*
 * Slerps yaw toward rotTarget once startDelay seconds have passed since Start or Reset, keeping
 * the x and z angles. Reset snaps yaw to defaultRotation and restarts the delay.
 */
using UnityEngine;

public class ShieldPropRotate : MonoBehaviour
{

    public float rotSpeed;
    public float rotTarget;
    public float startDelay;
    public float startTime;
    public float defaultRotation;
    // Use this for initialization
    public void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    public void FixedUpdate()
    {
        // Exact float comparison, so the slerp keeps running with ever smaller steps until yaw
        // equals rotTarget exactly.
        if(transform.eulerAngles.y != rotTarget)
        if (Time.time - startTime > startDelay)
        {
            Quaternion myRot = Quaternion.Euler(transform.eulerAngles.x, rotTarget, transform.eulerAngles.z);
            transform.rotation = Quaternion.Slerp(transform.rotation, myRot, Time.deltaTime  * rotSpeed);
        }
    }
    public void Reset()
    {
        startTime = Time.time;
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, defaultRotation, transform.eulerAngles.z);
    }
}
