/// <summary>
/// Callback shape for handlers that receive a message ID and its raw byte payload.
/// </summary>
public delegate void DataEventHandlerFunction(int msgID, byte[] buffer);
