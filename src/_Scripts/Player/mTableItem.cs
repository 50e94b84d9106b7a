using System.Xml.Serialization;

// An item lying on the table (cSpawner's table item type) where it lies
public class mTableItem
{
	[XmlAttribute] public int type;
	[XmlAttribute] public float x;
	[XmlAttribute] public float y;
	[XmlAttribute] public float z;
	[XmlAttribute] public float rotX;
	[XmlAttribute] public float rotY;
	[XmlAttribute] public float rotZ;
}

public class mTableItemState : mTableItem
{
	public void Populate(mTableItem item)
	{
		type = item.type;
		x = item.x;
		y = item.y;
		z = item.z;
		rotX = item.rotX;
		rotY = item.rotY;
		rotZ = item.rotZ;
	}
}
