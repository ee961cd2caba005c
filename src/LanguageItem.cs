/*
 * Lets a UI item hold one of five local languages and pass it to the shared FenteVioManager as one
 * of its languages. The static converters map between the two enums, and the local enum has more
 * values than the global enum accepts.
 */
using UnityEngine;

public class LanguageItem : MonoBehaviour 
{

  FenteVioManager mManager;
  public enum Language { Spanish, English, French, Latin, Catalan};
  public LanguageItem.Language SelectedLanguage;

  // Use this for initialization
  void Start () 
  {
    mManager = FenteVioManager.Instance;
  }

  // Update is called once per frame
  void Update () 
  {
    
  }

  public void SetLanguage()
  {
    mManager.SetLanguage(ConvertLocalLanguageToGlobalLanguage(SelectedLanguage));
  }

  public FenteVioManager.Language GetLanguage()
  {
    return ConvertLocalLanguageToGlobalLanguage(SelectedLanguage);
  }

  /// <summary>
  /// English and Latin both become English. Catalan and any other value fall through to Spanish.
  /// </summary>
  public static FenteVioManager.Language ConvertLocalLanguageToGlobalLanguage(LanguageItem.Language local)
  {
    switch (local)
    {
      case LanguageItem.Language.French:
        return FenteVioManager.Language.French;
      case LanguageItem.Language.English:
      case LanguageItem.Language.Latin:
        return FenteVioManager.Language.English;
      case LanguageItem.Language.Spanish:
      default:
        return FenteVioManager.Language.Spanish;
    }
  }

  /// <summary>
  /// This mapping never returns Latin or Catalan, so a local Latin value converted forward and back
  /// comes back as English.
  /// </summary>
  public static LanguageItem.Language ConvertGlobalLanguageToLocalLanguage(FenteVioManager.Language glob)
  {
    switch (glob)
    {
      case FenteVioManager.Language.English:
        return LanguageItem.Language.English;
      case FenteVioManager.Language.French:
        return LanguageItem.Language.French;
      case FenteVioManager.Language.Spanish:
      default:
        return LanguageItem.Language.Spanish;
    }
  }
}
