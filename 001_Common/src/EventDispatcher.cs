/*
 * Process-wide event hub with two independent tables: message handlers keyed by a short message
 * id, called with the raw byte buffer, and typed listeners keyed by their EventArgs type. Dispatch
 * calls whatever is registered for the id or type and does nothing when nothing is. Handlers are
 * chained as multicast delegates, so adding the same one twice calls it twice.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher : IDispatcher
{
    private static readonly EventDispatcher m_Instance = new EventDispatcher();

    private readonly Dictionary<short, DataEventHandlerFunction> m_Handlers = new Dictionary<short, DataEventHandlerFunction>();
    private readonly Dictionary<Type, Delegate> m_Listeners = new Dictionary<Type, Delegate>();

    public static EventDispatcher Instance
    {
        get { return m_Instance; }
    }

    public void AddEventListener(short msgID, DataEventHandlerFunction handler)
    {
        DataEventHandlerFunction current;
        m_Handlers.TryGetValue(msgID, out current);
        // TryGetValue leaves current null for a new id, and null plus a delegate is that delegate.
        m_Handlers[msgID] = current + handler;
    }

    public void AddEventListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        Delegate current;
        m_Listeners.TryGetValue(typeof(T), out current);
        m_Listeners[typeof(T)] = Delegate.Combine(current, listener);
    }

    public void RemoveEventListener(short msgID, DataEventHandlerFunction handler)
    {
        DataEventHandlerFunction current;
        if (!m_Handlers.TryGetValue(msgID, out current))
            return;
        current -= handler;
        // An id whose last handler is removed leaves the table, so Dispatch skips it instead of
        // calling null.
        if (current == null)
            m_Handlers.Remove(msgID);
        else
            m_Handlers[msgID] = current;
    }

    public void RemoveEventListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        Delegate current;
        if (!m_Listeners.TryGetValue(typeof(T), out current))
            return;
        current = Delegate.Remove(current, listener);
        if (current == null)
            m_Listeners.Remove(typeof(T));
        else
            m_Listeners[typeof(T)] = current;
    }

    /// <summary>
    /// Drops every listener registered for T, not only the one passed.
    /// </summary>
    public void RemoveEventAllListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        m_Listeners.Remove(typeof(T));
    }

    public void Dispatch(short msgID)
    {
        Dispatch(msgID, null);
    }

    public void Dispatch(short msgID, byte[] buffer)
    {
        DataEventHandlerFunction handler;
        if (m_Handlers.TryGetValue(msgID, out handler))
            handler(msgID, buffer);
    }

    public void Dispatch<T>(T e) where T : EventArgs
    {
        Delegate listener;
        // The entry for typeof(T) only ever receives EventDelegate<T> delegates through
        // AddEventListener<T>, so this cast matches.
        if (m_Listeners.TryGetValue(typeof(T), out listener))
            ((EventDelegate<T>)listener)(e);
    }

    public void ClearEvents()
    {
        m_Handlers.Clear();
    }

    public void ClearEventArgs()
    {
        m_Listeners.Clear();
    }
}
