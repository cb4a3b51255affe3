/*
 * Each LateUpdate spins the two rotor transforms by a fixed step per frame, which is not scaled by
 * deltaTime. When a target is set, it also eases this object toward the yaw of the target's parent
 * and toward a height above the target, then places it distance behind the target along the eased
 * yaw. Finally it rolls the body by half the yaw gap. Because this runs in LateUpdate, it follows
 * the target's position after that frame's Update calls. The target must have a parent.
 */
using UnityEngine;

public class NewHelicopterController : MonoBehaviour {

	private const float RotorSpeed = 55.0f;
	
	
	public Transform helicopterMainRotor;
	public Transform helicopterRearRotor;
	public Transform helicopterBody;
	
	
	public Transform target;
	public float height;
	public float distance = 1.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void LateUpdate ()
	{
			
		helicopterMainRotor.Rotate(new Vector3(0.0f, 0.0f, RotorSpeed));
		
		helicopterRearRotor.Rotate(new Vector3(RotorSpeed, 0.0f, 0.0f));

		
		// The rotors keep spinning without a target; only the follow logic is skipped.
		if (!target)
		{
			return;
		}
		
			
		// Calculate the current rotation angles
		float wantedRotationAngle = target.parent.eulerAngles.y;
		float currentRotationAngle = transform.eulerAngles.y;

		// The gap is taken before damping, so the body roll reflects the full difference between
		// wanted and current yaw, not what remains after this frame's step.
		float diffAngle = wantedRotationAngle - currentRotationAngle;

		currentRotationAngle =
			Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.rotation = currentRotation;

		// Set the height of the helicopter
		float wantedHeight = target.position.y + height;
		float currentHeight = transform.position.y;
		
		currentHeight =
			Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

		// Set the position on the x-z plane behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// Wraps the gap into -180..180 so the tilt goes the short way. Wanted 350 and current 10
		// give 340, which becomes -20, so the body rolls +10 degrees.
		if (diffAngle > 180)
			diffAngle = diffAngle - 360;
		if (diffAngle < -180)
			diffAngle = diffAngle + 360;
		helicopterBody.localRotation = Quaternion.Euler(new Vector3(helicopterBody.localRotation.eulerAngles.x, 0.0f, -diffAngle/2.0f));
		
	}
	
}
