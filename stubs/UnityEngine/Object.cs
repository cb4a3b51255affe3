// Stand-in for the engine's object model: objects, game objects, components, behaviours, lifecycle messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EngineHost;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		string n;
		internal bool destroyed, dying;
		public string name { get => this is Component c ? c.gameObject.name : n; set { if (this is Component c) c.gameObject.name = value; else n = value; } }
		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) && Dead(b) || (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void Destroy(Object obj) { if (!Dead(obj) && !Engine.doomed.Contains(obj)) Engine.doomed.Add(obj); }
		/// <summary>
		/// A child object makes its root kept here, unlike Unity, which warns and applies
		/// DontDestroyOnLoad only to root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			var t = (obj as GameObject ?? ((Component)obj).gameObject).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var g = Clone(src, null);
			g.name = src.name + "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			if (g.activeInHierarchy) g.Walk();
			return original is Component k ? g.comps[src.comps.IndexOf(k)] : g;
		}
		static GameObject Clone(GameObject s, Transform parent)
		{
			var g = new GameObject(s.name) { self = s.self };
			Transform t = g.transform, st = s.transform;
			t.parent = parent;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (var c in s.comps)
			{
				if (c is Transform) continue;
				var d = (Component)Activator.CreateInstance(c.GetType());
				// Every field is copied as it stands, private and non-serialized ones too, and
				// references into the original hierarchy still point at the original, unlike
				// Unity, which copies serialized fields and remaps such references to the clones.
				for (var y = c.GetType(); y != typeof(MonoBehaviour) && y != typeof(Behaviour) && y != typeof(Component); y = y.BaseType)
					foreach (var f in y.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(d, f.GetValue(c));
				if (c is Behaviour b) ((Behaviour)d).en = b.en;
				g.Attach(d, false);
			}
			foreach (var k in st.kids) Clone(k.gameObject, t);
			return g;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new();
		internal bool self = true, keep;
		public Transform transform { get; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.all.Add(this);
			transform = (Transform)Attach(new Transform(), false);
		}
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Walk();
		}
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !dying && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() { var r = new List<T>(); Collect(r); return r.ToArray(); }
		void Collect<T>(List<T> r)
		{
			r.AddRange(comps.OfType<T>());
			foreach (var k in transform.kids) if (k.gameObject.self) k.gameObject.Collect(r);
		}
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T(), true);
		internal Component Attach(Component c, bool wake)
		{
			c.go = this;
			comps.Add(c);
			if (wake) (c as MonoBehaviour)?.Sync(true);
			return c;
		}
		public void SendMessage(string methodName) => Send(methodName, new object[0]);
		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });
		void Send(string n, object[] a)
		{
			bool hit = false;
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) hit |= Engine.Call(b, n, a, out _);
			if (!hit) Debug.LogError("SendMessage " + n + " has no receiver!");
		}
		public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();
		// Brings every behaviour of this object and its self-active children in line with its active state.
		internal void Walk()
		{
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) b.Sync(true);
			foreach (var k in transform.kids.ToArray()) if (k.gameObject.self) k.gameObject.Walk();
		}
		internal GameObject[] Tree() => transform.kids.SelectMany(k => k.gameObject.Tree()).Prepend(this).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public Collider collider => go.collider;
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		public bool enabled { get => en; set { if (en == value) return; en = value; (this as MonoBehaviour)?.Sync(false); } }
	}

	public class Collider : Behaviour { }

	public class TextMesh : Component { public string text { get; set; } = ""; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;
		// Awake once when first active; OnEnable/OnDisable as "active and enabled" changes; stop: deactivation stops coroutines.
		internal void Sync(bool stop)
		{
			bool act = !dying && go.activeInHierarchy;
			if (act && !awoken) { awoken = true; Engine.Msg(this, "Awake"); }
			bool on = awoken && en && !dying && go.activeInHierarchy;
			if (on != live) { live = on; Engine.Msg(this, on ? "OnEnable" : "OnDisable"); }
			if (stop && !act) StopAllCoroutines();
		}
		public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);
		public Coroutine StartCoroutine(string methodName) { Engine.Call(this, methodName, new object[0], out var r); return Run(r as IEnumerator, methodName); }
		Coroutine Run(IEnumerator r, string n)
		{
			if (r == null || !go.activeInHierarchy) { Debug.LogError("Coroutine " + n + " couldn't be started on '" + name + "'"); return null; }
			var c = new Coroutine { owner = this, it = r, name = n };
			Engine.routines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string methodName) { foreach (var c in Engine.routines.ToArray()) if ((object)c.owner == this && c.name == methodName) c.End(); }
		public void StopAllCoroutines() { foreach (var c in Engine.routines.ToArray()) if ((object)c.owner == this) c.End(); }
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
	/// <summary>
	/// Yielding this resumes on the next frame like a null yield in this stub, unlike Unity, which
	/// resumes after the next physics step.
	/// </summary>
	public class WaitForFixedUpdate : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal string name;
		internal object wait;
		internal long frame;
		internal double until;
		internal bool done;
		internal Coroutine waiter;
		internal bool Ready => Engine.frame > frame && wait switch
		{
			WaitForSeconds => Engine.time >= until - 1e-6,
			Coroutine c => c.done,
			AsyncOperation a => a.isDone,
			_ => true
		};
		// Runs to the next yield; a coroutine waiting on this one resumes at once when it ends.
		internal void Step()
		{
			bool more;
			try { more = it.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (done) return;
			if (!more)
			{
				End();
				if (waiter != null && !waiter.done && waiter.wait == (object)this) waiter.Step();
				return;
			}
			wait = it.Current;
			frame = Engine.frame;
			if (wait is WaitForSeconds w) until = Engine.time + w.s;
			if (wait is Coroutine k) k.waiter = this;
		}
		internal void End() { done = true; Engine.routines.Remove(this); }
	}
}
