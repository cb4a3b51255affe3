using UnityEngine;

/// <summary>
/// While enabled, lowers the alpha of every tk2dSprite under its object to 0.
/// </summary>
public class FadeOutAllSprites : MonoBehaviour {

	public float fadeSpeed = 1f;

	void Update()
	{
		foreach(tk2dSprite sprite in GetComponentsInChildren<tk2dSprite>())
		{
			Color color = sprite.color;
			color.a = Mathf.Max(0f, color.a - fadeSpeed * Time.deltaTime);
			sprite.color = color;
		}
	}
}
