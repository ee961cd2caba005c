/// <summary>
/// A listener of an EventDispatcher event that receives the event: its dispatcher and its data.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
