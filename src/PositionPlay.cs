using UnityEngine;

/// <summary>
/// Moves the workshop's play button out of the way of the extra slots panel, or back.
/// </summary>
public class PositionPlay : MonoBehaviour {

	public Vector3 extraSlotsPosition;
	public Vector3 otherPosition;

	public void PositionOnExtraSlots()
	{
		transform.localPosition = extraSlotsPosition;
	}

	public void PositionOtherwise()
	{
		transform.localPosition = otherPosition;
	}
}
