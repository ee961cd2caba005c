// Stand-in for SmartLocalization (localization asset). The scripts only name its namespace
// ("using SmartLocalization;"), so this declares the namespace and nothing else.
namespace SmartLocalization
{
	// An empty type: a namespace exists in a compiled library only through a type in it.
	public class LanguageManager
	{
	}
}
