using UnityEngine;

/// <summary>
/// Spins its transform about its local z axis at RotorRotationSpeed degrees per second.
/// </summary>
public class RotorRotation : MonoBehaviour {

	public float RotorRotationSpeed = 300f;

	void Update()
	{
		transform.Rotate(Vector3.forward * RotorRotationSpeed * Time.deltaTime);
	}
}
