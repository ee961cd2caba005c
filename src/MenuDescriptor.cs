/// <summary>
/// Menu settings shared with outside services. LanguageProfile is the number a language is sent as,
/// e.g. in the gallery's catalog request (English 0, Spanish 1, French 2).
/// </summary>
public static class MenuDescriptor
{
	public enum LanguageProfile
	{
		English,
		Spanish,
		French
	}
}
