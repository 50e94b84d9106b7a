using UnityEngine;

public class eStarsTrailWheel : MonoBehaviour
{
}
