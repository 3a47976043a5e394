/*
 * Keeps handlers per event name in a dictionary of delegate lists, added and removed through typed
 * wrappers. Broadcast copies the list first, so a handler that adds or removes listeners during a
 * broadcast changes only later broadcasts. Each handler is cast to the broadcast's exact shape and
 * skipped if it doesn't match. So a broadcast without an argument never reaches Action<T>
 * handlers, and Broadcast<int> misses an Action<long>.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Named events with no argument or one. A broadcast reaches the handlers registered for the name
/// whose shape matches it, in the order they were added.
/// </summary>
public class EventNotificationCenter
{
    private static EventNotificationCenter instance;

    private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    public static EventNotificationCenter GetInstance()
    {
        if (instance == null)
        {
            instance = new EventNotificationCenter();
        }
        return instance;
    }

    public void AddListener(string eventType, Action handler)
    {
        Add(eventType, handler);
    }

    public void AddListener<T>(string eventType, Action<T> handler)
    {
        Add(eventType, handler);
    }

    public void RemoveListener(string eventType, Action handler)
    {
        Remove(eventType, handler);
    }

    public void RemoveListener<T>(string eventType, Action<T> handler)
    {
        Remove(eventType, handler);
    }

    public void Broadcast(string eventType)
    {
        foreach (Delegate handler in Snapshot(eventType))
        {
            Action action = handler as Action;
            if (action != null)
            {
                action();
            }
        }
    }

    public void Broadcast<T>(string eventType, T arg)
    {
        foreach (Delegate handler in Snapshot(eventType))
        {
            Action<T> action = handler as Action<T>;
            if (action != null)
            {
                action(arg);
            }
        }
    }

    /// <summary>
    /// Drops every listener; the game start calls it.
    /// </summary>
    public void Clear()
    {
        listeners.Clear();
    }

    private void Add(string eventType, Delegate handler)
    {
        if (handler == null)
        {
            // Null handlers are ignored, so a broadcast never meets a null entry.
            return;
        }
        List<Delegate> list;
        if (!listeners.TryGetValue(eventType, out list))
        {
            list = new List<Delegate>();
            listeners[eventType] = list;
        }
        // Duplicates are kept: adding the same handler twice makes it run twice per broadcast, and
        // one Remove drops only one copy.
        list.Add(handler);
    }

    private void Remove(string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (handler != null && listeners.TryGetValue(eventType, out list))
        {
            list.Remove(handler);
        }
    }

    private List<Delegate> Snapshot(string eventType)
    {
        List<Delegate> list;
        // An unregistered name yields an empty list, so broadcasting an event nobody listens to
        // does nothing.
        return listeners.TryGetValue(eventType, out list) ? new List<Delegate>(list) : new List<Delegate>();
    }
}
