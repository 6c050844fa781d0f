// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent with run-time listeners, UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase { }

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0, T1> call) => calls.Remove(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke(T0 arg0, T1 arg1) { foreach (var c in calls.ToArray()) c(arg0, arg1); }
	}
}
