using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EngineHost;
using UnityEngine;

/// <summary>
/// The host's part: `dotnet run --project example -- [MainMenu|Intro|SceneEp1]` loads that scene,
/// then runs one command a line (see Commands) until quit, end of input or the game quits.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Commands.Execute(line)) { }
		if (Engine.QuitRequested) Console.WriteLine("Quit requested");
		return 0;
	}
}

/// <summary>
/// The command interpreter: send, key, wait, pause, resume, show, quit; one frame runs after each.
/// </summary>
public static class Commands
{
	/// <summary>Every object, inactive too: roots in creation order, each followed by its children.</summary>
	public static IEnumerable<GameObject> All() => Engine.RootObjects.SelectMany(Tree);

	/// <summary>The first object of that name among all objects, inactive too; null when none.</summary>
	public static GameObject Find(string name) => All().FirstOrDefault(g => g.name == name);

	public static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

	static IEnumerable<GameObject> Tree(GameObject g)
	{
		yield return g;
		for (int i = 0; i < g.transform.childCount; i++)
			foreach (var k in Tree(g.transform.GetChild(i).gameObject)) yield return k;
	}

	/// <summary>Runs one command line, then one frame; false when the session ends (quit, or the game asked to quit).</summary>
	public static bool Execute(string line)
	{
		var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string cmd = w.Length > 0 ? w[0] : "";
		if (cmd == "quit") return false;
		try
		{
			switch (cmd)
			{
				case "": break;
				case "send": Send(w); break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); break;
				case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "pause": Engine.SendApplicationPause(true); break;
				case "resume": Engine.SendApplicationPause(false); break;
				case "show": Show(w.Length > 1 ? w[1] : null); break;
				default: Console.WriteLine("Unknown command: " + cmd); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("Bad command: " + line + " (" + (e.InnerException ?? e).Message + ")");
		}
		Engine.Step();
		return !Engine.QuitRequested;
	}

	static void Show(string name)
	{
		var root = name == null ? null : Find(name);
		if (name != null && root == null) { Console.WriteLine("No object named " + name); return; }
		if (root != null && !root.activeInHierarchy) { Console.WriteLine(name + " is inactive"); return; }
		foreach (var g in (root == null ? All() : Tree(root)).Where(g => g.activeInHierarchy))
		{
			var tm = g.GetComponent<TextMesh>();
			Console.WriteLine(Path(g.transform) + " " + g.transform.position + (tm != null ? " = " + tm.text.Replace("\n", "\\n") : ""));
		}
	}

	// Calls METHOD on the first component that has it with that many parameters the arguments convert to;
	// with no such method, reads (no argument) or sets (one argument) the field or property of that name instead.
	static void Send(string[] w)
	{
		var g = Find(w[1]);
		if (g == null) { Console.WriteLine("No object named " + w[1]); return; }
		string n = w[2];
		var a = w.Skip(3).ToArray();
		var comps = g.GetComponentsInChildren<Component>().Where(c => (object)c.gameObject == g).ToArray();
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		bool found = false;
		foreach (var c in comps)
			for (var t = c.GetType(); t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(all).Where(m => m.Name == n && m.GetParameters().Length == a.Length))
				{
					found = true;
					var p = m.GetParameters();
					var v = new object[a.Length];
					if (!Enumerable.Range(0, a.Length).All(i => Convert(a[i], p[i].ParameterType, out v[i]))) continue;
					object r;
					try { r = m.Invoke(c, v); }
					catch (TargetInvocationException e)
					{
						var x = e.InnerException;
						Console.WriteLine("ERROR: " + n + " threw " + x.GetType().Name + ": " + x.Message + " " + x.StackTrace?.Split('\n')[0].Trim());
						return;
					}
					if (m.ReturnType != typeof(void)) Console.WriteLine("-> " + Fmt(r));
					return;
				}
		if (!found && a.Length <= 1)
			foreach (var c in comps)
				for (var t = c.GetType(); t != null; t = t.BaseType)
					foreach (var k in t.GetMember(n, MemberTypes.Field | MemberTypes.Property, all))
					{
						found = true;
						var f = k as FieldInfo;
						var p = k as PropertyInfo;
						if (a.Length == 0) { Console.WriteLine("-> " + Fmt(f != null ? f.GetValue(c) : p.GetValue(c))); return; }
						if (!Convert(a[0], f?.FieldType ?? p.PropertyType, out var v)) continue;
						if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
						return;
					}
		Console.WriteLine(found ? "Bad arguments for " + n + ": " + string.Join(" ", a) : "No method " + n + " with " + a.Length + " parameters on " + w[1]);
	}

	static string Fmt(object o) => o is Color k ? $"RGBA({k.r:F2}, {k.g:F2}, {k.b:F2}, {k.a:F2})" : o?.ToString() ?? "null";

	static bool Convert(string s, Type t, out object v)
	{
		var ci = CultureInfo.InvariantCulture;
		v = null;
		if (t == typeof(string)) v = s;
		else if (t == typeof(int) && int.TryParse(s, NumberStyles.Integer, ci, out var i)) v = i;
		else if (t == typeof(float) && float.TryParse(s, NumberStyles.Float, ci, out var f)) v = f;
		else if (t == typeof(bool) && bool.TryParse(s, out var b)) v = b;
		else if (t.IsEnum && Enum.TryParse(t, s, out var e) && Enum.IsDefined(t, e)) v = e;
		return v != null;
	}
}
