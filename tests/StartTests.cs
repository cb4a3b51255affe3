/*
 * Starts the MainMenu scene and checks what happens without user input: save clearing, sign-in, ad
 * network calls on start and resume, and the device id fallback.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the game does on its own from the MainMenu scene on.</summary>
public class StartTests : TestBase
{
	/// <summary>
	/// Counts log lines beginning with the text, for calls that may repeat.
	/// </summary>
	int Lines(string text) => Log.ToString().Split('\n').Count(l => l.StartsWith(text));

	[Fact]
	public void AppStartClearsSavesSignsInAndStaysAcrossScenes()
	{
		PreferenceManager.SetLevel(3);
		// With ClearSaves set, the level stored before start is wiped back to 1.
		Scenes.ClearSaves = true;
		Scenes.Start("MainMenu");
		Assert.Equal(1, PreferenceManager.GetLevel());
		Assert.Contains("MoPub: application open", Log.ToString());
		Do("wait 0.1");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("GPGUI: Loaded Achievements", Log.ToString());
		// A level set after start must survive the trip into the game and back to Levels.
		PreferenceManager.SetLevel(3);
		Do("send Levels OnLevelPressed 1");
		Assert.True(On("Boss") && On("GameState"));
		Do("send FailComplete OnContinuePressed", "wait 0.1");
		Assert.True(On("Levels"));
		Assert.Equal(3, PreferenceManager.GetLevel());
	}

	[Fact]
	public void ResumeAdWaits25SecondsThenShowsOnEveryOtherResume()
	{
		Scenes.Start("MainMenu");
		// A resume before the 25 seconds have passed sends no request. After the wait, three
		// resumes give two requests.
		Do("pause", "resume", "wait 26");
		Assert.Equal(0, Lines("Upsight: content request game_resume"));
		Do("pause", "resume", "pause", "resume", "pause", "resume");
		Assert.Equal(2, Lines("Upsight: content request game_resume"));
	}

	[Fact]
	public void AdNetworkInitsOpensOnEachResumeAndRequestsContent()
	{
		Scenes.Start("MainMenu");
		Assert.Equal(1, Lines("Upsight: init app token example-android-token"));
		Assert.Equal(1, Lines("Upsight: app open"));
		Do("send Levels OnLevelPressed 1", "pause", "resume", "send Upsight SendContentRequest level_end");
		// Each resume logs another app open.
		Assert.Equal(2, Lines("Upsight: app open"));
		Assert.Equal(1, Lines("Upsight: content request level_end overlay True animate True"));
	}

	[Fact]
	public void DeviceIdFallsBackToTheAndroidId()
	{
		// With no id set, start fills in 16 lowercase hex digits.
		ServerConstants.IMEI_VALUE = null;
		Scenes.Start("MainMenu");
		Assert.Matches("^[0-9a-f]{16}$", ServerConstants.IMEI_VALUE);
	}
}
