/*
 * Behaviour with an empty FixedUpdate, so it does nothing per physics step.
 */
using UnityEngine;

public class TestRigid : MonoBehaviour
{
    void FixedUpdate()
    {
    }
}
