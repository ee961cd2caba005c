/// <summary>
/// A listener of an EventDispatcher event that takes nothing.
/// </summary>
public delegate void EventHandlerFunction();
