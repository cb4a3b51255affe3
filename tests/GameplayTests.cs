/*
 * Plays scenes through the Do command list (send a message to a named object, press a key, wait
 * some seconds) and then checks positions, texts, active states, saved preferences, Time.timeScale
 * and the captured log. Each test starts its own scene with Scenes.Start, and Commands.Find and
 * the T helper look objects up by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The SceneEp1 scene.</summary>
public class GameplayTests : TestBase
{
	static Transform T(string name) => Commands.Find(name).transform;

	/// <summary>
	/// Two positions count as equal when less than 0.01 apart.
	/// </summary>
	static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;

	[Fact]
	public void MissionResultPaysShowsItsNumbersLevelsUpOnAWinAndContinuesToTheLevels()
	{
		PreferenceManager.SetWorkshopTutorialComplete(1);
		Scenes.Start("MainMenu");
		// The GotoFailComplete arguments fill, in order, the mission, destruction, moneyItem,
		// weaponsCost, xp, gold and cash labels, as the WIN check below reads them back.
		Do("send Levels OnLevelPressed 1", "send UI GotoFailComplete 500 200 100 50 30 5 800 FAIL", "wait 1");
		Assert.True(On("FailComplete") && On("failTitle") && !On("winTitle"));
		// On FAIL the mission label shows 0, not the 500 passed in.
		Assert.Equal("0", Text("missionLabel"));
		Assert.Equal((2000, 30, 0, 1), (PreferenceManager.GetCash(), PreferenceManager.GetCoins(), PreferenceManager.GetCurrentXP(), PreferenceManager.GetLevel()));
		Do("send UI GotoFailComplete 500 200 100 50 30 5 800 WIN", "wait 1");
		Assert.True(On("winTitle") && !On("failTitle"));
		Assert.Equal("500 200 100 50 30 5 800", string.Join(" ", new[] { "mission", "destruction", "moneyItem", "weaponsCost", "xp", "gold", "cash" }.Select(l => Text(l + "Label"))));
		// Between the FAIL and the WIN checks, cash grows by the 800 argument (2000 to 2800),
		// coins by the 5 gold (30 to 35), XP goes from 0 to the 30 argument and the level from 1
		// to 2.
		Assert.Equal((2800, 35, 30, 2), (PreferenceManager.GetCash(), PreferenceManager.GetCoins(), PreferenceManager.GetCurrentXP(), PreferenceManager.GetLevel()));
		// The score posted to the leaderboard is the new level, 2.
		Assert.Contains("Social: score 2 to YOUR_LEADERBOARD_ID", Log.ToString());
		// The result screen holds game time at 0 until Continue sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Do("send ContinueButton Press", "wait 0.1");
		Assert.True(On("Levels"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseSlidesInAndStopsTheGameAndBackResumes()
	{
		Scenes.Start("SceneEp1");
		Do("send PauseButton Press", "wait 1");
		// The Pause panel sits at y 0 when shown and at y 1000 when hidden; Escape hides it as
		// Back would.
		Assert.Equal(0f, T("Pause").localPosition.y);
		Assert.True(Time.timeScale == 0 && Constant.IsShowingPause);
		Do("key Escape", "wait 1");
		Assert.Equal(1000f, T("Pause").localPosition.y);
		Assert.True(Time.timeScale == 1 && !Constant.IsShowingPause);
		// a purchase screen opened in play after the resume closes back to play, not to Pause
		Do("send UI GotoCashPurchase", "wait 1", "send BackButton Press", "wait 1");
		Assert.Equal(1000f, T("Pause").localPosition.y);
		Assert.True(Time.timeScale == 1 && !Constant.IsShowingPause);
	}

	[Fact]
	public void BossSplitsAfterFiveSecondsIntoPiecesOnTheirOwnPathsFiringSpirals()
	{
		Scenes.Start("SceneEp1");
		Do("wait 4.5");
		Assert.True(On("Boss"));
		// The boss is still whole at 4.5 seconds and gone by 8.
		Do("wait 3.5");
		Assert.Null(Commands.Find("Boss"));
		for (int p = 1; p <= 3; p++)
		{
			var piece = Commands.Find("Piece" + p);
			// Each piece is detached from the boss and has its collider on.
			Assert.True(piece.transform.parent == null && piece.collider.enabled);
			Assert.InRange(piece.transform.position.x, T("Path" + p).position.x - 1.01f, T("Path" + p).position.x + 1.01f);
		}
		// Angles are rounded to whole degrees so that tiny float differences do not count as
		// separate shot directions.
		var shots = Commands.All().Where(g => g.name == "Bullet1(Clone)").Select(g => System.MathF.Round(g.transform.eulerAngles.z));
		Assert.True(shots.Distinct().Count() > 10);
	}

	[Fact]
	public void HelicopterSpinsItsRotorsAndFollowsBehindTheTargetBankingIntoTheTurn()
	{
		Scenes.Start("SceneEp1");
		Vector3 rotor = T("MainRotor").localEulerAngles, tail = T("RearRotor").localEulerAngles;
		// At the start the helicopter faces between 1 and 89 degrees and its body is banked, a
		// roll of 271 to 359 degrees, that is -89 to -1.
		Assert.InRange(T("Heli").eulerAngles.y, 1f, 89f);
		Assert.InRange(T("Body").localEulerAngles.z, 271f, 359f);
		Do("wait 5");
		Assert.True(T("MainRotor").localEulerAngles != rotor && T("RearRotor").localEulerAngles != tail);
		Assert.Equal(90f, T("Heli").eulerAngles.y, 0.5f);
		Assert.True(Near(new Vector3(-6, 2, 10), T("Heli").position));
		// DeltaAngle maps a roll such as 359.8 to -0.2, so the check near 0 holds on either side
		// of the wrap.
		Assert.Equal(0f, Mathf.DeltaAngle(0, T("Body").localEulerAngles.z), 0.5f);
	}

	[Fact]
	public void FlagsMoveThePlayerAndDestroyStartsFireDriftAndTheRotorMalfunction()
	{
		Scenes.Start("SceneEp1");
		var player = T("Player");
		var rotor = Commands.Find("MainRotor").GetComponent<RotorRotation>();
		Vector3 at = player.position;
		Do("send Player IsLeft true", "wait 1", "send Player IsLeft false");
		// One second of IsLeft moves the player more than 15 units along its own left.
		Assert.True(Near((player.position - at).normalized, player.rotation * Vector3.left) && (player.position - at).magnitude > 15);
		at = player.position;
		Do("send Player IsDestroy true");
		Assert.True(On("Fire"));
		// After IsDestroy the rotor speed goes from 500 to 100 after one second, then to -500
		// after two.
		Assert.Equal(500f, rotor.RotorRotationSpeed);
		Do("wait 1");
		Assert.Equal(100f, rotor.RotorRotationSpeed);
		Do("wait 1");
		Assert.Equal(-500f, rotor.RotorRotationSpeed);
		// The drift direction is left plus down normalized, (-0.71, -0.71, 0) in the player's own
		// frame.
		Assert.True(Near((player.position - at).normalized, player.rotation * (Vector3.left + Vector3.down).normalized));
	}

	[Fact]
	public void TimerCountsDownFromTenInGameTimeUntilStopped()
	{
		Scenes.Start("SceneEp1");
		var timer = Commands.Find("Timer").GetComponent<CustomTimerScript>();
		Do("send PauseButton Press", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Do("send Timer startTimer", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		// Starting the timer also ends the pause; after the wait the countdown reads 10 - 62/30,
		// about 7.93, within 0.01.
		Assert.Equal(10 - 62 / 30f, timer.time, 0.01f);
		Assert.Contains("Time : ", Log.ToString());
		float left = timer.time;
		Do("send Timer stopTimer", "wait 1");
		// Once stopped, the timer keeps its value through another second.
		Assert.Equal(left, timer.time);
	}

	[Fact]
	public void FacebookLoginPostsTheScoreAndLevelThenTheShareButtonShows()
	{
		Scenes.Start("SceneEp1");
		Do("send UI GotoFailComplete 500 200 100 50 30 5 800 WIN", "wait 1");
		Assert.True(On("LoginButton") && !On("ShareButton"));
		Do("send LoginButton Press");
		// The regular expression allows one or more spaces between the title and the message.
		Assert.Matches("FB feed: .+ posts \"New score\" +I scored 750 points on level 1!", Log.ToString());
		Assert.True(On("ShareButton") && !On("LoginButton"));
		// Leaving for the level list and coming back keeps the Share button in place of Login.
		Do("send ContinueButton Press", "wait 0.1", "send BackButton Press", "wait 1");
		Assert.True(On("ShareButton") && !On("LoginButton"));
	}
}
