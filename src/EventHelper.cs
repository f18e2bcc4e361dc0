/*
 * Keeps one combined delegate per GameEventType in a static table and lets code subscribe,
 * unsubscribe and fire events with zero to four typed arguments. AddListener creates the entry and
 * adds the handler only when its delegate type matches what is already stored. RemoveListener
 * subtracts a handler and drops the entry once it is empty. Dispatch casts the stored delegate to
 * the requested Action type and invokes it, so the argument types passed to Dispatch must match
 * those used to register, or no handler runs.
 */
using System;
using System.Collections.Generic;



public static class EventHelper
{

    /// <summary>
    /// Each entry holds delegates of a single Action type, fixed by the first handler added after
    /// the entry was created or emptied.
    /// </summary>
    private static readonly Dictionary<GameEventType, Delegate> messageTable = new Dictionary<GameEventType, Delegate>();


    public static void AddListener(GameEventType type, Action act)
    {
        // A null placeholder is added so the indexer read below always finds the key.
        if (!messageTable.ContainsKey(type))
        {
            messageTable.Add(type, null);
        }

        Delegate d = messageTable[type];

        // A null entry accepts any handler; otherwise the handler is combined only if its delegate
        // type equals the stored one, so adding an Action<int> to an event holding Action is
        // dropped without error. Combining with a null left side gives just act. Adding the same
        // handler twice registers it twice, and it then runs twice per dispatch.
        if (d == null || d.GetType() == act.GetType()) { messageTable[type] = (Action)messageTable[type] + act; }
    }

    public static void AddListener<T>(GameEventType type, Action<T> act)
    {
        if (!messageTable.ContainsKey(type))
        {
            messageTable.Add(type, null);

        }

        Delegate d = messageTable[type];

        // Same type rule with one argument: Action<int> and Action<float> are different delegate
        // types, so whichever comes second is not added.
        if (d == null || d.GetType() == act.GetType()) { messageTable[type] = (Action<T>)messageTable[type] + act; }
    }

    public static void AddListener<T1, T2>(GameEventType type, Action<T1, T2> act)
    {
        if (!messageTable.ContainsKey(type))
        {
            messageTable.Add(type, null);

        }

        Delegate d = messageTable[type];

        if (d == null || d.GetType() == act.GetType()) { messageTable[type] = (Action<T1, T2>)messageTable[type] + act; }
    }

    public static void AddListener<T1, T2, T3>(GameEventType type, Action<T1, T2, T3> act)
    {
        if (!messageTable.ContainsKey(type))
        {
            messageTable.Add(type, null);
        }

        Delegate d = messageTable[type];

        if (d == null || d.GetType() == act.GetType()) { messageTable[type] = (Action<T1, T2, T3>)messageTable[type] + act; }
    }

    public static void AddListener<T1, T2, T3, T4>(GameEventType type, Action<T1, T2, T3, T4> act)
    {
        if (!messageTable.ContainsKey(type))
        {
            messageTable.Add(type, null);
        }

        Delegate d = messageTable[type];

        if (d == null || d.GetType() == act.GetType()) { messageTable[type] = (Action<T1, T2, T3, T4>)messageTable[type] + act; }
    }


    /// <summary>
    /// Does nothing when the event has no entry or when the stored delegate type differs from the
    /// handler's.
    /// </summary>
    public static void RemoveListener(GameEventType type, Action listenerBeingRemoved)
    {
        if (messageTable.ContainsKey(type))
        {
            Delegate d = messageTable[type];

            if (d != null && d.GetType() == listenerBeingRemoved.GetType())
            {
                // Subtraction removes the last occurrence of the handler; removing the only
                // remaining one yields null.
                messageTable[type] = (Action)messageTable[type] - listenerBeingRemoved;

                if (messageTable[type] == null)
                {
                    // Removing the emptied entry lets a later AddListener start the event with any
                    // delegate type.
                    messageTable.Remove(type);
                }

            }
        }
    }

    public static void RemoveListener<T>(GameEventType type, Action<T> listenerBeingRemoved)
    {
        if (messageTable.ContainsKey(type))
        {
            Delegate d = messageTable[type];

            if (d != null && d.GetType() == listenerBeingRemoved.GetType())
            {
                messageTable[type] = (Action<T>)messageTable[type] - listenerBeingRemoved;

                if (messageTable[type] == null)
                {
                    messageTable.Remove(type);
                }

            }
        }
    }

