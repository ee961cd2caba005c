namespace Assets.Scripts.Tools
{
	/// <summary>
	/// The project's tools namespace, which InputFieldFade names in a using; nothing in it is used
	/// yet.
	/// </summary>
	internal static class ToolsNamespace
	{
	}
}
