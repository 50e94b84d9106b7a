/*
 * Makes the material fully opaque on enable and starts a looping ping-pong fade named tapFader,
 * stopped by that name on disable.
 */
using UnityEngine;

public class TapHereAnim : MonoBehaviour
{
    void OnEnable()
    {
        Color c = gameObject.GetComponent<Renderer>().material.color;
        c.a = 1;
        gameObject.GetComponent<Renderer>().material.color = c;
        iTween.FadeTo(gameObject, iTween.Hash("name", "tapFader", "alpha", 1.00f, "delay", .25f, "amount", .1f, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }

    void OnDisable()
    {
        iTween.StopByName("tapFader");
    }
}
