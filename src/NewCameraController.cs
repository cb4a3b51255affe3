using UnityEngine;
using System.Collections;

/// <summary>
/// The gameplay camera: the level counts as started once the intro time has passed.
/// </summary>
public class NewCameraController : MonoBehaviour {

	public float introTime = 2f;
	public bool LevelStarted;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(introTime);
		LevelStarted = true;
	}
}
