using UnityEngine;

/// <summary>
/// Turns the object a step around y each frame, so the weapon on display shows all sides.
/// </summary>
public class Spin : MonoBehaviour
{
	void Update()
	{
		Vector3 angles = transform.localEulerAngles;
		angles.y = (angles.y + 2f) % 360f;
		transform.localEulerAngles = angles;
	}
}
