/*
 * Empty MonoBehaviour: no fields or methods, so attaching it adds nothing.
 */
using UnityEngine;

public class pMenuRefs : MonoBehaviour
{
}
