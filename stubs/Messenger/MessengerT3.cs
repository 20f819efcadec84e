// Stands in for the three-argument front end of the messenger library whose Messenger.cs is in src.
using System;

/// <summary>
/// Same pattern as Messenger, with three arguments passed unchanged to every listener.
/// </summary>
public static class Messenger<T, U, V>
{
	// 3 parameters
	public static void AddListener(string eventType, Action<T, U, V> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
	}

	public static void AddListener<TReturn>(string eventType, Func<T, U, V, TReturn> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
	}

	public static void RemoveListener(string eventType, Action<T, U, V> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void RemoveListener<TReturn>(string eventType, Func<T, U, V, TReturn> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode = MessengerInternal.DEFAULT_MODE)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		foreach (var listen in MessengerInternal.GetInvocationList<Action<T, U, V>>(eventType))
		{
			listen(arg1, arg2, arg3);
		}
	}

	public static void Broadcast<TReturn>(string eventType, T arg1, U arg2, V arg3, Action<TReturn> returnCall, MessengerMode mode = MessengerInternal.DEFAULT_MODE)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		foreach (var listen in MessengerInternal.GetInvocationList<Func<T, U, V, TReturn>>(eventType))
		{
			returnCall(listen(arg1, arg2, arg3));
		}
	}
}
