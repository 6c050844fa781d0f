// Stand-in for the Unity engine: Object.Instantiate of a GameObject (the only originals the game passes). Clones a hierarchy: each component is made with its constructor
// (field initialisers run), then its serialized fields (public or [SerializeField]; every field of engine types) are
// copied; arrays, lists and [Serializable] objects are copied deeply; references into the cloned hierarchy are
// re-pointed to the clones (also the targets of delegates held by engine types such as UnityEvent).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static GameObject Clone(GameObject src, Transform parent)
		{
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject clone = MakeTree(src, map);
			foreach (var kv in map.ToArray())
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, c.GetType(), map, 0);
			clone.name = src.name + "(Clone)";
			Transform t = clone.tr;
			if (parent != null) t.SetParent(parent, false);
			if (!Engine.building && clone.activeInHierarchy)
				foreach (var p in Engine.Snapshot(clone))
					foreach (Component c in p.Key.comps.ToArray()) if (p.Key.activeInHierarchy) Engine.ActivateComp(c);
			return clone;
		}

		static GameObject MakeTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.selfActive = src.selfActive;
			map[src] = go;
			if (src.tr is RectTransform) go.AddComponent<RectTransform>();
			map[src.tr] = go.tr;
			go.tr.localPosition = src.tr.localPosition; go.tr.localRotation = src.tr.localRotation; go.tr.localScale = src.tr.localScale;
			foreach (Component c in src.comps)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
				Engine.Attach(go, n, false);
				map[c] = n;
			}
			foreach (Transform ch in src.tr.children)
			{
				GameObject cc = MakeTree(ch.go, map);
				cc.tr.parentT = go.tr;
				go.tr.children.Add(cc.tr);
			}
			return go;
		}

		static bool EngineType(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool all = EngineType(t);
				if (t == typeof(Transform)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!all && (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType))) continue;
					f.SetValue(to, Value(f.GetValue(from), f.FieldType, map, depth, all));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || EngineType(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("System");
		}

		static object Value(object v, Type declared, Dictionary<Object, Object> map, int depth, bool engine)
		{
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (v is Delegate d) return Repoint(d, map);
			if (depth > 10) return v;
			Type t = v?.GetType() ?? declared;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return v;
			if (t.IsArray)
			{
				if (v == null) return engine ? null : Array.CreateInstance(t.GetElementType(), 0);
				Array a = (Array)v, r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Value(a.GetValue(i), t.GetElementType(), map, depth + 1, engine), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				if (v == null) return engine ? null : Activator.CreateInstance(t);
				IList l = (IList)v, r = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object e in l) r.Add(Value(e, et, map, depth + 1, engine));
				return r;
			}
			if (t.IsValueType) { if (EngineType(t)) return v; object box = v; CopyFields(v, box, t, map, depth + 1); return box; }
			if (v == null && (engine || t.IsAbstract || t.IsInterface || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)) return null;
			if (!engine && !t.IsDefined(typeof(SerializableAttribute), false) && !EngineType(t)) return v;
			object n = Activator.CreateInstance(t, true);
			if (v != null) CopyFields(v, n, t, map, depth + 1);
			return n;
		}

		/// <summary>
		/// UnityEvent's listener list reaches this point because every field of an engine type is
		/// copied, so a clone keeps the original's run-time listeners, re-aimed at the cloned
		/// targets. Unity's Instantiate copies only persistent, serialized calls, so its clone
		/// starts with no run-time listeners.
		/// </summary>
		static Delegate Repoint(Delegate d, Dictionary<Object, Object> map)
		{
			Delegate r = null;
			foreach (Delegate one in d.GetInvocationList())
			{
				Delegate n = one.Target is Object o && map.TryGetValue(o, out Object c) ? Delegate.CreateDelegate(one.GetType(), c, one.Method) : one;
				r = Delegate.Combine(r, n);
			}
			return r;
		}
	}
}
