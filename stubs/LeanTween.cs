// Stand-in for the LeanTween plug-in: moveLocal and scaleX tweens advanced by a hidden kept runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these three ease types exist here, and Tick curves only easeOutBack; LeanTween itself
/// defines many more.
/// </summary>
public enum LeanTweenType { notUsed, linear, easeOutBack }

public class LTDescr
{
	internal GameObject go;
	internal Vector3 from, to;
	internal Action<Vector3> set;
	internal float time, t;
	internal bool unscaled;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action done;
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { done = onComplete; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }
	// One frame; true when the tween is over (finished, or its object destroyed).
	internal bool Tick()
	{
		if (!go) return true;
		t += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		float k = time > 0 ? Mathf.Clamp01(t / time) : 1;
		if (k < 1) { set(from + (to - from) * Ease(k)); return false; }
		set(to);
		done?.Invoke();
		return true;
	}
	float Ease(float k)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutBack: k -= 1; return k * k * (2.70158f * k + 1.70158f) + 1;
			default: return k;
		}
	}
}

public static class LeanTween
{
	static Runner runner;
	class Runner : MonoBehaviour
	{
		internal List<LTDescr> list = new();
		void Update() { foreach (var d in list.ToArray()) if (list.Contains(d) && d.Tick()) list.Remove(d); }
	}
	static LTDescr Add(LTDescr d)
	{
		if (!runner)
		{
			var g = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(g);
			runner = g.AddComponent<Runner>();
		}
		runner.list.Add(d);
		return d;
	}
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		var tr = gameObject.transform;
		return Add(new LTDescr { go = gameObject, from = tr.localPosition, to = to, time = time, set = v => tr.localPosition = v });
	}
	public static LTDescr scaleX(GameObject gameObject, float to, float time)
	{
		var tr = gameObject.transform;
		return Add(new LTDescr { go = gameObject, from = new Vector3(tr.localScale.x, 0, 0), to = new Vector3(to, 0, 0), time = time,
			set = v => tr.localScale = new Vector3(v.x, tr.localScale.y, tr.localScale.z) });
	}
	public static void cancel(GameObject gameObject) { if (runner) runner.list.RemoveAll(d => (object)d.go == gameObject); }
}
