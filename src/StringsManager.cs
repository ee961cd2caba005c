/*
 * Reads per-screen UI text from the JSON resource archives/dataTrivial. The file is nested first
 * by language and then by screen id, and one screen's entries are returned as a flat string
 * dictionary. The nested static classes hold the key strings callers use: ScreenIds for the screen
 * level, the others for entries inside a screen. Each GetData call loads and parses the whole file
 * again; nothing is cached between calls.
 */
using System;
using System.Collections.Generic; // Lists
using UnityEngine;

/// <summary>
/// StringsManager: Gestiona los strings de las pantallas del juego.
/// </summary>
public class StringsManager {

  public StringsManager () {
  }

  /// <summary>
  /// Walks language, then screenId, then copies each entry through ToString, so only string or
  /// number values come out readable; a nested object would turn into its type name. For a file
  /// {"lang":{"End":{"Home":"Start"}}}, GetData("lang","End") returns the single pair Home to
  /// Start.
  /// </summary>
  public Dictionary<string, string> GetData (string language, string screenId) {
    Dictionary<string, string> mdic = new Dictionary<string, string>();
    // Resources.Load returns null when the asset is missing, and reading file.text then throws.
    TextAsset file = (TextAsset) Resources.Load("archives/dataTrivial", typeof(TextAsset));
    var dictJson = MiniJSON.Json.Deserialize(file.text) as Dictionary<string, object>;
    
    // Capturar string language
    string jSON1 = MiniJSON.Json.Serialize(dictJson[language]);      // Json en formato string
    var dictJson1 = MiniJSON.Json.Deserialize(jSON1) as Dictionary<string, object>;
    
    // Capturar objeto pantala a la que se quiere acceder
    string jSON2 = MiniJSON.Json.Serialize(dictJson1[screenId]);      // Json en formato string
    var dictJson2 = MiniJSON.Json.Deserialize(jSON2) as Dictionary<string, object>;
    
    foreach(var v in dictJson2) {   // Guardar las key y value del diccionario de screenId en el diccionario de retorno
      // Keys are kept exactly as written in the file, so later lookups such as screenText["Seals"]
      // are case-sensitive.
      mdic.Add(v.Key.ToString(), v.Value.ToString());       
    }
    
    return mdic;
  }

  #region ids
  /// <summary>
  /// Top-level screen keys inside a language node; END equals the "End" id that the final score
  /// screen requests.
  /// </summary>
  public static class ScreenIds {
    public const string PLAY_SCREEN = "PlayScreen";
    public const string CONFIG_PLAYER = "ConfigPlayers";
    public const string END = "End";
  }

  /// <summary>
  /// Entry keys expected inside the ConfigPlayers screen node.
  /// </summary>
  public static class ConfigPlayerIds {
    public const string TOTAL_PLAYERS = "TotalPlayers";
    public const string ACCEPT = "Accept";
    public const string PUT_YOUR_DATA = "PutYourData";
    public const string CANCEL = "Cancel";           
    public const string ADD_PLAYER = "AddPlayer";          
    public const string NAME = "Name";            
    public const string YEARS = "Years";
    public const string VALIDATOR = "Validator";         
    public const string NEXT_PLAYER = "NextPlayer";
    public const string PERFECT = "Perfect";
    public const string START_GAME = "StartGame";
    public const string PLAYERS = "Players";
    public const string NEW = "New";
    public const string ADD = "Add";
    public const string PIRATE = "Pirate";
    public const string WITCH = "Witch";
    public const string ASTRONAUT = "Astronaut";
    public const string MAGICIAN = "Magician";
    public const string ROBOT = "Robot";
    public const string FAIRY = "Fairy";
    public const string MONSTER = "Monster";
    public const string GHOST = "Ghost";
    public const string VAMP = "Vamp";
    public const string MERMAID = "Mermaid";
    public const string MERMAN = "Merman";
    public const string BEAR = "Bear";
    public const string SORCERESS = "Sorceress";
    public const string LIBRARIAN = "Librarian";
    public const string PREMIUM = "Premium";
  }

  /// <summary>
  /// Entry keys for the End screen; TrivialFinalScore reads Seals, Home, NewRecord and Premium
  /// using the same literal strings.
  /// </summary>
  public static class EndIds {
    public const string SAVE_SCORE = "SaveScore";
    public const string NEW_RECORD = "NewRecord";
    public const string CONGRATS = "Congrats";
    public const string YOU_WIN = "YouWin";
    public const string CORRECT = "Correct";
    public const string ANSWER = "Answer";
    public const string NEXT = "Next";
    public const string HOME = "Home";
    public const string SEALS = "Seals";
    public const string PREMIUM = "Premium";
  }

  /// <summary>
  /// Entry keys inside the PlayScreen node; the spelling Roullete is part of the key and must match
  /// the JSON exactly.
  /// </summary>
  public static class PlayScreenIds {
    public const string INIT_ROULLETE = "InitRoullete";
    public const string REPEAT_ROULLETE = "RepeatRoullete";
    public const string PROGRESS = "Progress";
    public const string CATEGORY_COOKING = "CategoryCooking";
    public const string CATEGORY_TRAVELS = "CategoryTravels";
    public const string CATEGORY_BODY = "CategoryBody";
    public const string CATEGORY_NUMBERS = "CategoryNumbers";
    public const string CATEGORY_LETTERS = "CategoryLetters";
    public const string CATEGORY_MUSIC = "CategoryMusic";
    public const string CATEGORY_ANIMALS = "CategoryAnimals";
    public const string BONUS_LOST_TURN = "BonusLostTurn";
    public const string BONUS_ACCESSORY = "BonusAccessory";
    public const string BONUS_X2 = "BonusX2";
    public const string LABEL_COOKING = "LabelCooking";
    public const string LABEL_TRAVELS = "LabelTravels";
    public const string LABEL_BODY = "LabelBody";
    public const string LABEL_NUMBERS = "LabelNumbers";
    public const string LABEL_LETTERS = "LabelLetters";
    public const string LABEL_MUSIC = "LabelMusic";
    public const string LABEL_ANIMALS = "LabelAnimals";
    public const string CONFIRMATION = "Confirmation";
    public const string YES = "Yes";
    public const string NO = "No";
  }

  /// <summary>
  /// Keys for the accessory category button labels.
  /// </summary>
  public static class Customization {
    public const string ACCESSORIES = "Accessories";
    public const string BTN_HEAD_LBL = "BtnHeadCatLbl";
    public const string BTN_EYES_LBL = "BtnEyesCatLbl";
    public const string BTN_HANDS_LBL = "BtnHandsCatLbl";
    public const string BTN_FEET_LBL = "BtnFeetCatLbl";
  }
  #endregion
}
