// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";
		internal virtual string GetName() => objName;
		internal virtual void SetName(string v) { objName = v; }
		public string name { get { return GetName(); } set { SetName(value); } }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
		/// <summary>
		/// The original is cast to GameObject, so passing a component throws InvalidCastException
		/// here, whereas Unity clones the component's game object and returns the copied component.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)(Object)Cloner.Clone((GameObject)(Object)original, parent);

		// At the end of the frame.
		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var r = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
				{
					if (go is T g) r.Add(g);
					foreach (Component c in go.comps)
						if (c is T t && !c.destroyed) r.Add(t);
				}
			return r.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool selfActive = true, keep;
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when the tag is not defined in its tag
		/// list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform => tr;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (tr.parentT == null || tr.parentT.go.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			var before = Engine.Snapshot(this);
			selfActive = value;
			Engine.ApplyActivation(before);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return tr;
			if (typeof(RectTransform).IsAssignableFrom(type))
			{
				if (!(tr is RectTransform)) tr.Become(new RectTransform());
				return tr;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Engine.Attach(this, c, true);
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in comps) if (!c.destroyed && c is T t) return t; return default; }
		public T[] GetComponents<T>() => comps.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

		internal IEnumerable<Component> Below(Type type, bool inactive)
		{
			if (destroyed || !inactive && !activeInHierarchy) yield break;
			foreach (Component c in comps.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			foreach (Transform ch in tr.children.ToArray())
				foreach (Component c in ch.go.Below(type, inactive)) yield return c;
		}
		IEnumerable<Component> Above(Type type)
		{
			for (Transform t = tr; t != null; t = t.parentT)
				if (t.go.activeInHierarchy)
					foreach (Component c in t.go.comps.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
		}
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)Below(typeof(T), includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Below(typeof(T), false).Cast<T>().ToArray();
		public T GetComponentInParent<T>() => (T)(object)Above(typeof(T)).FirstOrDefault();

		/// <summary>
		/// Name parts are matched from the end upward through parents, so "B/C" finds a C whose
		/// parent is named B; a path starting with '/' is not anchored at a root here as Unity
		/// anchors it.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				Transform t = go.tr;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.go.name == parts[i]) { t = t.parentT; i--; }
				if (i < 0) return go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, live, started;
		internal virtual void EngineAwake() { }
		internal virtual void EngineEnable() { }
		internal virtual void EngineStart() { }
		internal virtual void EngineDisable() { }
		internal virtual void EngineDestroy() { }
		internal override string GetName() => go != null ? go.name : base.GetName();
		internal override void SetName(string v) { if (go != null) go.name = v; else base.SetName(v); }
		public GameObject gameObject => go;
		public Transform transform => go?.tr;
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set { if (enabledFlag != value) { enabledFlag = value; Engine.EnabledChanged(this); } }
		}
		public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy && !destroyed;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal void Become(Transform n)
		{
			n.go = go; n.parentT = parentT; n.children = children; n.lp = lp; n.lr = lr; n.ls = ls;
			if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = n;
			foreach (Transform c in children) c.parentT = n;
			go.comps[go.comps.IndexOf(this)] = n;
			go.tr = n;
			destroyed = true;
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			var before = Engine.Snapshot(go);
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				rotation = wr; position = wp;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			Engine.ApplyActivation(before);
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
		/// <summary>
		/// Setter only, and it turns about z alone by the 2D angle from up to the value, whereas
		/// Unity's up can also be read and sets a full 3D from-to rotation.
		/// </summary>
		public Vector3 up { set { rotation = FromTo(Vector3.up, value); } }
		// Rotation about z that turns a into b (2D use).
		static Quaternion FromTo(Vector3 a, Vector3 b) =>
			Quaternion.AngleAxis((Mathf.Atan2(b.y, b.x) - Mathf.Atan2(a.y, a.x)) * Mathf.Rad2Deg, Vector3.forward);

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public void SetPositionAndRotation(Vector3 p, Quaternion r) { rotation = r; position = p; }

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public sealed class RectTransform : Transform { }
}
