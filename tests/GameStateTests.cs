/*
 * Tests GameState's behaviour in a bare scene: when resume ads are requested after pauses, whether
 * saved preferences are cleared at Awake, and that sign-in and achievement loading follow the
 * first pumped frames. Each test reads the captured log or the saved preferences to see the
 * result.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class GameStateTests : TestBase
{
	/// <summary>
	/// The object is made inactive first so that AddComponent does not run Awake at once;
	/// shouldClearPrefs is set while it is inactive, and Awake runs on SetActive(true) with the
	/// flag already in place.
	/// </summary>
	static GameState NewGameState(bool clearPrefs)
	{
		var go = new GameObject("GameState");
		go.SetActive(false);
		var state = go.AddComponent<GameState>();
		state.shouldClearPrefs = clearPrefs;
		go.SetActive(true);
		return state;
	}

	/// <summary>
	/// Counts log lines that start with the game_resume request, one line per ad shown.
	/// </summary>
	int ResumeAds() => Log.ToString().Split('\n').Count(l => l.StartsWith("Upsight: content request game_resume"));

	void PauseAndResume(int times)
	{
		for (int i = 0; i < times; i++)
		{
			Engine.SendApplicationPause(true);
			Engine.Step();
			Engine.SendApplicationPause(false);
			Engine.Step();
		}
	}

	[Fact]
	public void ResumeAdShowsOnEveryOtherResumeAfterTheFirst25Seconds()
	{
		NewGameState(false);
		new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		Engine.Step();
		PauseAndResume(2);
		Assert.Equal(0, ResumeAds());
		// The first 25 seconds pass here; the single resume right after still gives no ad.
		Engine.Run(25);
		Engine.SendApplicationPause(false);
		Assert.Equal(0, ResumeAds());
		// Four pause-resume rounds give two ads, one on every other resume.
		PauseAndResume(4);
		Assert.Equal(2, ResumeAds());
		// Once ads are removed, four more rounds leave the count at 2.
		PreferenceManager.SaveIsAdsRemoved();
		PauseAndResume(4);
		Assert.Equal(2, ResumeAds());
	}

	[Fact]
	public void ClearsSavesAtAwakeOnlyWhenAsked()
	{
		PreferenceManager.SetLevel(7);
		NewGameState(false);
		Assert.Equal(7, PreferenceManager.GetLevel());
		NewGameState(true);
		Assert.Equal(1, PreferenceManager.GetLevel());
	}

	[Fact]
	public void SignsInAndLoadsTheAchievements()
	{
		NewGameState(false);
		// Progress reported before sign-in is kept by the platform, so the load after Pump finds
		// exactly one achievement.
		Social.ReportProgress("first_blood", 100, null);
		Assert.False(Social.localUser.authenticated);
		Pump();
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("GPGUI: Loaded Achievements: 1", Log.ToString());
	}
}
