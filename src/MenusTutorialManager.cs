using UnityEngine;

/// <summary>
/// The workshop tutorial: each step shows its own hint and hides the others; the level one step
/// ends the tutorial.
/// </summary>
public class MenusTutorialManager : MonoBehaviour {

	public GameObject StarterPackHint, GoldIncrementHint, UpgradeStarterPackHint, LevelOneHint;

	public void EnforceStarterPack()
	{
		ShowHint(StarterPackHint);
	}

	public void EnforceGoldIncrement()
	{
		ShowHint(GoldIncrementHint);
	}

	public void EnforceUpgradeStarterPack()
	{
		ShowHint(UpgradeStarterPackHint);
	}

	public void EnforceLevelOneSelection()
	{
		ShowHint(LevelOneHint);
		PreferenceManager.SetWorkshopTutorialComplete(1);
	}

	void ShowHint(GameObject hint)
	{
		StarterPackHint.SetActive(hint == StarterPackHint);
		GoldIncrementHint.SetActive(hint == GoldIncrementHint);
		UpgradeStarterPackHint.SetActive(hint == UpgradeStarterPackHint);
		LevelOneHint.SetActive(hint == LevelOneHint);
	}
}
