// Stands in for the rest of the messenger library whose Messenger.cs and MessengerMode.cs are in src: the listener table.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Listeners by event name. A broadcast reaches the listeners of the delegate type its overload asks for.
/// </summary>
public static class MessengerInternal
{
	public const MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();

	public static void AddListener(string eventType, Delegate handler)
	{
		List<Delegate> list;
		if (!eventTable.TryGetValue(eventType, out list))
		{
			eventTable[eventType] = list = new List<Delegate>();
		}
		list.Add(handler);
	}

	public static void RemoveListener(string eventType, Delegate handler)
	{
		List<Delegate> list;
		if (eventTable.TryGetValue(eventType, out list) && list.Remove(handler) && list.Count == 0)
		{
			eventTable.Remove(eventType);
		}
	}

	/// <summary>
	/// In REQUIRE_LISTENER mode a broadcast that nobody listens to throws.
	/// </summary>
	public static void OnBroadcasting(string eventType, MessengerMode mode)
	{
		if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
		{
			throw new InvalidOperationException("Broadcasting message \"" + eventType + "\" but no listener found.");
		}
	}

	/// <summary>
	/// A copy of the event's listeners of type T, so listeners may add or remove listeners while it is walked.
	/// </summary>
	public static T[] GetInvocationList<T>(string eventType) where T : class
	{
		List<Delegate> list;
		return eventTable.TryGetValue(eventType, out list) ? list.OfType<T>().ToArray() : new T[0];
	}
}
