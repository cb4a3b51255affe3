// Stand-in for the host that runs the engine (not the engine's own API): frame loop, scenes, input, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace EngineHost
{
	public static class Engine
	{
		/// <summary>
		/// Each Step advances game and real time by a fixed thirtieth of a second, whatever time
		/// passes on the machine; a Unity player's frame time varies from frame to frame.
		/// </summary>
		public const float FrameStep = 1f / 30f;
		internal static List<GameObject> all = new();
		internal static List<UnityEngine.Object> doomed = new();
		internal static List<Coroutine> routines = new();
		internal static List<AsyncOperation> loads = new();
		internal static HashSet<KeyCode> keys = new();
		static readonly Dictionary<string, Action> scenes = new();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();
		internal static long frame;
		internal static double time, real;
		internal static bool quit;

		public static bool QuitRequested => quit;
		public static IEnumerable<GameObject> RootObjects => all.Where(g => g.transform.parent == null).ToArray();
		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void PressKey(KeyCode key) => keys.Add(key);
		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds / FrameStep); n > 0; n--) Step(); }
		static MonoBehaviour[] Behaviours() => all.ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray();
		public static void SendApplicationPause(bool paused)
		{
			foreach (var b in Behaviours()) if (b.live) Call(b, "OnApplicationPause", new object[] { paused }, out _);
		}

		public static void Step()
		{
			frame++;
			var mbs = Behaviours();
			foreach (var b in mbs)
				if (b.live && !b.started) { b.started = true; if (Msg(b, "Start") is IEnumerator e) b.StartCoroutine(e); }
			foreach (var b in mbs) if (b.live && b.started) Msg(b, "Update");
			foreach (var c in routines.ToArray()) if (!c.done && c.Ready) c.Step();
			foreach (var b in mbs) if (b.live && b.started) Msg(b, "LateUpdate");
			while (doomed.Count > 0)
			{
				var d = doomed.ToArray();
				doomed.Clear();
				foreach (var o in d) Kill(o);
			}
			// At most one load finishes per Step, taking the first queued load with
			// allowSceneActivation set and replacing the scene at once, where Unity loads
			// asynchronously over several frames.
			var op = loads.Find(o => o.allowSceneActivation);
			if (op != null) { loads.Remove(op); LoadScene(op.scene); op.isDone = true; }
			real += 1 / 30.0;
			time += Time.timeScale / 30.0;
			keys.Clear();
		}

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
			foreach (var g in RootObjects) if (!g.keep) Kill(g);
			build();
		}

		public static void Reset()
		{
			foreach (var g in RootObjects) Kill(g);
			all.Clear(); doomed.Clear(); routines.Clear(); loads.Clear(); keys.Clear(); scenes.Clear(); PlayerPrefs.d.Clear();
			frame = 0; time = real = 0; quit = false;
			Time.timeScale = 1;
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.inst = null;
			Facebook.FB.init = false; Facebook.FB.user = null;
			Upsight.token = null;
		}

		// Destroys now: OnDisable (stopping coroutines), then OnDestroy; a game object with its whole tree.
		static void Kill(UnityEngine.Object o)
		{
			if (o.destroyed) return;
			o.dying = true;
			if (o is Component c)
			{
				if (c is MonoBehaviour b) { b.Sync(true); if (b.awoken) Msg(b, "OnDestroy"); }
				c.go.comps.Remove(c);
				c.destroyed = true;
				return;
			}
			var g = (GameObject)o;
			g.Walk();
			var tree = g.Tree();
			foreach (var x in tree) foreach (var b in x.comps.OfType<MonoBehaviour>().ToArray()) if (b.awoken) Msg(b, "OnDestroy");
			foreach (var x in tree)
			{
				x.dying = x.destroyed = true;
				foreach (var k in x.comps) k.destroyed = true;
				all.Remove(x);
			}
			g.transform.parent?.kids.Remove(g.transform);
		}

		// Message lookup: the concrete type, then its base types; any access; that many parameters.
		internal static MethodInfo Method(Type t, string n, int argc)
		{
			if (methods.TryGetValue((t, n, argc), out var m)) return m;
			for (var x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(k => k.Name == n && k.GetParameters().Length == argc);
			return methods[(t, n, argc)] = m;
		}

		// Calls that method (with one argument: the one-parameter method, else the one without); logs what it throws.
		internal static bool Call(object o, string n, object[] a, out object r)
		{
			r = null;
			var m = Method(o.GetType(), n, a.Length);
			if (m == null && a.Length == 1) { m = Method(o.GetType(), n, 0); a = new object[0]; }
			if (m == null) return false;
			try { r = m.Invoke(o, a); }
			catch (Exception e) { Debug.LogError((e as TargetInvocationException)?.InnerException ?? e); }
			return true;
		}

		internal static object Msg(MonoBehaviour b, string n) { Call(b, n, new object[0], out var r); return r; }
	}
}
