using UnityEngine;

/// <summary>
/// The top bar: shows or hides its back button, and back returns through UIManager.GotoMainMenu.
/// </summary>
public class TopbarCallbacks : MonoBehaviour {

	public GameObject backButton;

	public void ShowBackButton(bool show)
	{
		backButton.SetActive(show);
	}

	public void OnBackButtonPressed()
	{
		FindObjectOfType<UIManager>().GotoMainMenu();
	}
}
