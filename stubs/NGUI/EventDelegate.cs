// Stand-in for NGUI's EventDelegate: a serializable call, either a C# callback or a target script
// plus a method name found by reflection (private and inherited methods too), with the parameters
// that the method takes. The parameterless constructor is for Instantiate's copies.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// The value is set by code, not serialized, so a copy made by Instantiate starts without it.
	[Serializable]
	public class Parameter
	{
		public object value;
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	[NonSerialized] Callback mCallback;
	[NonSerialized] MethodInfo mMethod;
	[NonSerialized] bool mCached;

	public EventDelegate() { }

	// A callback on a script is kept as target + name, so a cloned object calls its own script.
	public EventDelegate(Callback call)
	{
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
		if (mTarget == null) mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public Parameter[] parameters { get { Cache(); return mParameters; } }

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
			mParameters = new Parameter[count];
			for (int i = 0; i < count; i++) mParameters[i] = new Parameter();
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
}
