/// <summary>
/// Screen corner or edge middle that PlaceAlign places an object at.
/// </summary>
public enum TypeAlign
{
	TopLeft,
	MiddleLeft,
	BottomLeft,
	TopRight,
	MiddleRight,
	BottomRight
}
