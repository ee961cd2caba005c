/// <summary>
/// Menu settings shared with outside services. LanguageProfile is the number a language is sent as,
/// e.g. in the gallery's catalog request (Spanish 0, English 1, French 2: MenuGallery.LoadError gives
/// 1 and 2 the English error message and other values the Spanish one).
/// </summary>
public static class MenuDescriptor
{
	public enum LanguageProfile
	{
		Spanish,
		English,
		French
	}
}
