/// <summary>
/// Game-wide enums and the run's shared settings.
/// </summary>
public static class Constant {

	/// <summary>
	/// Bomb starts at 1, so CoinBomb is 2 and Shield is 3.
	/// </summary>
	public enum Player_Secondary_Weapon_Type { Bomb = 1, CoinBomb, Shield }
	public enum Bullet_Pattern { STRAIGHT, SPIRAL }
	/// <summary>
	/// Heli1 is numbered 1, not 0.
	/// </summary>
	public enum PlayerPlane { Heli1 = 1 }
	public enum Upgrades { Health, Regeneration, FireSpeed, Attack }
	public enum Theater { }
	public enum PICK_UP { }
	public enum EnemyType { }
	public enum EnemyMovePattern { }
	public enum EnemyLocation { }
	public enum SlotEquiment { }

	public static int CURRENT_LVL = 1;
	public static float GAME_TIMESCALE = 1f;
	public static bool IsShowingPause;
	public static bool IS_CURRENTLY_PLAYING_TUTORIAL;

	/// <summary>
	/// Only changes the shared scale; callers such as PauseCallbacks.OnAppear copy it into
	/// Time.timeScale themselves.
	/// </summary>
	public static void pauseGame()
	{
		GAME_TIMESCALE = 0f;
	}
}
