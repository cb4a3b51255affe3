/*
 * Plays the Intro scene on the clock through Do. At each stage it checks which objects are shown,
 * how far named sprites have faded and the typed message texts. It ends once the next level's Boss
 * is shown and the intro's manager object no longer exists.
 */
using System.Linq;
using Xunit;

/// <summary>The Intro scene's cutscene, from its start to SceneEp1.</summary>
public class IntroTests : TestBase
{
	/// <summary>
	/// Reads the alpha of a tk2d sprite's colour; fades are checked against a range, since a fade
	/// is partway through at those moments.
	/// </summary>
	static float Alpha(string sprite) => Commands.Find(sprite).GetComponent<tk2dSprite>().color.a;

	[Fact]
	public void IntroFadesTypesItsMessagesWaitsForPlayThenTeleportsFadesOutAndStartsTheLevel()
	{
		Scenes.Start("Intro");
		Do("wait 2.2");
		Assert.True(On("Text") && !On("Messages"));
		// After 2.2 seconds the Black overlay is partly faded, between 0.2 and 0.75.
		Assert.InRange(Alpha("Black"), 0.2f, 0.75f);
		Do("wait 9");
		Assert.Equal(new[] { "Base, this is Eagle One.", "Hostiles inbound.", "Get to the chopper!" }, new[] { 1, 2, 3 }.Select(i => Text("Message" + i)));
		Assert.True(On("PlayButton") && !On("Teleport1"));
		// During the cutscene no bullets or enemies have been spawned yet.
		Assert.DoesNotContain(Commands.All(), g => g.name == "Bullet(Clone)" || g.name.StartsWith("Enemy"));
		Do("send PlayButton Press", "wait 2.2");
		Assert.True(!On("Messages") && !On("Text") && On("Teleport1") && !On("Teleport5"));
		Do("wait 2.5");
		Assert.True(On("Teleport5"));
		Assert.InRange(Alpha("Backdrop1"), 0f, 0.99f);
		Do("wait 3");
		Assert.True(On("Boss"));
		// Find returns null once the level has started, so the intro's manager is gone.
		Assert.Null(Commands.Find("IntroManager"));
	}
}
