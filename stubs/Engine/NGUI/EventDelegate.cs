// Stand-in for NGUI's EventDelegate: a callback kept in the List<EventDelegate> lists that buttons,
// toggles and tweens fire.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	public bool oneShot;
	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	bool Matches(EventDelegate other)
	{
		return ReferenceEquals(this, other) || Equals(mCallback, other.mCallback);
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
