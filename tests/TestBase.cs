using System;
using System.IO;
using System.Reflection;
using EngineHost;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the shared static state before each test, captures the log during it, and stops a started server after it.
/// </summary>
public abstract class TestBase : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();
	protected Server server;

	protected TestBase()
	{
		Engine.Reset();
		Billing.Paid = false;
		Constant.CURRENT_LVL = 1;
		Constant.GAME_TIMESCALE = 1f;
		Constant.IsShowingPause = Constant.IS_CURRENTLY_PLAYING_TUTORIAL = false;
		GAEventLogger.MainGameFlow = GAEventLogger.TutorialFlow = GAEventLogger.IAPStoreFlow = GAEventLogger.OneTimeOfferFlow = "";
		Scenes.ClearSaves = false;
		typeof(AssemblyCSharp.FacebookManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); // as FB's own state
		Console.SetOut(Log);
	}

	public virtual void Dispose()
	{
		Console.SetOut(console);
		server?.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
	}

	/// <summary>Starts the server stand-in on a free port and points the game at it.</summary>
	protected void StartServer()
	{
		server = Server.Start(0);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
	}

	/// <summary>Points the game at a port of 127.0.0.1 that nothing listens on.</summary>
	protected static void PointAtNoServer()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + Server.FreePort() + "/client/controllerPage.aspx");
	}

	/// <summary>The scene's ServerCallHandler, on an active object.</summary>
	protected static ServerCallHandler Handler()
	{
		return new GameObject("ServerCallHandler").AddComponent<ServerCallHandler>();
	}

	/// <summary>Runs the user's command lines as the example does; fails on one it could not run or that logged an error.</summary>
	protected void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			int at = Log.GetStringBuilder().Length;
			Commands.Execute(line);
			Assert.DoesNotMatch("ERROR|Bad command|Bad arguments|No method|No object", Log.ToString().Substring(at));
		}
	}

	/// <summary>Whether that object of the scene is shown.</summary>
	protected static bool On(string name) => Commands.Find(name).activeInHierarchy;

	/// <summary>The text of that object's TextMesh.</summary>
	protected static string Text(string name) => Commands.Find(name).GetComponent<TextMesh>().text;

	/// <summary>Frames enough for a waiting request coroutine to deliver its callback.</summary>
	protected static void Pump()
	{
		Engine.Step();
		Engine.Step();
	}
}
