/// <summary>
/// Gizmo colours offered in the inspector; SelectGizmoColor turns them into colours.
/// </summary>
public enum SelectColor
{
	magenta,
	cyan,
	yellow,
	black
}
