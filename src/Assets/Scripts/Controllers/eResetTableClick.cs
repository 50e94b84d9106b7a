/*
 * A button that asks cDevSpawner to reset the table.
 */
using UnityEngine;

public class eResetTableClick : MonoBehaviour
{
	void OnClick()
	{
		cDevSpawner.ResetTable();
	}
}
