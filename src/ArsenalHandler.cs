using UnityEngine;

/// <summary>
/// The arsenal's cash and coins labels.
/// </summary>
public class ArsenalHandler : MonoBehaviour {

	public TextMesh cashLabel, coinsLabel;

	void Start()
	{
		updateCash();
		updateCoins();
	}

	public void updateCash()
	{
		cashLabel.text = PreferenceManager.GetCash().ToString();
	}

	public void updateCoins()
	{
		coinsLabel.text = PreferenceManager.GetCoins().ToString();
	}
}
