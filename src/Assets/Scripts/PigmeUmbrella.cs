/*
 * Fires umbrellas, and coins once quest card 41 is revealed, alternately from a left and right
 * side. Nearly all state is static, so static entry points can change it while a live instance's
 * FixedUpdate does the firing. ActivatePigmeUmbrella spawns one umbrella per side and prepares the
 * first left shot, and launchPigmeUmbrella sets the shot counts. FixedUpdate then calls Fire at
 * most once per second; each call releases the prepared umbrella and prepares the next one on the
 * other side. Side meshes are pushed back on each shot and restored after recoilDelay, and
 * PigmyKarmaEnded runs two seconds after the last umbrella.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PigmeUmbrella : MonoBehaviour
{
    /// <summary>
    /// Side that fires next; Fire and FireCoins both read and flip it, so umbrella and coin shots
    /// share one alternation.
    /// </summary>
    private static bool shootLeft = true;
    /// <summary>
    /// Seconds a recoiled mesh stays offset before FixedUpdate puts it back.
    /// </summary>
    private static float recoilDelay = 0.05f;
    private static float leftRecoilStamp;
    private static float rightRecoilStamp;

    /// <summary>
    /// Resting local positions captured in Awake or Initilize; FixedUpdate restores the meshes to
    /// these after recoil.
    /// </summary>
    private static Vector3 leftOriginalPos = Vector3.zero;
    private static Vector3 rightOriginalPos = Vector3.zero;
    private static Vector3 cannonLeftOriginalPos = Vector3.zero;
    private static Vector3 cannonRightOriginalPos = Vector3.zero;

    /// <summary>
    /// Fixed local positions the cannon meshes jump to on a coin shot.
    /// </summary>
    private static Vector3 leftRecoilPos = new Vector3(12.92909f, -5.866361f, -11.61481f);
    private static Vector3 rightRecoilPos = new Vector3(-10.68366f, -4.584135f, -10.31056f);

    private static bool leftRecoiled = false;
    private static bool rightRecoiled = false;

    public static int powerValue = 5;
    /// <summary>
    /// Umbrella shots left; Fire decrements it and FixedUpdate keeps firing while it is positive.
    /// </summary>
    public static int umbrellaRemaining = 0;
    public static int coinsLeft = 0;

    /// <summary>
    /// Spawn point, velocity and target of the next umbrella, prepared one shot ahead and consumed
    /// by the following Fire.
    /// </summary>
    private static Vector3 spawnPoint = Vector3.zero;
    private static Vector3 velocity = Vector3.zero;
    private static Vector3 targetPoint = Vector3.zero;

    /// <summary>
    /// Unity compares destroyed objects equal to null, so these checks also catch umbrellas whose 3
    /// s Destroy has run.
    /// </summary>
    private static GameObject umbrellaLeft = null;
    private static GameObject umbrellaRight = null;
    public static bool isActivated = false;
    public static bool islaunched = false;
    public static bool isZoombieAnimated = false;
    /// <summary>
    /// Time of the last shot of either kind, so umbrellas and coins share the one-second spacing.
    /// </summary>
    private static float fireStamp = 0.0f;
    private static float fireDelay = 1.0f;
    private static float coinFireVelocityFactor = 5.0f;
    /// <summary>
    /// Set when ActivatePigmeUmbrella has already spawned the right umbrella, so the first right
    /// shot reuses it instead of spawning another.
    /// </summary>
    private static bool isRightUmbrellahActivated = false;
    private static Vector3 spawnFirstTime = Vector3.zero;
    /// <summary>
    /// Index into refs.umbrellas and the dummy-ball lists, cycled 0 to 2 by UpdateBallColor.
    /// </summary>
    public static int leftBallColorId = 0;
    public static int rightBallColorId = 0;
    static pInactiveReferences refs;
    public static pAudioReferences audioRefs;
    public static List<GameObject> leftDummyBalls;
    public static List<GameObject> rightDummyBalls;

    void Awake()
    {
        islaunched = false;
        isActivated = false;
        audioRefs = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
        refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        leftOriginalPos = refs.pigmyMeshLeft.transform.localPosition;
        rightOriginalPos = refs.pigmyMeshRight.transform.localPosition;
        cannonLeftOriginalPos = refs.cannonLeftMesh.transform.localPosition;
        cannonRightOriginalPos = refs.cannonRightMesh.transform.localPosition;
        leftDummyBalls = refs.leftDummyBalls;
        rightDummyBalls = refs.rightDummyBalls;
    }

    /// <summary>
    /// Same work as Awake, callable without an instance to reset the static state.
    /// </summary>
    public static void Initilize()
    {
        islaunched = false;
        isActivated = false;
        audioRefs = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
        refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        leftOriginalPos = refs.pigmyMeshLeft.transform.localPosition;
        rightOriginalPos = refs.pigmyMeshRight.transform.localPosition;
        cannonLeftOriginalPos = refs.cannonLeftMesh.transform.localPosition;
        cannonRightOriginalPos = refs.cannonRightMesh.transform.localPosition;
        leftDummyBalls = refs.leftDummyBalls;
        rightDummyBalls = refs.rightDummyBalls;
    }

    void FixedUpdate()
    {
        // Restored on the first physics step more than 0.05 s after the shot, e.g. a shot at 10.00
        // is restored after 10.05.
        if (leftRecoiled && Time.time - leftRecoilStamp > recoilDelay)
        {
            leftRecoiled = false;
            refs.pigmyMeshLeft.transform.localPosition = leftOriginalPos;
            refs.cannonLeftMesh.transform.localPosition = cannonLeftOriginalPos;
        }
        if (rightRecoiled && Time.time - rightRecoilStamp > recoilDelay)
        {
            rightRecoiled = false;
            refs.pigmyMeshRight.transform.localPosition = rightOriginalPos;
            refs.cannonRightMesh.transform.localPosition = cannonRightOriginalPos;
        }
        if (umbrellaRemaining > 0 && Time.time - fireStamp > fireDelay)
        {
            Fire();
        }
        // Fire sets fireStamp in the same step, so while umbrellas remain this test fails and
        // coins only start after the umbrellas run out.
        if (coinsLeft > 0 && Time.time - fireStamp > fireDelay && cQuestData.IsQuestCardRevealed(41))
        {
            FireCoins();
        }
        else if (!cQuestData.IsQuestCardRevealed(41))
        {
            // While card 41 is hidden, the ambush flag is cleared on every physics step.
            cTable.pigmyAmbush = false;
        }
        // Clearing islaunched lets TweenFinished activate the umbrellas again.
        if (umbrellaRemaining == 0)
        {
            islaunched = false;
        }
    }
    
    public void PigmyKarmaEnded()
    {
        // Karma fill is capped at 100 before the minKarma check.
        float percent = Mathf.Min(100, cTableCurrentKarmas.GetKarmaFillForTable(cMasterPrefs.TABLE_ID_JUNGLE));
        // Re-arms only on the jungle table, with enough karma and the pigme karma type.
        if (cTable.IsJungleTable() && percent >= gEconomy.generalSettings.minKarma)
        {
            if (cTableCurrentKarmas.GetKarmaTypeForTable(cMasterPrefs.TABLE_ID_JUNGLE) == cMasterTable.CONST_PROPERTY_PIGME)
            {
                ActivePigme();
            }
        }
        cTable.OpenQuedDlgs();
        NGUITools.SetActive(audioRefs.PigmySpinningSound.gameObject, false);
    }

    public IEnumerator WaitAndPlayAnimationLeft()
    {
        yield return new WaitForSeconds(0.65f);
    }
    public IEnumerator WaitAndPlayAnimationRight()
    {
        yield return new WaitForSeconds(0.65f);
    }
    public void Fire()
    {
        // Stamped first so the one-second spacing counts from this shot.
        fireStamp = Time.time;
        umbrellaRemaining--;

        if (umbrellaRemaining == 0)
        {
            // Invoke calls by method name on this instance two seconds after the last umbrella.
            Invoke("PigmyKarmaEnded", 2f);
        }

        // Right shot: releases the prepared right umbrella and, if more remain, prepares the next
        // left one.
        if (!shootLeft)
        {
            NGUITools.SetActive(rightDummyBalls[rightBallColorId], false);

            // Spawns at the stored spawnPoint if the prepared umbrella is gone, e.g. after its 3 s
            // lifetime.
            if (umbrellaRight == null)
            {
                umbrellaRight = (GameObject)Instantiate(refs.umbrellas[rightBallColorId], spawnPoint, Quaternion.Euler(-10, 0, 0));
            }
            // Releases the umbrella with the velocity prepared on the previous shot.
            umbrellaRight.GetComponent<SphereCollider>().enabled = true;
            umbrellaRight.GetComponent<Rigidbody>().useGravity = true;
            umbrellaRight.GetComponent<Rigidbody>().velocity = velocity;
            // Recoil moves the right mesh 0.5 left and 2 back; the left branch moves its mesh 0.5
            // right.
            refs.pigmyMeshRight.transform.localPosition = new Vector3(rightOriginalPos.x - 0.5f, rightOriginalPos.y, rightOriginalPos.z - 2.0f);
            rightRecoilStamp = Time.time;
            rightRecoiled = true;
            if (umbrellaRemaining > 0)
            {

                spawnPoint = refs.umbrellaLeftSource.transform.position;
                shootLeft = true;
                targetPoint = refs.umbrellaLeftMax.transform.position;
                // Target x is random between the middle marker and the left edge marker.
                targetPoint.x = Random.Range(refs.umbrellaMid.transform.position.x, targetPoint.x);
                umbrellaLeft = (GameObject)Instantiate(refs.umbrellas[leftBallColorId], spawnPoint, Quaternion.Euler(-10, 0, 0));
                // Speed is always 27, whatever the distance to the target.
                velocity = (targetPoint - spawnPoint).normalized * 27;

                spawnPoint = refs.umbrellaRightSource.transform.position;
                // Lifetime counts from creation, covering the one-second wait before release and
                // about two seconds of flight.
                Destroy(umbrellaLeft, 3.0f);
            }
            selectColorAndActivateMovingBall(rightDummyBalls[rightBallColorId]);
        }
        else
        {
            NGUITools.SetActive(leftDummyBalls[leftBallColorId], false);
            selectColorAndActivateMovingBall(leftDummyBalls[leftBallColorId]);

            if (umbrellaLeft == null)
            {
                umbrellaLeft = (GameObject)Instantiate(refs.umbrellas[leftBallColorId], spawnPoint, Quaternion.Euler(-10, 0, 0));
            }
            umbrellaLeft.GetComponent<SphereCollider>().enabled = true;
            umbrellaLeft.GetComponent<Rigidbody>().useGravity = true;
            umbrellaLeft.GetComponent<Rigidbody>().velocity = velocity;
            refs.pigmyMeshLeft.transform.localPosition = new Vector3(leftOriginalPos.x + 0.5f, leftOriginalPos.y, leftOriginalPos.z - 2.0f);
            leftRecoilStamp = Time.time;
            leftRecoiled = true;
            if (umbrellaRemaining > 0)
            {

                // The first right shot after activation reuses the umbrella ActivatePigmeUmbrella
                // spawned; later ones spawn a new one here.
                if (!isRightUmbrellahActivated)
                {

                    StartCoroutine(WaitAndPlayAnimationRight());
                    spawnPoint = refs.umbrellaRightSource.transform.position;
                    shootLeft = false;
                    targetPoint = refs.umbrellaRightMax.transform.position;
                    targetPoint.x = Random.Range(targetPoint.x, refs.umbrellaMid.transform.position.x);
                    umbrellaRight = (GameObject)Instantiate(refs.umbrellas[rightBallColorId], spawnPoint, Quaternion.Euler(-10, 0, 0));
                    velocity = (targetPoint - spawnPoint).normalized * 27;
                    Destroy(umbrellaRight, 3.0f);
                }
                else
                {
                    StartCoroutine(WaitAndPlayAnimationLeft());
                    shootLeft = false;
                    isRightUmbrellahActivated = false;
                    targetPoint = refs.umbrellaRightMax.transform.position;
                    targetPoint.x = Random.Range(targetPoint.x, refs.umbrellaMid.transform.position.x);
                    // Aims from spawnFirstTime, the right source position captured at activation.
                    velocity = (targetPoint - spawnFirstTime).normalized * 27;
                    rightRecoilStamp = Time.time;
                    rightRecoiled = true;

                }

            }
        }
        cAudio.PlaySound(cAudio.Sound.pigmyShot);
        cOptions.Vibrate();
    }

    /// <summary>
    /// Fires one small coin from the next cannon at speed 5 toward a random point between the
    /// cannon middle marker and that side's edge marker. It kicks the cannon mesh to its recoil
    /// position and spawns a fire effect at a fixed world position.
    /// </summary>
    public static void FireCoins()
    {
        fireStamp = Time.time;
        coinsLeft--;
        // The last coin ends the ambush and opens queued dialogs.
        if (coinsLeft == 0)
        {
            cTable.pigmyAmbush = false;
            cTable.OpenQuedDlgs();
        }
        Vector3 spawnPoint = Vector3.zero;
        Vector3 velocity = Vector3.zero;
        GameObject ball = null;
        Vector3 targetPoint = Vector3.zero;
        if (shootLeft)
        {

            spawnPoint = refs.cannonLeftSource.transform.position;
            shootLeft = false;
            targetPoint = refs.cannonLeftMax.transform.position;
            targetPoint.x = Random.Range(refs.cannonMid.transform.position.x, targetPoint.x);

            ball = (GameObject)Instantiate(refs.coinSmall, spawnPoint, Quaternion.Euler(0, 0, 0));
            velocity = (targetPoint - spawnPoint).normalized * coinFireVelocityFactor;

            refs.cannonLeftMesh.transform.localPosition = leftRecoilPos;
            leftRecoilStamp = Time.time;
            leftRecoiled = true;

            Instantiate(refs.cannonCoinFireEffect, new Vector3(-0.75f, 1.75f, -1), Quaternion.Euler(0, 0, 0));
        }
        else
        {
            spawnPoint = refs.cannonRightSource.transform.position;
            shootLeft = true;
            targetPoint = refs.cannonRightMax.transform.position;
            targetPoint.x = Random.Range(targetPoint.x, refs.cannonMid.transform.position.x);

            ball = (GameObject)Instantiate(refs.coinSmall, spawnPoint, Quaternion.Euler(0, 0, 0));
            velocity = (targetPoint - spawnPoint).normalized * coinFireVelocityFactor;

            refs.cannonRightMesh.transform.localPosition = rightRecoilPos;
            rightRecoilStamp = Time.time;
            rightRecoiled = true;

            Instantiate(refs.cannonCoinFireEffect, new Vector3(-4.53f, 1.75f, -1), Quaternion.Euler(70, 0, 0));

        }

        // Both branches assign ball, so it holds the coin just spawned.
        ball.GetComponent<Rigidbody>().velocity = velocity;
        cAudio.PlaySound(cAudio.Sound.CannonCoinShoot);
        cOptions.Vibrate();
    }

    /// <summary>
    /// Sets the shot count and marks the barrage launched, which keeps TweenFinished from
    /// re-activating it.
    /// </summary>
    public static void launchPigmeUmbrella()
    {
        isActivated = false;
        islaunched = true;
        isZoombieAnimated = true;
        umbrellaRemaining = cData.GetUmbrellaForPigme();
        if (cQuestData.IsQuestCardRevealed(41))
        {
            // One coin per umbrella when card 41 is revealed.
            coinsLeft = umbrellaRemaining;
        }
    }

    public static void ActivatePigmeUmbrella()
    {
        if (cMasterPrefs.Instance.AfxSoundOn)
        {
            if (refs == null)
            {
                audioRefs = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
            }
            NGUITools.SetActive(audioRefs.PigmySpinningSound.gameObject, true);
        }
        // If either side lacks a live umbrella, both sides are spawned afresh and the first left
        // shot is aimed.
        if (umbrellaRight == null || umbrellaLeft == null)
        {

            isActivated = true;
            if (refs == null)
            {
                refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
            }

            spawnPoint = refs.umbrellaLeftSource.transform.position;
            shootLeft = true;
            targetPoint = refs.umbrellaLeftMax.transform.position;
            targetPoint.x = Random.Range(refs.umbrellaMid.transform.position.x, targetPoint.x);
            umbrellaLeft = (GameObject)Instantiate(refs.umbrellas[leftBallColorId], spawnPoint, Quaternion.Euler(-10, 0, 0));
            velocity = (targetPoint - spawnPoint).normalized * 27;

            // Flags the pre-spawned right umbrella for reuse by Fire's first right shot.
            isRightUmbrellahActivated = true;
            spawnFirstTime = refs.umbrellaRightSource.transform.position;
            umbrellaRight = (GameObject)Instantiate(refs.umbrellas[rightBallColorId], spawnFirstTime, Quaternion.Euler(-10, 0, 0));
        }
    }

    private static void selectColorAndActivateMovingBall(GameObject ball)
    {

    }

    public static void ActivePigme()
    {
        if (umbrellaRight == null || umbrellaLeft == null)
        {
            selectColorAndActivateMovingBall(leftDummyBalls[leftBallColorId]);
            selectColorAndActivateMovingBall(rightDummyBalls[rightBallColorId]);
        }
    }

    /// <summary>
    /// Cycles the index 0, 1, 2, 0; e.g. 2 increments to 3 and wraps to 0, so the umbrella and
    /// dummy lists need at least three entries.
    /// </summary>
    static void UpdateBallColor(bool isRight)
    {
        if (isRight)
        {
            rightBallColorId++;
            if (rightBallColorId > 2)
            {
                rightBallColorId = 0;
            }

        }
        else
        {
            leftBallColorId++;
            if (leftBallColorId > 2)
            {
                leftBallColorId = 0;
            }
        }
    }

    public static void ActivateEventPigmeUmbrella(int level)
    {
        ActivatePigmeUmbrella();
        // Lookup key is the pigme property name, an underscore and the level, e.g. level 2 ends in
        // "_2".
        string keyVal = cMasterTable.CONST_PROPERTY_PIGME + "_" + level;
        umbrellaRemaining = (int)gEconomy.upgradesKarma[keyVal].value1;
        isActivated = true;
        UpdateBallColor(true);
        UpdateBallColor(false);
    }

    /// <summary>
    /// Static coroutine, so a MonoBehaviour must start it; after fireDelay it hides the ball and
    /// activates only if neither activated nor launched.
    /// </summary>
    public static IEnumerator TweenFinished(GameObject ball)
    {
        yield return new WaitForSeconds(fireDelay);
        NGUITools.SetActive(ball, false);
        if (!isActivated && !islaunched)
        {
            ActivatePigmeUmbrella();
            isActivated = true;
            UpdateBallColor(true);
            UpdateBallColor(false);
        }
    }

    /// <summary>
    /// Clears the flags and destroys both umbrellas; umbrellaRemaining and coinsLeft are left as
    /// they are.
    /// </summary>
    public static void DeActivatePigme()
    {
        islaunched = false;
        isActivated = false;
        cTable.pigmyAmbush = false;
        if (umbrellaLeft != null)
        {
            Destroy(umbrellaLeft.gameObject);
        }
        if (umbrellaRight != null)
        {
            Destroy(umbrellaRight.gameObject);
        }
    }
}
