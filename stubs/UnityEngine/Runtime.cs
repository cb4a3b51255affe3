// Stand-in for the engine's runtime services: Time, Debug, PlayerPrefs, Input and Application.
using System;
using System.Collections.Generic;
using EngineHost;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime => Engine.FrameStep * timeScale;
		public static float unscaledDeltaTime => Engine.FrameStep;
		public static float time => (float)Engine.time;
		public static float realtimeSinceStartup => (float)Engine.real;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Out.WriteLine("ERROR: " + message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory here and are lost when the process ends, unlike Unity, which
		/// saves them on the device.
		/// </summary>
		internal static Dictionary<string, object> d = new();
		static T Get<T>(string k, T def) => d.TryGetValue(k, out var v) && v is T t ? t : def;
		public static int GetInt(string key) => Get(key, 0);
		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => d[key] = value;
		public static float GetFloat(string key) => Get(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static void SetFloat(string key, float value) => d[key] = value;
		public static string GetString(string key) => Get(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static void SetString(string key, string value) => d[key] = value;
		public static void DeleteAll() => d.Clear();
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void Quit() => Engine.quit = true;
		public static void LoadLevel(string name) => LoadLevelAsync(name);
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			Engine.loads.Add(op);
			return op;
		}
	}
}
