// Stand-in for the engine's Transform: local pose, parent chain and the world pose that follows it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform p;
		internal List<Transform> kids = new();
		Vector3 Lossy => p == null ? ls : Vector3.Mul(p.Lossy, ls);
		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position
		{
			get => p == null ? lp : p.position + p.rotation * Vector3.Mul(p.Lossy, lp);
			set => lp = p == null ? value : Vector3.Div(Quaternion.Inverse(p.rotation) * (value - p.position), p.Lossy);
		}
		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Transform parent
		{
			get => p;
			set
			{
				if ((object)value == p) return;
				bool was = go.activeInHierarchy;
				Vector3 wp = position, ws = Lossy;
				Quaternion wr = rotation;
				p?.kids.Remove(this);
				p = value;
				p?.kids.Add(this);
				position = wp;
				rotation = wr;
				ls = p == null ? ws : Vector3.Div(ws, p.Lossy);
				if (was != go.activeInHierarchy) go.Walk();
			}
		}
		public int childCount => kids.Count;
		public int GetChildCount() => kids.Count;
		public Transform GetChild(int index) => kids[index];
		/// <summary>
		/// Matches only a direct child's name, unlike Unity's Find, which also takes a
		/// slash-separated path.
		/// </summary>
		public Transform FindChild(string name) => kids.Find(k => k.name == name);
		public void Rotate(Vector3 eulerAngles) => lr = lr * Quaternion.Euler(eulerAngles);
		public void Translate(Vector3 translation) => position += rotation * translation;
	}
}
