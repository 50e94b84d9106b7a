using UnityEngine;

public class eSlotSpinClick : MonoBehaviour
{
	void OnClick()
	{
		cSlot.AnimateHandle();
		cSlot.SpinSlots();
	}
}
