/*
 * Drives a monkey that walks along z to targetZ, throws coconuts while turning through a fixed
 * cycle of yaw angles, then turns back to zero yaw and walks back to its start. Update runs
 * several independent flag-driven phases each frame. The coroutine waitBeforeThorwAndRotation
 * links them: it spawns a projectile, resets the basket coconut, and then starts either the next
 * turn or the final turn home. It picks the final turn once rotationIndex equals the shared static
 * powerValue. Initialize must have run before Update uses the cached Animator and references.
 */
using UnityEngine;
using System.Collections;

public class MonkeyCoconutAnimation : MonoBehaviour
{

    public float zSpeed;
    public float targetZ;
    private Vector3 defaultPosition;
    private bool isAnimationPlay;
    private Animator monkeyAnimator;
    private bool isRotating;
    public float yRotationSpeed;
    /// <summary>
    /// Yaw targets in degrees, visited in order and wrapped with rotationIndex % 4, so index 5 aims
    /// at 0 again.
    /// </summary>
    private int[] rotationValue = { 18, 0, 342, 360 };
    /// <summary>
    /// Count of finished turns, compared with powerValue in the coroutine to decide whether another
    /// throw-and-turn follows.
    /// </summary>
    private int rotationIndex;
    private bool rotateToDefault;

    private float velocityFactor;
    private bool isCoconutMoveUpfromBasket;

    public GameObject coconut;
    public GameObject coconutRef;

    /// <summary>
    /// Local position the basket coconut returns to; ResetCoconut drops it 7 units below and Update
    /// lifts it back.
    /// </summary>
    public Vector3 coconutRefDefaultPos;

    public bool isMoveForward = true;
    /// <summary>
    /// Static, so shared by every monkey; with 10, the monkey makes 10 turns and 11 throws (one on
    /// arrival plus one per turn) before heading home.
    /// </summary>
    public static int powerValue = 10;
    public GameObject spawnSource;
    public GameObject targetSource;

    static pInactiveReferences refs;

    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // GameObject.Find returns null when no active object has this name, so GetComponent would
        // then throw a NullReferenceException.
        refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
        defaultPosition = gameObject.transform.position;
        coconutRefDefaultPos = coconutRef.transform.localPosition;
        isAnimationPlay = false;
        isRotating = false;
        rotationIndex = 0;
        rotateToDefault = false;
        velocityFactor = 25.0f;
        monkeyAnimator = GetComponent<Animator>();
    }


    // Update is called once per frame
    void Update()
    {

        if (isMoveForward)
        {
            if (transform.position.z < targetZ)
            {
                // Translate uses local axes by default, while the stop test reads world z; the two
                // agree while yaw is zero.
                transform.Translate(new Vector3(0, 0, zSpeed) * Time.deltaTime);
            }
            else
            {
                // Latches so the arrival throw and its coroutine start once; only Initialize
                // clears the flag.
                if (!isAnimationPlay)
                {
                    monkeyAnimator.SetTrigger("Throw");
                    isAnimationPlay = true;
                    StartCoroutine(waitBeforeThorwAndRotation());

                }
            }
        }
        else
        {
            if (transform.position.z > defaultPosition.z)
            {
                transform.Translate(new Vector3(0, 0, -zSpeed) * Time.deltaTime);
            }
        }

        if (isRotating)
        {
            // Slerp with t = yRotationSpeed * deltaTime closes part of the gap each frame and
            // never lands exactly, so the rounding test below ends the turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, rotationValue[rotationIndex % rotationValue.Length], 0)), yRotationSpeed * Time.deltaTime);
            // Rounded yaw must equal the target, e.g. 17.6 rounds to 18 and completes the first
            // turn.
            if (Mathf.Round(transform.eulerAngles.y) == rotationValue[rotationIndex % rotationValue.Length])
            {
                monkeyAnimator.SetTrigger("Throw");
                isRotating = false;
                // Incremented before the coroutine starts, so its powerValue check sees the
                // updated count.
                rotationIndex++;
                StartCoroutine(waitBeforeThorwAndRotation());
            }
        }

        if (rotateToDefault)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), yRotationSpeed * Time.deltaTime);
            // Once yaw rounds to 0, clearing isMoveForward hands over to the walk back to
            // defaultPosition.z.
            if (Mathf.Round(transform.eulerAngles.y) == 0)
            {
                isMoveForward = false;
            }
        }

        if (isCoconutMoveUpfromBasket)
        {
            if (coconutRef.transform.localPosition.y < coconutRefDefaultPos.y)
            {
                // Rises at 2 units per second, so the 7-unit drop from ResetCoconut takes about
                // 3.5 seconds to recover.
                coconutRef.transform.Translate(new Vector3(0, 2, 0) * Time.deltaTime);
            }
            else
            {
                isCoconutMoveUpfromBasket = false;
            }
        }
    }

    void ThorwCoconut()
    {
        // Hides the basket coconut while the projectile flies; ResetCoconut shows it again 0.5 s
        // later.
        coconutRef.SetActive(false);
        Vector3 position = Vector3.zero;
        Vector3 velocity = Vector3.zero;
        GameObject ball = null;
        Vector3 targetPoint = Vector3.zero;
        position = spawnSource.transform.position;
        targetPoint = targetSource.transform.position;

        ball = (GameObject)Instantiate(refs.cannonMissile, position, Quaternion.Euler(0, 0, 0));
        // Normalizing makes the launch speed always 25 whatever the distance, e.g. a target 5 or
        // 50 units away gets the same speed.
        velocity = (targetPoint - position).normalized * velocityFactor;
        ball.GetComponent<Rigidbody>().velocity = velocity;
    }

    IEnumerator waitBeforeThorwAndRotation()
    {
        // 0.75 s passes after the Throw trigger before the projectile spawns, then 0.5 s more
        // before the basket coconut is restored.
        yield return new WaitForSeconds(.75f);
        ThorwCoconut();
        yield return new WaitForSeconds(.5f);
        ResetCoconut();

        if (powerValue != rotationIndex)
        {
            isRotating = true;
        }
        else
        {
            rotateToDefault = true;
        }
    }

    void ResetCoconut()
    {
        isCoconutMoveUpfromBasket = true;
        coconutRef.SetActive(true);
        coconutRef.transform.localPosition = new Vector3(coconutRefDefaultPos.x, coconutRefDefaultPos.y - 7, coconutRefDefaultPos.z);
    }
}
