using UnityEngine;

/// <summary>
/// The gameplay pause button; its presence tells UIManager that this is a gameplay scene.
/// </summary>
public class PauseScript : MonoBehaviour {

	public void OnPausePressed()
	{
		FindObjectOfType<UIManager>().GotoPause();
	}
}
