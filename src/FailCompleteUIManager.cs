using UnityEngine;

/// <summary>
/// The mission result screen: shows the numbers and the win or fail title, records the result in
/// RewardSystem, and Continue goes back to the level screen of the menu.
/// </summary>
public class FailCompleteUIManager : MonoBehaviour {

	public enum WinFailContext
	{
		WIN,
		FAIL
	}

	public TextMesh missionLabel, destructionLabel, moneyItemLabel, weaponsCostLabel;
	public TextMesh xpLabel, goldLabel, cashLabel;
	public GameObject winTitle, failTitle;

	public void UpdateUI(int mission, int destruction, int moneyItem, int weaponsCost, int xp, int gold, int cash, WinFailContext context)
	{
		missionLabel.text = mission.ToString();
		destructionLabel.text = destruction.ToString();
		moneyItemLabel.text = moneyItem.ToString();
		weaponsCostLabel.text = weaponsCost.ToString();
		xpLabel.text = xp.ToString();
		goldLabel.text = gold.ToString();
		cashLabel.text = cash.ToString();
		winTitle.SetActive(context == WinFailContext.WIN);
		failTitle.SetActive(context == WinFailContext.FAIL);
		RewardSystem.GetInstance().SetMissionResult(mission, destruction, moneyItem, weaponsCost);
	}

	public void OnContinuePressed()
	{
		Constant.GAME_TIMESCALE = 1f;
		Time.timeScale = 1f;
		PreferenceManager.SetJumpToLevelScreen(true);
		Application.LoadLevel("MainMenu");
	}
}
