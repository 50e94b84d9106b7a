using UnityEngine;

// An item on the table: its kind (cSpawner's table item types) and the object spawned for it.
public class mTableInstance
{
	public int type;
	public GameObject instance;
}
