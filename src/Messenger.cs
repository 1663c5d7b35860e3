using System;
using System.Collections.Generic;

/// <summary>
/// Named game events. Listeners are the game's Callback delegates with 0 to 2 arguments; a
/// dispatch calls every listener of the name, and a listener of another signature under the same
/// name fails the cast. Cleanup drops every listener.
/// </summary>
public static class Messenger
{
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddEventListener(string eventType, Callback handler)
	{
		Add(eventType, handler);
	}

	public static void AddEventListener<T>(string eventType, Callback<T> handler)
	{
		Add(eventType, handler);
	}

	public static void AddEventListener<T, U>(string eventType, Callback<T, U> handler)
	{
		Add(eventType, handler);
	}

	public static void RemoveEventListener(string eventType, Callback handler)
	{
		Remove(eventType, handler);
	}

	public static void RemoveEventListener<T>(string eventType, Callback<T> handler)
	{
		Remove(eventType, handler);
	}

	public static void RemoveEventListener<T, U>(string eventType, Callback<T, U> handler)
	{
		Remove(eventType, handler);
	}

	public static void DispatchEvent(string eventType)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback)d)();
		}
	}

	public static void DispatchEvent<T>(string eventType, T arg1)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback<T>)d)(arg1);
		}
	}

	public static void DispatchEvent<T, U>(string eventType, T arg1, U arg2)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback<T, U>)d)(arg1, arg2);
		}
	}

	public static void Cleanup()
	{
		eventTable.Clear();
	}

	private static void Add(string eventType, Delegate handler)
	{
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		eventTable[eventType] = Delegate.Combine(d, handler);
	}

	/// <summary>
	/// A name left with no listener is dropped.
	/// </summary>
	private static void Remove(string eventType, Delegate handler)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			d = Delegate.Remove(d, handler);
			if (d == null)
			{
				eventTable.Remove(eventType);
			}
			else
			{
				eventTable[eventType] = d;
			}
		}
	}
}
