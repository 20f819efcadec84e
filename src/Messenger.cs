/*
 * Gives string-keyed publish and subscribe in three static classes, for handlers taking zero, one
 * or two arguments, each able to return a value or not. Every method passes straight through to
 * MessengerInternal, which holds the listeners. A broadcast first calls OnBroadcasting with the
 * event name and mode, then fetches the listeners as a delegate type that must match the one they
 * were added with. Overloads without a mode use MessengerInternal.DEFAULT_MODE.
 */
using System;
using System.Linq;

public static class Messenger
{
	// No parameters
	public static void AddListener(string eventType, Action handler)
	{
		MessengerInternal.AddListener(eventType, handler);
    }

	public static void AddListener<TReturn>(string eventType, Func<TReturn> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
	}

	public static void RemoveListener(string eventType, Action handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void RemoveListener<TReturn>(string eventType, Func<TReturn> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void Broadcast(string eventType)
	{
		Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
	}

	/// <summary>
	/// returnCall receives each listener's result in turn.
	/// </summary>
	public static void Broadcast<TReturn>(string eventType, Action<TReturn> returnCall)
	{
		Broadcast(eventType, returnCall, MessengerInternal.DEFAULT_MODE);
    }

	public static void Broadcast(string eventType, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		// OnBroadcasting is called before the listeners are fetched, on every broadcast whatever
		// the list holds.
		var listenList = MessengerInternal.GetInvocationList<Action>(eventType);
        foreach (var listen in listenList)
		{
			// Listeners run in the order the list yields them; an exception from one stops the
			// rest and reaches the caller, as nothing here catches it.
			listen();
		}
	}

	public static void Broadcast<TReturn>(string eventType, Action<TReturn> returnCall, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
        var listenList = MessengerInternal.GetInvocationList<Func<TReturn>>(eventType);
        // The query is lazy, so no listener runs on this line. Each one is invoked as the loop
        // below pulls its value, so calls alternate: listener one, returnCall, listener two,
        // returnCall.
        var returnValues = from listen in listenList select listen();
        // Cast<TReturn> leaves the values as they are, since they are already TReturn.
        foreach(var returnValue in returnValues.Cast<TReturn>())
        {
            returnCall(returnValue);
        }
	}
}

/// <summary>
/// Mirrors the parameterless class, passing the same arg1 to each listener.
/// </summary>
public static class Messenger<T>
{
	// 1 parameters
	public static void AddListener(string eventType, Action<T> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
    }

	public static void AddListener<TReturn>(string eventType, Func<T, TReturn> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
	}

	public static void RemoveListener(string eventType, Action<T> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void RemoveListener<TReturn>(string eventType, Func<T, TReturn> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void Broadcast(string eventType, T arg1)
	{
		Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
    }

	public static void Broadcast<TReturn>(string eventType, T arg1, Action<TReturn> returnCall)
	{
		Broadcast(eventType, arg1, returnCall, MessengerInternal.DEFAULT_MODE);
    }
	public static void Broadcast(string eventType, T arg1, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
        var listenList = MessengerInternal.GetInvocationList<Action<T>>(eventType);
		foreach (var listen in listenList)
		{
			listen(arg1);
		}
    }

	public static void Broadcast<TReturn>(string eventType, T arg1, Action<TReturn> returnCall, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
        var listenList = MessengerInternal.GetInvocationList<Func<T, TReturn>>(eventType);
        // As in the parameterless version, listeners run one at a time during the loop below, each
        // receiving the same arg1.
        var returnValues = from listen in listenList select listen(arg1);
        foreach(var returnValue in returnValues.Cast<TReturn>())
        {
            returnCall(returnValue);
        }
    }
}

/// <summary>
/// Same pattern with two arguments, passed to listeners as arg1 then arg2.
/// </summary>
public static class Messenger<T, U>
{
	// 2 parameters
	public static void AddListener(string eventType, Action<T, U> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
    }

	public static void AddListener<TReturn>(string eventType, Func<T, U, TReturn> handler)
	{
		MessengerInternal.AddListener(eventType, handler);
	}

	public static void RemoveListener(string eventType, Action<T, U> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void RemoveListener<TReturn>(string eventType, Func<T, U, TReturn> handler)
	{
		MessengerInternal.RemoveListener(eventType, handler);
	}

	public static void Broadcast(string eventType, T arg1, U arg2)
	{
		Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
    }

	public static void Broadcast<TReturn>(string eventType, T arg1, U arg2, Action<TReturn> returnCall)
	{
		Broadcast(eventType, arg1, arg2, returnCall, MessengerInternal.DEFAULT_MODE);
    }

	public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
        var listenList = MessengerInternal.GetInvocationList<Action<T, U>>(eventType);
        foreach (var listen in listenList)
		{
			listen(arg1, arg2);
		}
	}

	public static void Broadcast<TReturn>(string eventType, T arg1, U arg2, Action<TReturn> returnCall, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
        var listenList = MessengerInternal.GetInvocationList<Func<T, U, TReturn>>(eventType);
        // Again lazy: each listener runs only when the loop asks for its result.
        var returnValues = from listen in listenList select listen(arg1, arg2);
        foreach (var returnValue in returnValues.Cast<TReturn>())
        {
            returnCall(returnValue);
        }
	}
}
