using UnityEngine;

/// <summary>
/// Base of a screen's own logic: AppearDisappearScript calls these hooks once the screen has slid
/// in or out.
/// </summary>
public class UIManagerComponent : MonoBehaviour {

	public virtual void OnAppear()
	{
	}

	public virtual void OnDisappear()
	{
	}
}
