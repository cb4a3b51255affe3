using UnityEngine;

/// <summary>
/// The pause panel: the game stops once the panel has slid in, and OnResume sets it running again.
/// </summary>
public class PauseCallbacks : UIManagerComponent {

	public override void OnAppear()
	{
		Constant.pauseGame();
		Time.timeScale = Constant.GAME_TIMESCALE;
		Constant.IsShowingPause = true;
	}

	public void OnResume()
	{
		Constant.GAME_TIMESCALE = 1f;
		Time.timeScale = 1f;
		Constant.IsShowingPause = false;
	}
}
