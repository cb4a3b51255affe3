using UnityEngine;

/// <summary>
/// Scrolls the level list so that the highest unlocked level's button is in view.
/// </summary>
public class LevelsScroll : MonoBehaviour {

	public Transform content;
	public float spacing;

	public void ScrollToCurrentLevel()
	{
		Vector3 position = content.localPosition;
		position.x = -(PreferenceManager.GetLevel() - 1) * spacing;
		content.localPosition = position;
	}
}