    public static void RemoveListener<T1, T2>(GameEventType type, Action<T1, T2> listenerBeingRemoved)
    {
        if (messageTable.ContainsKey(type))
        {
            Delegate d = messageTable[type];

            if (d != null && d.GetType() == listenerBeingRemoved.GetType())
            {
                messageTable[type] = (Action<T1, T2>)messageTable[type] - listenerBeingRemoved;

                if (messageTable[type] == null)
                {
                    messageTable.Remove(type);
                }
            }
        }
    }

    public static void RemoveListener<T1, T2, T3>(GameEventType type, Action<T1, T2, T3> listenerBeingRemoved)
    {
        if (messageTable.ContainsKey(type))
        {
            Delegate d = messageTable[type];

            if (d != null && d.GetType() == listenerBeingRemoved.GetType())
            {
                messageTable[type] = (Action<T1, T2, T3>)messageTable[type] - listenerBeingRemoved;

                if (messageTable[type] == null)
                {
                    messageTable.Remove(type);
                }
            }

        }

    }

    public static void RemoveListener<T1, T2, T3, T4>(GameEventType type, Action<T1, T2, T3, T4> listenerBeingRemoved)
    {
        if (messageTable.ContainsKey(type))
        {
            Delegate d = messageTable[type];

            if (d != null && d.GetType() == listenerBeingRemoved.GetType())
            {
                messageTable[type] = (Action<T1, T2, T3, T4>)messageTable[type] - listenerBeingRemoved;

                if (messageTable[type] == null)
                {
                    messageTable.Remove(type);
                }

            }
        }
    }

    /// <summary>
    /// Drops every handler for the event at once, so the next AddListener may use a different
    /// delegate type.
    /// </summary>
    public static void RemoveAllListener(GameEventType type)
    {
        if (messageTable.ContainsKey(type))
        {
            messageTable[type] = null;
            messageTable.Remove(type);

        }
    }


    public static void Dispatch(GameEventType type)
    {
        Delegate d;

        // An event with no entry is ignored.
        if (messageTable.TryGetValue(type, out d))
        {
            // The as cast yields null when the stored delegate has another signature, for example
            // dispatching with no arguments an event registered with Action<int>; then nothing is
            // called.
            Action callback = d as Action;

            if (callback != null)
            {
                // Combined handlers run synchronously on the caller's thread in the order they
                // were added.
                callback();
            }
        }
    }

    public static void Dispatch<T>(GameEventType type, T param1)
    {
        Delegate d;

        if (messageTable.TryGetValue(type, out d))
        {
            // T is inferred from param1 unless given explicitly, so Dispatch(type, 5) looks for
            // Action<int>, and handlers registered as Action<long> are skipped.
            Action<T> callback = d as Action<T>;

            if (callback != null)
            {
                callback(param1);
            }
        }

    }

    public static void Dispatch<T1, T2>(GameEventType type, T1 param1, T2 param2)
    {
        Delegate d;

        if (messageTable.TryGetValue(type, out d))
        {
            Action<T1, T2> callback = d as Action<T1, T2>;

            if (callback != null)
            {
                callback(param1, param2);
            }
        }

    }

    public static void Dispatch<T1, T2, T3>(GameEventType type, T1 param1, T2 param2, T3 param3)
    {
        Delegate d;

        if (messageTable.TryGetValue(type, out d))
        {
            Action<T1, T2, T3> callback = d as Action<T1, T2, T3>;

            if (callback != null)
            {
                callback(param1, param2, param3);
            }
        }

    }

    public static void Dispatch<T1, T2, T3, T4>(GameEventType type, T1 param1, T2 param2, T3 param3, T4 param4)
    {
        Delegate d;

        if (messageTable.TryGetValue(type, out d))
        {
            Action<T1, T2, T3, T4> callback = d as Action<T1, T2, T3, T4>;

            if (callback != null)
            {
                // The same exact-match rule applies to all four type arguments.
                callback(param1, param2, param3, param4);
            }
        }

    }



}
