// Stand-in for NGUI's EventDelegate: a callback (a delegate, or a method named on a MonoBehaviour)
// kept in the List<EventDelegate> lists that buttons, toggles and tweens fire.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>
	/// Runs the callback; a named method is looked up on the target (public or not, no arguments).
	/// </summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo m = target.GetType().GetMethod(methodName,
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(target, null);
		return true;
	}

	bool Matches(EventDelegate other)
	{
		if (ReferenceEquals(this, other)) return true;
		if (mCallback != null) return mCallback.Equals(other.mCallback);
		return other.mCallback == null && target == other.target && methodName == other.methodName;
	}

	/// <summary>
	/// Runs each delegate of the list in order (a copy, so callbacks may change the list); one-shot
	/// delegates are removed after they run.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, new EventDelegate(callback));
	}

	/// <summary>
	/// Adds the delegate unless one calling the same thing is already in the list.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null || del == null) return null;
		foreach (EventDelegate d in list)
		{
			if (d != null && d.Matches(del)) return d;
		}
		list.Add(del);
		return del;
	}
}
