using System;

/// <summary>
/// Two channels: raw handlers keyed by short msgID, and typed listeners keyed by their EventArgs
/// type.
/// </summary>
public interface IDispatcher
{
	/// <summary>
	/// add event before Dispatch Event
	/// </summary>
	void AddEventListener (short msgID, DataEventHandlerFunction handler);
	void AddEventListener<T> (EventDelegate<T> listener) where T : EventArgs;
	/// <summary>
	/// remove event before clean event
	/// </summary>
	void RemoveEventListener (short msgID, DataEventHandlerFunction handler);
	void RemoveEventListener<T> (EventDelegate<T> listener) where T : EventArgs;
	void RemoveEventAllListener<T> (EventDelegate<T> listener) where T:EventArgs;
	/// <summary>
	/// end Dispatch event
	/// </summary>
	void Dispatch (short msgID);
	void Dispatch(short msgID, byte[] buffer);
	void Dispatch<T>(T e) where T : EventArgs;
	void ClearEvents ();
	void ClearEventArgs ();
}
