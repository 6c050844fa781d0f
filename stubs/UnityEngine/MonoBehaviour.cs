// Stand-in for the Unity engine: MonoBehaviour (messages, Invoke, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal override void EngineAwake() => Engine.Send(this, "Awake");
		internal override void EngineEnable() => Engine.Send(this, "OnEnable");
		internal override void EngineStart() => Engine.Send(this, "Start");
		internal override void EngineDisable() => Engine.Send(this, "OnDisable");
		internal override void EngineDestroy() => Engine.Send(this, "OnDestroy");

		internal class InvokeCall { public MonoBehaviour owner; public string name; public double at; public float rate; }
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (Engine.FindMethod(GetType(), methodName) == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
			Engine.invokes.Add(new InvokeCall { owner = this, name = methodName, at = Time.t + Math.Max(0f, time), rate = repeatRate });
		}
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
		public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.name == methodName);
		internal static void RunInvokes()
		{
			foreach (InvokeCall c in Engine.invokes.ToArray())
			{
				if (!Engine.invokes.Contains(c) || c.at > Time.t) continue;
				if (c.owner.destroyed) { Engine.invokes.Remove(c); continue; }
				if (c.rate > 0) c.at += c.rate; else Engine.invokes.Remove(c);
				MethodInfo m = Engine.FindMethod(c.owner.GetType(), c.name);
				Engine.Call(c.owner, m, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]);
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine, null);
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			if (!go.activeInHierarchy) return Coroutine.Start(this, null, methodName);
			var r = Engine.Call(this, m, null) as IEnumerator;
			return r == null ? null : Coroutine.Start(this, r, methodName);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.method == methodName) c.done = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true; }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal Coroutine waiter;
		object wait;
		int readyFrame;
		double until;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.go.activeInHierarchy || owner.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			Engine.coroutines.Add(c);
			c.Resume();
			return c;
		}

		void Resume()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); more = false; }
			if (!more) { Finish(); return; }
			wait = routine.Current;
			readyFrame = Time.frameCount + 1;
			if (wait is WaitForSeconds ws) until = Time.t + ws.seconds;
			else if (wait is Coroutine co && !co.done) co.waiter = this;
		}

		void Finish()
		{
			done = true;
			Coroutine w = waiter;
			waiter = null;
			if (w != null && !w.done && w.wait == this && !w.owner.destroyed) w.Resume();
		}

		bool Ready()
		{
			if (Time.frameCount < readyFrame) return false;
			switch (wait)
			{
				case WaitForSeconds _: return Time.t >= until;
				case Coroutine c: return c.done;
				case CustomYieldInstruction y: return !y.keepWaiting;
				default: return true;
			}
		}

		internal static void RunAll()
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (c.Ready()) c.Resume();
			}
			Engine.coroutines.RemoveAll(c => c.done);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Does not implement IEnumerator here, unlike Unity's CustomYieldInstruction; only Coroutine's
	/// wait check reads keepWaiting.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double until;
		public WaitForSecondsRealtime(float time) { until = Time.ut + time; }
		public override bool keepWaiting => Time.ut < until;
	}

	/// <summary>
	/// Only isDone and allowSceneActivation here, whereas Unity's AsyncOperation also has progress,
	/// priority and a completed event.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
