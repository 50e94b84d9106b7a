using UnityEngine;

/// <summary>
/// index is only a stored number; nothing in this file gives it a range or meaning.
/// </summary>
public class pButtonIndex : MonoBehaviour
{
	public int index;
}
