using UnityEngine;

/// <summary>
/// The helicopter store: per helicopter, its bought mark or its buy button.
/// </summary>
public class StoreUIManager : UIManagerComponent {

	public enum StoreHeliType
	{
		LITTLEBIRD,
		KAWASAKI,
		HIND,
		APACHE
	}

	// Indexed by StoreHeliType.
	public GameObject[] boughtMarks;
	public GameObject[] buyButtons;

	public static bool AllHelisBought()
	{
		for(int i = 0; i < 4; i++)
			if(!PlayerPreferenceManager.IsHeliBought((StoreHeliType)i))
				return false;
		return true;
	}

	public override void OnAppear()
	{
		UpdateAttributes();
	}

	public void UpdateAttributes()
	{
		for(int i = 0; i < boughtMarks.Length; i++)
		{
			bool bought = PlayerPreferenceManager.IsHeliBought((StoreHeliType)i);
			boughtMarks[i].SetActive(bought);
			buyButtons[i].SetActive(!bought);
		}
	}
}
