// Stand-in for NGUI's EventDelegate: a serializable call, either a C# callback or a target script
// plus a method name found by reflection (private and inherited methods too), with the parameters
// that the method takes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		[NonSerialized] object mValue;

		public Parameter() { }
		public Parameter(UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }
		public Parameter(object val) { mValue = val; }

		// A set value wins; otherwise the named field or property of obj, or obj itself.
		public object value
		{
			get
			{
				if (mValue != null) return mValue;
				if (obj == null || string.IsNullOrEmpty(this.field)) return obj;
				Type t = obj.GetType();
				FieldInfo f = t.GetField(this.field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null) return f.GetValue(obj);
				PropertyInfo p = t.GetProperty(this.field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return p != null ? p.GetValue(obj, null) : null;
			}
			set { mValue = value; }
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	[NonSerialized] Callback mCallback;
	[NonSerialized] MethodInfo mMethod;
	[NonSerialized] bool mCached;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCached = false; } }
	public string methodName { get { return mMethodName; } set { mMethodName = value; mCached = false; } }

	public Parameter[] parameters { get { Cache(); return mParameters; } }

	public bool isValid { get { Cache(); return mCallback != null || (mTarget != null && mMethod != null); } }

	// A callback on a script is kept as target + name, so a cloned object calls its own script.
	public void Set(Callback call)
	{
		mCallback = null;
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
		if (mTarget == null) mCallback = call;
		mParameters = null;
		mCached = false;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mCallback = null;
		mTarget = target;
		mMethodName = methodName;
		mParameters = null;
		mCached = false;
	}

	void Cache()
	{
		if (mCached) return;
		mCached = true;
		mMethod = null;
		if (mCallback != null || mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
		for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == mMethodName) { mMethod = m; break; }
		if (mMethod == null) { Debug.LogError("EventDelegate: no method " + mMethodName + " on " + mTarget.GetType().Name); return; }
		int count = mMethod.GetParameters().Length;
		if (mParameters == null || mParameters.Length != count)
		{
			Parameter[] old = mParameters;
			mParameters = new Parameter[count];
			for (int i = 0; i < count; i++)
				mParameters[i] = old != null && i < old.Length && old[i] != null ? old[i] : new Parameter();
		}
	}

	public bool Execute()
	{
		Cache();
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null || mMethod == null) return false;
		object[] args = new object[mParameters.Length];
		for (int i = 0; i < args.Length; i++) args[i] = mParameters[i].value;
		try { mMethod.Invoke(mTarget, args); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	// Runs each delegate of the list in order (a delegate may change the list while it runs).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null) list[i].Execute();
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback call)
	{
		EventDelegate d = new EventDelegate(call);
		list.Add(d);
		return d;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate del)
	{
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate d = list[i];
			if (d == del || (d != null && d.mTarget == del.mTarget && d.mMethodName == del.mMethodName && d.mCallback == del.mCallback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
