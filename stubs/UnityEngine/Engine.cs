// Stand-in for the Unity engine: the player loop and object life cycle.
// Host-facing (not in Unity): Engine.Out, SceneLoader, Reset, BeginScene, EndScene, Step, Run,
// RootObjects, AddLayer; also Input.SimulatePress/SimulateMove/SimulateRelease and PlayerPrefs.Load(path), PlayerPrefs.All().
// Frame order: time advances; input; Start of pending components; Update; Invoke calls due; coroutines; LateUpdate;
// trigger messages; destroys due; pending scene load; PlayerPrefs written if changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float FrameStep = 1f / 30f;
		public static TextWriter Out = Console.Out;
		public static Action<string> SceneLoader;
		internal static string PrefsPath;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Collider2D> colliders = new List<Collider2D>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<MonoBehaviour.InvokeCall> invokes = new List<MonoBehaviour.InvokeCall>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static bool building;
		static List<Component> pendingStart = new List<Component>();
		internal static List<Object> destroyQueue = new List<Object>();

		public static void Reset()
		{
			// The old scene's scripts are disabled and destroyed first, so none stays on a static event.
			foreach (GameObject root in RootObjects()) DestroyNow(root);
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.comps) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear(); invokes.Clear(); loads.Clear();
			pendingStart.Clear(); destroyQueue.Clear(); Physics2D.touching.Clear();
			building = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Clear();
			PrefsPath = null;
			LayerMask.ResetLayers();
			Camera.cameras.Clear();
		}

		public static void BeginScene(string name) { building = true; }
		public static void EndScene()
		{
			building = false;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.comps.ToArray()) ActivateComp(c);
		}

		public static void Step()
		{
			Time.Advance();
			Input.Advance();
			for (int i = 0; i < pendingStart.Count; i++)
			{
				Component c = pendingStart[i];
				if (c.live && !c.started && !c.destroyed) { c.started = true; c.EngineStart(); }
			}
			pendingStart.RemoveAll(c => c.started || !c.live || c.destroyed);
			SendAll("Update");
			MonoBehaviour.RunInvokes();
			Coroutine.RunAll();
			SendAll("LateUpdate");
			Physics2D.SendTriggers();
			Object[] due = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in due) if (o) DestroyNow(o);
			LoadPending();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			Camera.cameras.RemoveAll(c => c.destroyed);
			PlayerPrefs.Flush();
		}

		public static void Run(float seconds)
		{
			double end = Time.ut + seconds - 1e-6;
			while (Time.ut < end) Step();
		}

		public static List<GameObject> RootObjects() => objects.Where(g => !g.destroyed && g.tr.parentT == null).ToList();
		public static void AddLayer(string name) => LayerMask.Add(name);

		static void SendAll(string msg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.started && !mb.destroyed) Send(mb, msg);
		}

		// ---- messages, found by reflection on private, protected and base-class methods
		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methodCache[(type, name)] = m;
		}
		internal static void Send(MonoBehaviour mb, string msg, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), msg);
			if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : args);
		}
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			return null;
		}
		internal static void LogException(Exception e)
		{
			Out.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			// Unity's log keeps the whole stack trace, but here at most four lines are printed and
			// frames from System.Reflection are dropped.
			foreach (string line in (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains("System.Reflection")).Take(4))
				Out.WriteLine("  " + line.Trim());
		}

		// ---- life cycle
		internal static void Attach(GameObject go, Component c, bool messages)
		{
			c.go = go;
			go.comps.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Collider2D col) colliders.Add(col);
			if (c is Camera cam) Camera.cameras.Add(cam);
			if (messages && !building && go.activeInHierarchy) ActivateComp(c);
		}

		internal static void ActivateComp(Component c)
		{
			if (c.destroyed || building || !c.go.activeInHierarchy) return;
			if (!c.awoken) { c.awoken = true; c.EngineAwake(); }
			Behaviour b = c as Behaviour;
			if ((b == null || b.enabledFlag) && !c.live && !c.destroyed && c.go.activeInHierarchy) Enable(c);
		}
		static void Enable(Component c)
		{
			c.live = true;
			if (!c.started) pendingStart.Add(c);
			c.EngineEnable();
		}
		static void Disable(Component c) { c.live = false; c.EngineDisable(); }

		internal static void EnabledChanged(Behaviour b)
		{
			if (building || b.destroyed || !b.awoken || !b.go.activeInHierarchy) return;
			if (b.enabledFlag && !b.live) Enable(b);
			else if (!b.enabledFlag && b.live) Disable(b);
		}

		internal static List<KeyValuePair<GameObject, bool>> Snapshot(GameObject root)
		{
			var list = new List<KeyValuePair<GameObject, bool>>();
			void Walk(Transform t) { list.Add(new KeyValuePair<GameObject, bool>(t.go, t.go.activeInHierarchy)); foreach (Transform ch in t.children) Walk(ch); }
			Walk(root.tr);
			return list;
		}
		internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
		{
			if (building) return;
			foreach (var p in before)
			{
				GameObject go = p.Key;
				if (go.destroyed || go.activeInHierarchy == p.Value) continue;
				if (p.Value)
				{
					foreach (Component c in go.comps.ToArray()) if (c.live) Disable(c);
					foreach (Coroutine co in coroutines) if (co.owner.go == go) co.done = true;
				}
				else foreach (Component c in go.comps.ToArray()) { if (!go.activeInHierarchy) break; ActivateComp(c); }
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> all = Snapshot(go).Select(p => p.Key).ToList();
				foreach (GameObject g in all) foreach (Component c in g.comps.ToArray()) if (c.live) Disable(c);
				foreach (GameObject g in all) foreach (Component c in g.comps.ToArray()) if (c.awoken) c.EngineDestroy();
				foreach (GameObject g in all) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
				go.tr.parentT?.children.Remove(go.tr);
				Forget();
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is ignored here without a word. Unity refuses it too, but
				// logs an error.
				if (c is Transform) return;
				if (c.live) Disable(c);
				if (c.awoken) c.EngineDestroy();
				c.destroyed = true;
				c.go.comps.Remove(c);
				Forget();
			}
			else obj.destroyed = true;
		}
		static void Forget()
		{
			foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		// ---- scene loading (at the end of the frame)
		internal static void RequestLoad(AsyncOperation op) => loads.Add(op);
		static void LoadPending()
		{
			// The load finishes at the end of the same frame in which it was requested with
			// activation allowed, and isDone is set then. Unity's asynchronous load finishes on a
			// later frame. Only one load is done per frame, and any others wait.
			AsyncOperation op = loads.FirstOrDefault(o => o.allowSceneActivation);
			if (op == null) return;
			loads.Remove(op);
			foreach (GameObject go in RootObjects()) if (!go.keep) DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			// With no SceneLoader set, the old scene is still torn down and isDone is set, so the
			// scene is left empty. Unity would build the named scene.
			SceneLoader?.Invoke(op.scene);
			op.isDone = true;
		}
	}
}
