/*
 * Caches the object's TweenRotation in Start and plays it forward once.
 */
using UnityEngine;

public class eUpgradeInProgressAnimation : MonoBehaviour
{
    private TweenRotation tween;

    // Use this for initialization
    void Start ()
    {
        tween = gameObject.GetComponent<TweenRotation>();
        Rotate();    
    }
    
    private void Rotate()
    {
        tween.Play(true);
    }
}
