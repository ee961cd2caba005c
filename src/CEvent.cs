/// <summary>
/// The event a DataEventHandlerFunction receives: the object that dispatched it and the data sent
/// with it (null when none was sent).
/// </summary>
public class CEvent
{
	public readonly object dispatcher;
	public readonly object data;

	public CEvent(object dispatcher, object data)
	{
		this.dispatcher = dispatcher;
		this.data = data;
	}
}
