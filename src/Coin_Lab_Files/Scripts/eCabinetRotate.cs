/*
 * Rocks the object about its local up axis. OnEnable resets the y angle to defaultY. Each physics
 * step then turns 0.3 × deltaTime, reversing direction and zeroing the tally once amountRotated
 * passes 2 or −2.
 */
using UnityEngine;

public class eCabinetRotate :MonoBehaviour
{
	/// <summary>
	/// Starting at 1 makes the first forward swing half as long as the later ones.
	/// </summary>
	float amountRotated = 1.0f;
	bool rotateForward = true;

	public float defaultY = 180.0f;

	void OnEnable()
	{
		Vector3 newRotation = transform.localRotation.eulerAngles;
		newRotation.y = defaultY;
		transform.localRotation = Quaternion.Euler(newRotation);
	}

	void FixedUpdate()
	{
		float rotateAmount = 0.3f * Time.deltaTime;
		if (rotateForward)
		{
			if (amountRotated > 2.0f)
			{
				rotateForward = false;
				amountRotated = 0.0f;
			}
		}
		else
		{
			rotateAmount *= -1;
			if (amountRotated < -2.0f)
			{
				rotateForward = true;
				amountRotated = 0.0f;
			}
		}

		amountRotated += rotateAmount;

		transform.RotateAroundLocal(Vector3.up, rotateAmount);
	}
}
