using UnityEngine;

/// <summary>
/// An enemy; DestructionOverride destroys it.
/// </summary>
public class Enemy : MonoBehaviour {

	public void DestructionOverride()
	{
		Destroy(gameObject);
	}
}
