/*
 * Zombify spawns a grab effect, triggers a coin quake and runs a one-second coroutine. While it
 * runs, the static busy flag blocks further calls from every instance. ZombifyAnimation spawns a
 * power-up effect once, until HideZombies clears isPlayingAnimation and hides it. Afterwards the
 * zombie dialog shows unless already shown on tap.
 */
using System.Collections;
using UnityEngine;

public class ZombieHelper : MonoBehaviour
{
    public static bool busy = false;

    public GameObject pfx_zombie_smoke;
    public GameObject pfx_zombie_grab;
    public GameObject pfx_zombie_grab_powerUp;
    public GameObject zombieWarning;

    public bool isPlayingAnimation;
    private GameObject powerUpZombies;

    public void Zombify()
    {
        if (busy)
        {
            return;
        }

        cAudio.PlaySound(cAudio.Sound.zombies);

        GameObject.Instantiate(pfx_zombie_grab, new Vector3(-2.82f, -0.66f, 2.77f), Quaternion.Euler(0, 0 ,0));
        cTable.DoCoinQuake();
        StartCoroutine("HandleZombieCoins");
    }

    public void HideZombies()
    {
        isPlayingAnimation = false;
        if(powerUpZombies != null)
            powerUpZombies.SetActive(false);
    }

    public void ZombifyAnimation(float quakeDuration)
    {
        if (isPlayingAnimation)
        {
            return;
        }
        isPlayingAnimation = true;
        cAudio.PlaySound(cAudio.Sound.zombies);
        powerUpZombies = (GameObject)GameObject.Instantiate(pfx_zombie_grab_powerUp, new Vector3(-2.82f, -0.66f, 2.77f), Quaternion.Euler(0, 0, 0));
    }

    IEnumerator HandleZombieCoins()
    {
        busy = true;
        int numTurns = 0;

        // Ten waits of 0.1 s keep busy set for about one second.
        while (numTurns < 10)
        {
            yield return new WaitForSeconds(0.1f);
            numTurns++;
        }

        busy = false;

        if (!gSimulation.isZombiedlgShownOnTap)
        {
            cHudDialogs.ShowZombieDialog();
        }
        // Cleared either way, so the next coroutine shows the dialog unless the flag is set again.
        gSimulation.isZombiedlgShownOnTap = false;
    }
}
