using UnityEngine;

/// <summary>
/// Slides a screen between its shown (positionTarget[0]) and hidden (positionTarget[1]) local
/// positions in unscaled time, and tells the screen's UIManagerComponent when the slide ends.
/// </summary>
public class AppearDisappearScript : MonoBehaviour {

	public Vector3[] positionTarget;

	public void Appear()
	{
		LeanTween.cancel(gameObject);
		gameObject.SetActive(true);
		LeanTween.moveLocal(gameObject, positionTarget[0], 0.5f).setUseEstimatedTime(true).setOnComplete(() => {
			UIManagerComponent component = GetComponent<UIManagerComponent>();
			if(component != null)
				component.OnAppear();
		});
	}

	public void Disappear()
	{
		LeanTween.cancel(gameObject);
		LeanTween.moveLocal(gameObject, positionTarget[1], 0.5f).setUseEstimatedTime(true).setOnComplete(() => {
			UIManagerComponent component = GetComponent<UIManagerComponent>();
			if(component != null)
				component.OnDisappear();
			gameObject.SetActive(false);
		});
	}
}
