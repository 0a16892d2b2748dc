/*
 * Provides a global publish/subscribe registry of named events. Messenger<T> and Messenger<T, U>
 * pass handlers to MessengerInternal, which keeps one shared static table keyed by event name plus
 * delegate type. Because the type is part of the key, one name can hold separate listener lists
 * for different argument types. Broadcast fetches the multicast delegate for its own Callback type
 * and invokes it. With REQUIRE_LISTENER, a missing entry throws instead of being skipped.
 */
using UnityEngine; 
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1); 
public delegate void Callback<T, U>(T arg1, U arg2); 
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3); 

public enum MessengerMode
{ 
	DONT_REQUIRE_LISTENER, 
	REQUIRE_LISTENER,
}


/// <summary>
/// Every listener, by its event's name and its Callback signature.
/// </summary>
static internal class MessengerInternal {
	static internal readonly Dictionary<(string, Type), Delegate> eventTable = new Dictionary<(string, Type), Delegate>();

	static public void AddListener(string eventType, Delegate handler) {
		Delegate listeners;
		eventTable.TryGetValue((eventType, handler.GetType()), out listeners);
		// TryGetValue leaves listeners null for a new key, and Delegate.Combine(null, handler)
		// returns handler, so the first add needs no special case; adding the same handler twice
		// makes it run twice per broadcast.
		eventTable[(eventType, handler.GetType())] = Delegate.Combine(listeners, handler);
	}

	/// <summary>
	/// Removing a listener that was never added does nothing.
	/// </summary>
	static public void RemoveListener(string eventType, Delegate handler) {
		Delegate listeners;
		// When the last handler is removed, Delegate.Remove yields null and the key stays with a
		// null value, which Listeners treats like an absent key.
		if(eventTable.TryGetValue((eventType, handler.GetType()), out listeners))
			eventTable[(eventType, handler.GetType())] = Delegate.Remove(listeners, handler);
	}

	static public D Listeners<D>(string eventType, MessengerMode mode) where D : Delegate {
		Delegate listeners;
		eventTable.TryGetValue((eventType, typeof(D)), out listeners);
		if(listeners == null && mode == MessengerMode.REQUIRE_LISTENER)
			throw new Exception("Broadcasting " + eventType + ", which nothing listens to");
		return (D)listeners;
	}
}

/// <summary>
/// Named events with one argument.
/// </summary>
static public class Messenger<T> {
	static public void AddListener(string eventType, Callback<T> handler) {
		MessengerInternal.AddListener(eventType, handler);
	}

	static public void RemoveListener(string eventType, Callback<T> handler) {
		MessengerInternal.RemoveListener(eventType, handler);
	}

	static public void Broadcast(string eventType, T arg1, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER) {
		Callback<T> listeners = MessengerInternal.Listeners<Callback<T>>(eventType, mode);
		if(listeners != null)
			listeners(arg1);
	}
}

/// <summary>
/// Named events with two arguments.
/// </summary>
static public class Messenger<T, U> {
	static public void AddListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.AddListener(eventType, handler);
	}

	static public void RemoveListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.RemoveListener(eventType, handler);
	}

	static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER) {
		Callback<T, U> listeners = MessengerInternal.Listeners<Callback<T, U>>(eventType, mode);
		if(listeners != null)
			listeners(arg1, arg2);
	}
}
