// Stand-in for the Unity engine: 2D colliders, Physics2D queries (Raycast, OverlapPoint), trigger messages, layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

		// Of Unity's built-in layers only "UI" (5) is named by the game; Engine.AddLayer names the others from 8.
		static string[] names;
		static LayerMask() { ResetLayers(); }
		internal static void ResetLayers() { names = new string[32]; names[5] = "UI"; }
		internal static void Add(string name)
		{
			if (NameToLayer(name) >= 0) return;
			for (int i = 8; i < 32; i++) if (names[i] == null) { names[i] = name; return; }
		}
		/// <summary>
		/// Built-in names other than UI are unset here, so Default, TransparentFX, Ignore Raycast
		/// and Water give -1 where Unity gives their layer numbers.
		/// </summary>
		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal bool Usable => enabledFlag && !destroyed && go.activeInHierarchy;
		// The shape as an upright box: centre and half size.
		internal Vector2 Center => transform.TransformPoint(offset);
		internal abstract Vector2 Half { get; }

		public Bounds bounds
		{
			get
			{
				Vector2 h = Half, ctr = Center;
				return new Bounds(new Vector3(ctr.x, ctr.y, transform.position.z), new Vector3(h.x * 2, h.y * 2, 0));
			}
		}
		public bool OverlapPoint(Vector2 point)
		{
			Vector2 p = point - Center, h = Half;
			return Math.Abs(p.x) <= h.x && Math.Abs(p.y) <= h.y;
		}
		internal bool Overlaps(Collider2D o) { Bounds a = bounds, b = o.bounds; return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y; }
		// Distance along the unit direction to the box (0 when starting inside), or -1.
		internal float Cast(Vector2 origin, Vector2 d)
		{
			Vector2 o = origin - Center, h = Half;
			if (Math.Abs(o.x) <= h.x && Math.Abs(o.y) <= h.y) return 0;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h[i]) return -1; continue; }
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmin > tmax || tmin < 0 ? -1 : tmin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		/// <summary>
		/// Ignores the transform's rotation, so a rotated box stays upright here, whereas Unity's
		/// BoxCollider2D turns with its transform.
		/// </summary>
		internal override Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~4;

		static IEnumerable<Collider2D> Live(int mask) =>
			Engine.colliders.ToArray().Where(c => c.Usable && (mask & (1 << c.go.layer)) != 0);

		// The nearest hit (the first collider of those at the same distance).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D hit = default;
			float best = float.PositiveInfinity;
			foreach (Collider2D c in Live(layerMask))
			{
				float t = c.Cast(origin, d);
				if (t < 0 || t > distance || t >= best) continue;
				best = t;
				hit = new RaycastHit2D { collider = c, point = origin + d * t };
			}
			return hit;
		}
		public static Collider2D OverlapPoint(Vector2 point) => OverlapPoint(point, DefaultRaycastLayers);
		public static Collider2D OverlapPoint(Vector2 point, int layerMask) => OverlapPointAll(point, layerMask).FirstOrDefault();
		// Ordered by z, the lowest first, as the engine answers.
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers) =>
			Live(layerMask).Where(c => c.OverlapPoint(point)).OrderBy(c => c.transform.position.z).ToArray();

		// Trigger messages between overlapping colliders (at least one a trigger), sent at the end of each frame.
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		/// <summary>
		/// No Rigidbody2D is needed here, whereas Unity sends trigger messages only when at least
		/// one collider of the pair has a Rigidbody2D.
		/// </summary>
		internal static void SendTriggers()
		{
			Collider2D[] cs = Engine.colliders.Where(c => c.Usable).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].go != cs[j].go && cs[i].Overlaps(cs[j])) now.Add((cs[i], cs[j]));
			foreach (var p in touching.ToArray())
				if (!now.Contains(p)) { touching.Remove(p); Message(p, "OnTriggerExit2D"); }
			foreach (var p in now) Message(p, touching.Add(p) ? "OnTriggerEnter2D" : "OnTriggerStay2D");
		}
		static void Message((Collider2D a, Collider2D b) p, string msg)
		{
			To(p.a, p.b, msg);
			To(p.b, p.a, msg);
		}
		static void To(Collider2D self, Collider2D other, string msg)
		{
			if (self.destroyed || self.go.destroyed || !self.go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in self.go.GetComponents<MonoBehaviour>()) if (mb.awoken) Engine.Send(mb, msg, other);
		}
	}
}
