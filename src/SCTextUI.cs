/*
 * Writes translated text into the UI of each menu scene. Callers use the lazily created Instance
 * and call SetLocalizedText with the TextProfile of the loaded scene. That call builds a
 * LocalizedText for the language that FenteVioManager reports. Its constructor reads one flat list
 * of localized strings by position, plus three separately fetched paragraphs, and spreads them
 * over small per-scene holder objects. The profile then picks a switch branch that finds scene
 * objects by the names in the Defaults_* classes. The branch writes strings into their GUIText
 * components through SetText, or into string fields of scene menu components.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// All state is static: the name constants, the nested Defaults_* name tables and the lazily
/// created instance. An instance therefore carries no data of its own; it only gives
/// SetLocalizedText and SetText a receiver.
/// </summary>
public class SCTextUI
{
	/* ---------------------------------------------------------------------------
	//  Initialization
   -----------------------------------------------------------------------------*/
	private static		SCTextUI		sInstance = null;
	/// <summary>
	/// Instance creates the shared object on first access. Because this constructor is public,
	/// extra instances can also be made, and they behave the same since nothing is stored per
	/// instance.
	/// </summary>
	public				SCTextUI		()		{ } // ... nothing to do here


	/* ---------------------------------------------------------------------------
	//  Constants
   -----------------------------------------------------------------------------*/
	private static readonly string TextUISheet                  = "TextSheet";
	/// <summary>
	/// Each constant is a GameObject name that GameObject.Find looks up in the loaded scene, not
	/// display text. Renaming an object in a scene means changing the matching constant here, or
	/// the lookup returns null and SetText only logs a warning.
	/// </summary>
	private static readonly string TextUICharacters             = "TextCharacters";
	private static readonly string TextUIEmpty                  = "TextEmpty";
	private static readonly string TextTitle                    = "TextTitle";
	private static readonly string TextByFenreVik          = "TextByFenreVik";
	/// <summary>
	/// Names containing a slash are hierarchy paths for GameObject.Find, so "ButtonPlay/TextAnd"
	/// means the child TextAnd under an object named ButtonPlay. This lets several buttons each
	/// have a child with the same short name.
	/// </summary>
	private static readonly string TextUIButtonPlayAnd          = "ButtonPlay/TextAnd";
	private static readonly string TextUIButtonPlayLearn        = "ButtonPlay/TextLearn";
	private static readonly string TextUIButtonPlayPlay         = "ButtonPlay/TextPlay";
	private static readonly string TextUIButtonContinue         = "ButtonReadContinue/TextContinue";
	private static readonly string TextUIButtonReadSelectPage1  = "ButtonReadSelect/TextSelectPage1";
	private static readonly string TextUIButtonReadSelectPage2  = "ButtonReadSelect/TextSelectPage2";
	private static readonly string TextUIButtonLanguage         = "ButtonLanguage/TextLanguage";
	private static readonly string TextUIButtonAge              = "ButtonAge/TextAge";
	private static readonly string TextUIButtonReadStartAnd     = "ButtonReadStart/TextAnd";
	private static readonly string TextUIButtonReadStartRead    = "ButtonReadStart/TextRead";
	private static readonly string TextUIButtonReadStartSmile   = "ButtonReadStart/TextSmile";
	private static readonly string TextUIButtonBeTheStar        = "ButtonBeTheStar/TextBeTheStar";
	private static readonly string TextUIButtonSettings         = "ButtonSettings/TextSettings";
	private static readonly string TextUIButtonRanking          = "ButtonRanking/TextRanking";
	private static readonly string TextUIButtonForParents       = "ButtonForParents/TextForParents";
	private static readonly string TextUISettings               = "TextSettings";
	private static readonly string TextUILanguage               = "TextPopUpLanguage";
	private static readonly string TextUIAge                    = "TextAgePopup";
	private static readonly string TextUIAgeSmall               = "TextAgeSmall";
	private static readonly string TextUIAgeBig                 = "TextAgeBig";
	private static readonly string TextUITitleReadingMode       = "TextReadingMode";
	private static readonly string TextUIReadNarrationOn        = "TextReadNarrationOn";
	private static readonly string TextUIReadNarrationOff       = "TextReadNarrationOff";
	private static readonly string TextUIInteraction            = "TextInteraction";
	private static readonly string TextUIInteractionOn          = "TextInteractionOn";
	private static readonly string TextUIInteractionOff         = "TextInteractionOff";
	private static readonly string TextUIMusic                  = "TextMusic";
	private static readonly string TextUIPopupInteraction       = "TextPopupInteraction";
	private static readonly string TextUIPopupYes               = "TextPopupYes";
	private static readonly string TextUIPopupNo                = "TextPopupNo";
	/// <summary>
	/// Holds the same object name as TextTitle. The HomeMenu and PlayMenu branches each find
	/// whichever active object carries that name in the scene loaded at the time of the call.
	/// </summary>
	private static readonly string TextUIPlayMenuTitle          = "TextTitle";
	private static readonly string TextUIPlayDressLearn         = "TextDressLearn";
	private static readonly string TextUIPlayMemoryLearn        = "TextMemoryLearn";
	private static readonly string TextUIPlayPaintSmile         = "TextPaintSmile";
	private static readonly string TextUIPlayArrangeSmile       = "TextArrangeSmile";
	private static readonly string TextGameMemoryStringLevel    = "LocalizedLevelString";
	private static readonly string TextInformation			    = "TextInformacion";
	/// <summary>
	/// This path is looked up by the Info branch, which writes its GUIText directly rather than
	/// through SetText.
	/// </summary>
	private static readonly string TextTitleCredits             = "Screen01/Title";
	private static readonly string TextTitleHowItWorks          = "Screen01/Title";
	private static readonly string TextInstructions             = "TextInstructions";
	private static readonly string TextInstructionsVideo        = "TextInstructionsVideo";
	private static readonly string TextInstructionsBack         = "TextInstructionsBack";
	private static readonly string TextForParents               = "TextForParents";
	/// <summary>
	/// Same object names as TextForParents and TextInstructions above; the ChooseInfo branch uses
	/// these two, and the ForParents and Instructions branches use the others.
	/// </summary>
	private static readonly string TextInfoForParents           = "TextForParents";
	private static readonly string TextInfoInstructions         = "TextInstructions";
	private static readonly string TextInfoCredits              = "TextCredits";
	private static readonly string TextTitleChooseInfo          = "TextTitleChooseInfo";
	private static readonly string TextTitleGallery             = "TextTitleGallery";

	/* ---------------------------------------------------------------------------
	//  Utility
   -----------------------------------------------------------------------------*/
	public static string BuildParagraph(string text)
	{
		// Turns every occurrence of the TaleConfig.Strings.NEWLINE marker into a real line break
		// and leaves all other text unchanged. Calling it on a null string throws, since Replace
		// is called on the argument.
		return text.Replace(TaleConfig.Strings.NEWLINE,"\n");
	}  
	/// <summary>
	/// The array overload treats each element as one line. It removes any NEWLINE marker inside an
	/// element and ends every element, including the last, with '\n', so line breaks come only from
	/// element boundaries. For example, {"One", "Two"} gives "One\nTwo\n". An empty array gives an
	/// empty string.
	/// </summary>
	public static string BuildParagraph(string[] text)
	{
	  // The first pass adds up the element lengths only to size the builder at the start. The
	  // appended newlines push the final length past that figure by one per element, and
	  // StringBuilder grows as needed.
	  int totalLength = 0;
	  foreach (string line in text)					
	   totalLength += line.Length;
	  StringBuilder stringBuilder = new StringBuilder(totalLength);		// Allocate a complete paragraph
	  foreach (string line in text)
	  {
	    // Removing the marker here, instead of converting it as the single-string overload does,
	    // keeps a stray marker from adding a second break next to the '\n' appended below.
	    stringBuilder.Append(line.Replace(TaleConfig.Strings.NEWLINE,string.Empty));
	    stringBuilder.Append('\n');
	  }
	  return stringBuilder.ToString();
	}  
  
   /* ---------------------------------------------------------------------------
   //	Get standard singleton instance.
   -----------------------------------------------------------------------------*/
  public static SCTextUI Instance{ get { if (sInstance == null) sInstance = new SCTextUI(); return sInstance; } }



/* ---------------------------------------------------------------------------
//	Enumerations
---------------------------------------------------------------------------- */
public enum TextProfile	{
	/// <summary>
	/// Invalid is 0 and is therefore the default value of the enum; SetLocalizedText rejects it
	/// with an exception. The rest count up from HomeMenu = 1 in declaration order, so ReadingMode
	/// is 2, SetAvatar 3 and Settings 4. Inserting a member shifts every value after it.
	/// </summary>
	Invalid = 0,
	HomeMenu = 1,
	ReadingMode,
	SetAvatar,
	Settings,
	PlayMenu,
	PlayGameMemory,
	/// <summary>
	/// SetLocalizedText has no case for PlayGameTidy, PlayGamePaint, PlayGameDress, PainterMenu or
	/// RecordAudio. Those five fall to the default branch and throw, just like Invalid.
	/// </summary>
	PlayGameTidy,
	PlayGamePaint,
	PlayGameDress,
	Info,
	ForParents,
	BeTheStar,
	PainterMenu,	
	SelectDressAvatar,
	RecordAudio,
	Instructions,
	ChooseInfo,
	Gallery,
	MemoryMenu,
	MemoryFinalScore,
	SaveHighScore,
	Leaderboard
};




	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the PainterMenu Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_PainterMenu
	{
		public static readonly string TextUISheets			= SCTextUI.TextUISheet;
		public static readonly string TextUICharacters		= SCTextUI.TextUICharacters;
		public static readonly string TextUIEmpty			= SCTextUI.TextUIEmpty;
	}

/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the HomeMenu Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_HomeMenuUI
	{
		/// <summary>
		/// Each Defaults_* class maps one scene's UI slots to object names, mostly by reusing the
		/// constants above. The switch branch for that scene passes these names to GameObject.Find.
		/// </summary>
		public static readonly string TextTitle 			= SCTextUI.TextTitle;
		public static readonly string TextByFenreVik	= SCTextUI.TextByFenreVik;
		/// <summary>
		/// A path, so only a TextContinue object that sits directly under ButtonReadContinue
		/// matches.
		/// </summary>
		public static readonly string TextContinue			= SCTextUI.TextUIButtonContinue;
		public static readonly string TextAnd_ButtonPlay	= SCTextUI.TextUIButtonPlayAnd;
		public static readonly string TextLearn_ButtonPlay	= SCTextUI.TextUIButtonPlayLearn;
		public static readonly string TextPlay_ButtonPlay	= SCTextUI.TextUIButtonPlayPlay;
		public static readonly string TextLanguage			= SCTextUI.TextUIButtonLanguage;
		public static readonly string TextAge				= SCTextUI.TextUIButtonAge;
		public static readonly string TextSelectPage1		= SCTextUI.TextUIButtonReadSelectPage1;
		public static readonly string TextSelectPage2		= SCTextUI.TextUIButtonReadSelectPage2;
		public static readonly string TextAnd_ButtonReadStart = SCTextUI.TextUIButtonReadStartAnd;
		public static readonly string TextRead_ButtonReadStart = SCTextUI.TextUIButtonReadStartRead;
		public static readonly string TextSmile_ButtonReadStart = SCTextUI.TextUIButtonReadStartSmile;
		public static readonly string TextBeTheStar 		= SCTextUI.TextUIButtonBeTheStar;
		public static readonly string TextSettings			= SCTextUI.TextUIButtonSettings;
		public static readonly string TextRanking			= SCTextUI.TextUIButtonRanking;
		public static readonly string TextForParents		= SCTextUI.TextUIButtonForParents;
		/// <summary>
		/// The language and age popups are separate objects from the button labels above. The
		/// HomeMenu branch writes the same localized strings into both the buttons and the popups.
		/// </summary>
		public static readonly string TextLanguagePopup		= SCTextUI.TextUILanguage;
		public static readonly string TextAgePopup			= SCTextUI.TextUIAge;
		public static readonly string TextAgeSmall			= SCTextUI.TextUIAgeSmall;
		public static readonly string TextAgeBig			= SCTextUI.TextUIAgeBig;
		public static readonly string TextGallery			= SCTextUI.TextTitleGallery;
	}

	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the ReadingMode (Settings) Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_ReadingModeUI
	{
		/// <summary>
		/// Built from the same constants as Defaults_SettingsUI, so the ReadingMode branch and the
		/// Settings branch target objects with identical names.
		/// </summary>
		public static readonly string TextReadingMode			= SCTextUI.TextUITitleReadingMode;
		public static readonly string TextReadNarrationOn		= SCTextUI.TextUIReadNarrationOn;
		public static readonly string TextReadNarrationOff		= SCTextUI.TextUIReadNarrationOff;
		public static readonly string TextReadInteraction		= SCTextUI.TextUIInteraction;
		public static readonly string TextReadInteractionOn		= SCTextUI.TextUIInteractionOn;
		public static readonly string TextReadInteractionOff	= SCTextUI.TextUIInteractionOff;
	}

	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the BeTheStar Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_BeTheStarUI
	{
		/// <summary>
		/// Unlike the other tables, these names are literals rather than references to the shared
		/// constants.
		/// </summary>
		public static readonly string TextTitleBeTheStar 	= "TextTitleBeTheStar";
		public static readonly string TextBoy				= "Text_Boy";
		public static readonly string TextGirl				= "Text_Girl";
		public static readonly string TextCamera			= "Text_Camera";
		public static readonly string TextSetAvatar			= "TextSetAvatar";
		public static readonly string TextRecord			= "TextRecord";
	}

	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the SetAvatar Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_SetAvatarUI
	{
		/// <summary>
		/// Reuses the HomeMenu button path "ButtonBeTheStar/TextBeTheStar". The SetAvatar branch
		/// fills it with setAvatar.TextSetAvatar, which the constructor copies from
		/// homeMenu.TextBeTheStar.
		/// </summary>
		public static readonly string TextSetAvatar			= SCTextUI.TextUIButtonBeTheStar;
	}


	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the Settings Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_SettingsUI
	{
		/// <summary>
		/// The Settings branch writes all eleven of these slots, one localized string each.
		/// </summary>
		public static readonly string TextSettings 				= SCTextUI.TextUISettings;
		public static readonly string TextReadingMode 			= SCTextUI.TextUITitleReadingMode;
		public static readonly string TextReadNarrationOn		= SCTextUI.TextUIReadNarrationOn;
		public static readonly string TextReadNarrationOff		= SCTextUI.TextUIReadNarrationOff;
		public static readonly string TextReadInteraction		= SCTextUI.TextUIInteraction;
		public static readonly string TextReadInteractionOn		= SCTextUI.TextUIInteractionOn;
		public static readonly string TextReadInteractionOff 	= SCTextUI.TextUIInteractionOff;
		public static readonly string TextMusic 				= SCTextUI.TextUIMusic;
		public static readonly string TextPopupInteraction 		= SCTextUI.TextUIPopupInteraction;
		public static readonly string TextPopupYes				= SCTextUI.TextUIPopupYes;
		public static readonly string TextPopupNo				= SCTextUI.TextUIPopupNo;
	}

	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the PlayMenu Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_PlayMenuUI
	{
		/// <summary>
		/// The object named TextTitle in the play menu receives playMenu.TextPlayAndLearn rather
		/// than a dedicated title string.
		/// </summary>
		public static readonly string TextTitle				= SCTextUI.TextUIPlayMenuTitle;
		public static readonly string TextDressLearn		= SCTextUI.TextUIPlayDressLearn;
		public static readonly string TextPaintSmile		= SCTextUI.TextUIPlayPaintSmile;
		public static readonly string TextArrangeSmile		= SCTextUI.TextUIPlayArrangeSmile;
		public static readonly string TextMemoryLearn		= SCTextUI.TextUIPlayMemoryLearn;
	}


	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the PlayGameMemory Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_PlayGameMemoryUI
	{
		public static readonly string TextLevel				= SCTextUI.TextGameMemoryStringLevel;
	} 
	
	
	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the Info Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_InfoMenuUI
	{	
		/// <summary>
		/// Only TextTitleCredits is written by the Info branch. The credits body goes into
		/// MenuInfo.CreditsString instead of a GUIText.
		/// </summary>
		public static readonly string TextTitleCredits		= SCTextUI.TextTitleCredits;
		public static readonly string TextInformation       = SCTextUI.TextInformation;
	}
           
	
	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the Instructions Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_InstructionsMenuUI
	{	
		public static readonly string TextTitleHowItWorks	= SCTextUI.TextTitleHowItWorks;		
		public static readonly string TextInstructions		= SCTextUI.TextInstructions;		
		public static readonly string TextInstructionsVideo = SCTextUI.TextInstructionsVideo;
		public static readonly string TextInstructionsBack	= SCTextUI.TextInstructionsBack;		
	}
           
	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the For Parents Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_ForParentsUI
	{	
		/// <summary>
		/// Receives forParents.TitleForParents. The long body text goes into
		/// MenuForParents.ForParentsString instead.
		/// </summary>
		public static readonly string TextForParents	    = SCTextUI.TextForParents;		
	}
           
	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the ChooseInfo Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_ChooseInfoUI
	{	
		/// <summary>
		/// Three of these four slots receive strings that the constructor copies from other scenes'
		/// groups. Only TextTitle has its own entry in the list.
		/// </summary>
		public static readonly string TextForParents	    = SCTextUI.TextInfoForParents;		
		public static readonly string TextInstructions	    = SCTextUI.TextInfoInstructions;		
		public static readonly string TextCredits		    = SCTextUI.TextInfoCredits;		
		public static readonly string TextTitle			    = SCTextUI.TextTitleChooseInfo;		
	}

	/*	---------------------------------------------------------------------------
	//	Used to overwrite Game Object text in the Gallery Scene.
	----------------------------------------------------------------------------*/
	private class Defaults_Gallery
	{	
		/// <summary>
		/// Written by the Gallery branch with the last entry read from the language list.
		/// </summary>
		public static readonly string TextTitleGallery	    = SCTextUI.TextTitleGallery;		
	}




	/*	---------------------------------------------------------------------------
	//	Language string loaders
	----------------------------------------------------------------------------*/
  private class StringsHomeMenu
	{
		/// <summary>
		/// Field order here does not match the order in which LocalizedText reads the list. Only
		/// the sequence of assignments in the constructor decides which list entry ends up in which
		/// field.
		/// </summary>
		public	string	TextTitle;
		public	string	TextByFenreVik;
		public	string	TextSmileAndRead1;
		public	string	TextSmileAndRead2;
		public	string	TextSmileAndRead3;
		public	string	TextContinue;
		public	string	TextSelectPage1;
		public	string	TextSelectPage2;
		public	string	TextBeTheStar;
		public	string	TextLanguage;
		public	string	TextAge;
		public  string	TextSettings;
		public	string	TextPlayLearn1;
		public	string	TextRanking;
		public	string	TextForParents;
		public	string	TextAgeSmall;
		public	string	TextAgeBig;
		public	string	TextMusic;
		public	string	TextSound;
	}
	private class StringsReadingMode
	{
		public	string	TextReadingMode;
		public	string	TextReadNarrationOn;
		public	string	TextReadNarrationOff;
		public	string	TextInteraction;
		public	string	TextInteractionOn;
		public	string	TextInteractionOff;
	}

	private class StringsSettings
	{
		public string	TextSettings;
		public string	TextMusic;
		public string	TextReadingMode;
		public string	TextReadNarrationOn;
		public string	TextReadNarrationOff;
		public string	TextInteraction;
		public string	TextInteractionOn;
		public string	TextInteractionOff;
		public string	TextPopupInteraction;
		public string	TextPopupYes;
		public string	TextPopupNo;
	}

	private class StringsSetAvatar
	{
		public string	TextSetAvatar;
	}

	private class StringsPlayMenu
	{
		public string	TextPlayAndLearn;
		public string	TextDressLearn;
		public string	TextPaintSmile;
		public string	TextArrangeSmile;
		public string	TextMemoryLearn;
	}

	private class StringsPlayGameMemory
	{
		/// <summary>
		/// Filled from seven consecutive list entries, starting at index 34.
		/// </summary>
		public string	LevelText;
		public string	ScoreText;
		public string	Star01String;
		public string	Star02String;
		public string	Star03String;
		public string	FinalScoreString;
		public string	NewRecordString;
	}

	private class StringsSaveHighScore
	{
		/// <summary>
		/// Filled from list entries 68 to 70.
		/// </summary>
		public string TextTittle;
		public string Placeholder;
		public string TextError;
	}

	private class StringsInfo
	{
		/// <summary>
		/// TextCredits is a whole paragraph built from its own descriptor call. The other two
		/// fields come from the shared list.
		/// </summary>
		public string	TextCredits;
		public string	TitleCredits;
		public string	TextInfo;
	}
		
	private class StringsInstructions
	{
		/// <summary>
		/// TextHowItWorks is a paragraph fetched by its own descriptor call; the other fields come
		/// from the shared list.
		/// </summary>
		public string	TextHowItWorks;
		public string	TitleHowItWorks;
		public string	TextInstructions;
		public string	TextVideo;
		public string	TextBack;
	}
		
	private class StringsForParents
	{
		/// <summary>
		/// TitleForParents is a copy of homeMenu.TextForParents, and TextForParents is a separately
		/// fetched paragraph, so this group takes no entries from the list.
		/// </summary>
		public string	TitleForParents;		
		public string	TextForParents;					
	}

	private class StringsBeTheStar
	{
		/// <summary>
		/// TextTitleBeTheStar is copied from the home menu. The other five fields take list entries
		/// 48 to 52, in the order TextBoy, TextGirl, TextPhoto, TextSetAvatar, TextRecord.
		/// </summary>
		public string TextTitleBeTheStar;
		public string TextSetAvatar;
		public string	TextBoy;					
		public string	TextGirl;					
		public string	TextPhoto;					
		public string	TextRecord;					
	}

	private class StringsPainterMenu
	{
		public	string	TextSheetString;
		public	string	TextCharacterString;
		public	string	TextEmptyString;
	}
	
	private class StringsMemoryMenu
	{
		/// <summary>
		/// Twelve fields read one after another, entries 56 to 67, in declaration order.
		/// </summary>
		public string	TextAnimals;
	 	public string	TextFruits;
	 	public string	TextInstruments;
		public string	TextJobs;
		public string	TextFreeTime;
		public string	TextFlags;
		public string	TextVegetables;
		public string	TextMagicalPeople;
		public string	Difficulty0;
	 	public string	Difficulty1;
		public string 	TitleDifficulty;
	    public string	TitleCategoy;
	}
	private class StringsRecordAudio
	{
	  /// <summary>
	  /// Thirteen entries, 71 to 83, read in declaration order.
	  /// </summary>
	  public string StringScene;
	  public string StringDialog;
	  public string StringRecord;
	  public string StringRecording;
	  public string StringPlay;
	  public string StringStop;
	  public string StringSave;
	  public string StringDelete;
	  public string StringUsingDefaultSounds;
	  public string StringUsingCustomSounds;
	  public string StringTrackSelection;
	  public string StringTrack;
	  public string StringSheet;
	}

	private class StringsChooseInfo
	{
		/// <summary>
		/// Three fields reuse strings from other groups; only TextTitleChooseInfo takes list entry
		/// 47.
		/// </summary>
		public string	TextInstructions;
		public string	TextForParents;
		public string	TextCredits;
		public string	TextTitleChooseInfo;		
	}

	private class StringsGallery
	{
		public string	TextTitleGallery;		
	}








	/*	---------------------------------------------------------------------------
	//	Load string profiles for the menu
	----------------------------------------------------------------------------*/
	private class LocalizedText 
	{
		/// <summary>
		/// One holder per scene group. Every holder is allocated in the constructor before any
		/// string is read, so no field of this class is left null once construction finishes.
		/// </summary>
		public	StringsHomeMenu		homeMenu;
		public	StringsSetAvatar	setAvatar;
		public	StringsPlayMenu		playMenu;
		public	StringsPlayGameMemory playGameMemory;
		public	StringsSaveHighScore saveHighScore;
		public 	StringsSettings		settings;
		public 	StringsReadingMode	readingMode;
		public 	StringsInfo			info;
		public 	StringsInstructions	inst;
		public 	StringsForParents	forParents;
		public 	StringsBeTheStar	beTheStar;
		public 	StringsPainterMenu	painterMenu;
		public	StringsMemoryMenu	memoryMenu;
		public	StringsRecordAudio	recordAudio;
		public	StringsChooseInfo	chooseInfo;
		public	StringsGallery		gallery;
		
		/*	-----------------------------------------------------------------------
		//	Construct an instance based based on the current config in the manager
		-------------------------------------------------------------------------
		//
		*/
		public LocalizedText(FenteVioManager.Language language)
		{

			/*	Allocate space for all the string sets
			 ------------------------------------------------------------------------------------ */
			homeMenu			= new StringsHomeMenu();
			// Allocating all holders first lets the later sections copy strings between groups,
			// for example settings.TextSettings from homeMenu.
			setAvatar			= new StringsSetAvatar();
			playMenu			= new StringsPlayMenu();
			playGameMemory		= new StringsPlayGameMemory();
			saveHighScore       = new StringsSaveHighScore();
			settings			= new StringsSettings();
			readingMode			= new StringsReadingMode();
			info				= new StringsInfo();
			inst				= new StringsInstructions();
			forParents			= new StringsForParents();
			beTheStar			= new StringsBeTheStar();
			painterMenu			= new StringsPainterMenu();
			memoryMenu			= new StringsMemoryMenu();
			recordAudio			= new StringsRecordAudio();
			chooseInfo			= new StringsChooseInfo();
			gallery				= new StringsGallery();

			/*	Pick current localized string group for this customized tale
			//
			//  This copies all the localized adult phrase components into 
			// 	properly organized C# objects for easier usage
			 ------------------------------------------------------------------------------------ */
			var pDescriptor		= FenteVioManager.Instance.Descriptor;
			// index is a cursor into one flat list, and each stringList[index++] takes the next
			// entry. Position is the only link between an entry and its field, so inserting or
			// removing a read anywhere shifts every field after it. The language list must be
			// changed in the same place.
			int index			= 0;
			// The enum value is passed on as a plain int language code to each descriptor lookup
			// below.
			int languageCode	= (int) language;
			// Across all sections the constructor reads entries 0 through 84. The list for the
			// chosen language must hold at least 85 entries, or a read near the end goes past its
			// bounds. Entries after 84 are ignored.
			var stringList		= pDescriptor.Strings.GetLozalizedLanguageStrings(languageCode);


			/*	I. Home Menu Scene - Group Strings
			 ------------------------------------------------------------------------------------ */
			homeMenu.TextTitle				= stringList[index++]; 		
			// The home-menu block takes indices 0 to 18, starting with TextTitle just above at 0.
			// Settings is 1, Ranking 2 and so on down to TextSound at 18.
			homeMenu.TextSettings			= stringList[index++]; 		
			homeMenu.TextRanking			= stringList[index++]; 		
			homeMenu.TextByFenreVik	= stringList[index++]; 		
			homeMenu.TextContinue			= stringList[index++]; 		
			homeMenu.TextForParents			= stringList[index++]; 		
			homeMenu.TextPlayLearn1			= stringList[index++]; 		
			homeMenu.TextLanguage			= stringList[index++]; 		
			homeMenu.TextAge				= stringList[index++]; 			
			homeMenu.TextSelectPage1		= stringList[index++]; 		
			homeMenu.TextSelectPage2		= stringList[index++]; 		
			homeMenu.TextBeTheStar			= stringList[index++]; 		
			homeMenu.TextSmileAndRead1		= stringList[index++]; 		
			homeMenu.TextSmileAndRead2		= stringList[index++]; 		
			homeMenu.TextSmileAndRead3		= stringList[index++]; 		
			homeMenu.TextAgeSmall			= stringList[index++]; 		
			homeMenu.TextAgeBig				= stringList[index++]; 		
			homeMenu.TextMusic 				= stringList[index++];		
			homeMenu.TextSound				= stringList[index++];		

			/*	II. Play Menu Scene - Strings
			 ------------------------------------------------------------------------------------ */
			playMenu.TextArrangeSmile		= stringList[index++]; 
			// The play-menu block takes indices 19 to 23, beginning with TextArrangeSmile at 19
			// and ending with TextPlayAndLearn at 23.
			playMenu.TextDressLearn			= stringList[index++]; 
			playMenu.TextMemoryLearn		= stringList[index++]; 
			playMenu.TextPaintSmile			= stringList[index++]; 
			playMenu.TextPlayAndLearn		= stringList[index++]; 



			/*	III. Set Avatar - Strings
			 ------------------------------------------------------------------------------------ */
			setAvatar.TextSetAvatar			= homeMenu.TextBeTheStar;

			/*	IV. Settings - Strings
			 -------------------------------------------*/
			settings.TextSettings			= homeMenu.TextSettings; 
			// settings.TextSettings above is copied from home-menu entry 1 and does not move the
			// cursor, so this block starts at 24 and ends with TextPopupNo at 33.
			settings.TextReadingMode		= stringList[index++]; 
			settings.TextReadNarrationOn	= stringList[index++]; 
			settings.TextReadNarrationOff	= stringList[index++]; 
			settings.TextInteraction		= stringList[index++]; 
			settings.TextInteractionOn		= stringList[index++]; 
			settings.TextInteractionOff		= stringList[index++]; 
			settings.TextMusic 				= stringList[index++];
			settings.TextPopupInteraction 	= stringList[index++]; 
			settings.TextPopupYes			= stringList[index++]; 
			settings.TextPopupNo			= stringList[index++]; 	


			// ReadingMode: no strings of its own, it shows the Settings ones.
			readingMode.TextReadingMode		= settings.TextReadingMode;
			// Copies that read nothing: the ReadingMode scene shows exactly the strings read for
			// Settings, and changing a Settings entry changes both scenes.
			readingMode.TextReadNarrationOn	= settings.TextReadNarrationOn;
			readingMode.TextReadNarrationOff	= settings.TextReadNarrationOff;
			readingMode.TextInteraction		= settings.TextInteraction;
			readingMode.TextInteractionOn		= settings.TextInteractionOn;
			readingMode.TextInteractionOff	= settings.TextInteractionOff;

			/*	VI. The Memory PlayGame Strings
			 ------------------------------------------------------------------------------------ */
			playGameMemory.LevelText		= stringList[index++];
			// The memory-game block takes indices 34 to 40; LevelText on the line above is 34.
			playGameMemory.ScoreText		= stringList[index++];
			playGameMemory.Star01String		= stringList[index++];
			playGameMemory.Star02String		= stringList[index++];
			playGameMemory.Star03String		= stringList[index++];
			playGameMemory.FinalScoreString = stringList[index++];
			playGameMemory.NewRecordString	= stringList[index++];


			/*	V. Info Scene - Strings
			 ------------------------------------------------------------------------------------ */
			info.TextCredits				= SCTextUI.BuildParagraph(pDescriptor.Strings.GetLocalizedCreditsString(languageCode));
			// TextCredits above comes from its own descriptor call through BuildParagraph and does
			// not advance the cursor. TextInfo is index 41 and TitleCredits 42.
			info.TextInfo				    = stringList[index++];
			info.TitleCredits				= stringList[index++]; 

			/*	VI. Instructions Scene - Strings
			 ------------------------------------------------------------------------------------ */
			inst.TextHowItWorks				= SCTextUI.BuildParagraph(pDescriptor.Strings.GetLocalizedHowItWorksString(languageCode)); 
			// TextHowItWorks above is also a separate paragraph. Instructions, title, video and
			// back take indices 43 to 46.
			inst.TextInstructions			= stringList[index++];    
			inst.TitleHowItWorks			= stringList[index++];    
			inst.TextVideo					= stringList[index++]; 
			inst.TextBack					= stringList[index++]; 

			/*	VII. ChooseInfo Scene - Strings
			 ------------------------------------------------------------------------------------ */
			chooseInfo.TextForParents		= homeMenu.TextForParents;              
			// These copies must follow the Instructions and Info sections, because they read
			// inst.TextInstructions and info.TitleCredits, which are set only there.
			chooseInfo.TextInstructions		= inst.TextInstructions;                 
			chooseInfo.TextCredits			= info.TitleCredits;                  
			// The ChooseInfo title is index 47, the only entry this group consumes.
			chooseInfo.TextTitleChooseInfo	= stringList[index++]; 


			/*	VIII. For Parents Scene - Strings
			 ------------------------------------------------------------------------------------ */
			forParents.TitleForParents		= homeMenu.TextForParents;
			// The For Parents body is a third separately fetched paragraph, and its title reuses
			// the home-menu string, so this section leaves the cursor at 48.
			forParents.TextForParents		= SCTextUI.BuildParagraph(pDescriptor.Strings.GetLocalizedForParentsString(languageCode)); 


			/*	IX. BeTheStar Scene - Strings
			 ------------------------------------------------------------------------------------ */
			beTheStar.TextBoy				= stringList[index++];
			// Indices 48 to 52 cover boy, girl, photo, set-avatar and record, with TextBoy on the
			// line above at 48.
			beTheStar.TextGirl				= stringList[index++];
			beTheStar.TextPhoto				= stringList[index++];
			beTheStar.TextSetAvatar			= stringList[index++];
			beTheStar.TextRecord			= stringList[index++];
			// The BeTheStar title is the same string as the home-menu BeTheStar button, index 11.
			beTheStar.TextTitleBeTheStar	= homeMenu.TextBeTheStar;

			/*	X. Painter-Menu Scene - Strings
			 ------------------------------------------------------------------------------------ */
			painterMenu.TextCharacterString = stringList[index++];
			// Painter-menu entries 53 to 55 are read in the order character, empty, sheet, which
			// differs from the field order of StringsPainterMenu.
			painterMenu.TextEmptyString		= stringList[index++];
			painterMenu.TextSheetString		= stringList[index++];

			/*	XI. Memory-Menu Scene - Strings
			 ------------------------------------------------------------------------------------ */
			memoryMenu.TextAnimals          = stringList[index++];
			// Memory-menu entries 56 to 67: eight category names, two difficulty labels, then two
			// titles.
			memoryMenu.TextFruits           = stringList[index++];
			memoryMenu.TextInstruments      = stringList[index++];
			memoryMenu.TextJobs     		= stringList[index++];
			memoryMenu.TextFreeTime			= stringList[index++];
			memoryMenu.TextFlags			= stringList[index++];
			memoryMenu.TextVegetables		= stringList[index++];
			memoryMenu.TextMagicalPeople	= stringList[index++];
			memoryMenu.Difficulty0			= stringList[index++];
			memoryMenu.Difficulty1			= stringList[index++];
			memoryMenu.TitleDifficulty		= stringList[index++];
			memoryMenu.TitleCategoy			= stringList[index++];

			/*	XII. Ranking SaveHighScore Scene - Strings
			 ------------------------------------------------------------------------------------ */
			saveHighScore.TextTittle = stringList[index ++];
			// High-score entries 68 to 70: title on the line above, then placeholder and error
			// text.
			saveHighScore.Placeholder = stringList[index ++];
			saveHighScore.TextError = stringList[index ++];

			/*	XIII. Record Audio Scene - Strings
			 ------------------------------------------------------------------------------------ */
			recordAudio.StringScene = stringList[index ++];
			// Record-audio entries 71 to 83, with StringScene on the line above at 71.
			recordAudio.StringDialog= stringList[index ++];
			recordAudio.StringRecord= stringList[index ++];
			recordAudio.StringRecording= stringList[index ++];
			recordAudio.StringPlay= stringList[index ++];
			recordAudio.StringStop= stringList[index ++];
			recordAudio.StringSave= stringList[index ++];
			recordAudio.StringDelete= stringList[index ++];
			recordAudio.StringUsingDefaultSounds= stringList[index ++];
			recordAudio.StringUsingCustomSounds= stringList[index ++];
			recordAudio.StringTrackSelection= stringList[index ++];
			recordAudio.StringTrack= stringList[index ++];
			// The last record-audio read is index 83. The gallery title below reads 84, leaving
			// the cursor at 85, the minimum list length this constructor needs.
			recordAudio.StringSheet= stringList[index ++];			

			/*	XIII. Gallery Scene - Strings
             ------------------------------------------------------------------------------------ */
			gallery.TextTitleGallery        = stringList[index++];
		 }
	}





	// ===============================================================================
	// Main Interface : Translate all those counted strings into localized choice
	//
	// Fixup the Unity GUIText objects in the scene so that they use the correct language
	// ===============================================================================
	public void SetLocalizedText(TextProfile profile)
	{
	
		// A new LocalizedText is built on every call, which re-reads the whole list and all three
		// paragraphs. A language change in FenteVioManager therefore shows up the next time any
		// scene calls this method.
		var localized	= new LocalizedText(FenteVioManager.Instance.GetLanguage());
	
		switch(profile)
		{
			// Invalid and every profile without its own case, the five listed at the enum, end
			// here and throw a UnityException that names the profile. No text in the scene is
			// changed before the throw.
			default:
			case TextProfile.Invalid:
				throw new UnityException("Unhandled profile found. SCTextUI attempting to configure scene with profile "+profile);


			/*	---------------------------------------------------------------------------
			// 	I. HomeMenu Scene
			---------------------------------------------------------------------------- */
			case TextProfile.HomeMenu:
			  // Each line finds one object by name and hands it to SetText. A missing object
			  // produces a warning and the remaining lines still run.
			  Debug.Log("Setting GUIText "+SCTextUI.Defaults_HomeMenuUI.TextTitle);
			  SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextTitle)                       , localized.homeMenu.TextTitle);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextByFenreVik)         , localized.homeMenu.TextByFenreVik);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextContinue)                , localized.homeMenu.TextContinue);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextBeTheStar)             , localized.homeMenu.TextBeTheStar);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextSettings)              , localized.homeMenu.TextSettings);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextRanking)               , localized.homeMenu.TextRanking);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextLanguage)                    , localized.homeMenu.TextLanguage);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextAge)                , localized.homeMenu.TextAge);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextSelectPage1)            , localized.homeMenu.TextSelectPage1);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextSelectPage2)            , localized.homeMenu.TextSelectPage2);
				// The label child of ButtonPlay receives TextPlayLearn1.
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextPlay_ButtonPlay)             , localized.homeMenu.TextPlayLearn1);
				Debug.Log("Setting GUIText "+localized.homeMenu.TextLanguage);
				// The popup title gets the same string as the language button above, and the two
				// age lines below do the same for the age button.
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextLanguagePopup)                    , localized.homeMenu.TextLanguage);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextAgePopup)                , localized.homeMenu.TextAge);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextAgeSmall)            , localized.homeMenu.TextAgeSmall);
				SetText(GameObject.Find(SCTextUI.Defaults_HomeMenuUI.TextAgeBig)            , localized.homeMenu.TextAgeBig);
				// These two names are literals rather than entries of Defaults_HomeMenuUI, so
				// renaming those objects means editing this branch.
				SetText(GameObject.Find("TextMusic")                                                  , localized.homeMenu.TextMusic);
				SetText(GameObject.Find("TextSound")                                                  , localized.homeMenu.TextSound);
				break;

			/*	---------------------------------------------------------------------------
			//	II. ReadingMode Scene
			---------------------------------------------------------------------------- */
			case TextProfile.ReadingMode:
				// The strings written here are the Settings strings copied into readingMode by the
				// constructor.
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadingMode)            , localized.readingMode.TextReadingMode);
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadNarrationOn)        , localized.readingMode.TextReadNarrationOn);
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadNarrationOff)       , localized.readingMode.TextReadNarrationOff);
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadInteraction)        , localized.readingMode.TextInteraction);
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadInteractionOn)      , localized.readingMode.TextInteractionOn);
				SetText(GameObject.Find(SCTextUI.Defaults_ReadingModeUI.TextReadInteractionOff)     , localized.readingMode.TextInteractionOff);
				break;

			/*	---------------------------------------------------------------------------
			//	Ill. Set Avatar Scene
			---------------------------------------------------------------------------- */
			case TextProfile.SetAvatar:
				// Writes the home-menu BeTheStar string into the BeTheStar button's label.
				SetText(GameObject.Find(SCTextUI.Defaults_SetAvatarUI.TextSetAvatar)            	, localized.setAvatar.TextSetAvatar);
				break;

			/*	---------------------------------------------------------------------------
			//	IV. Settings Scene
			---------------------------------------------------------------------------- */
			case TextProfile.Settings:
				// The title string is the home-menu Settings entry, copied by the constructor.
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextSettings) 				, localized.settings.TextSettings);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadingMode)            	, localized.settings.TextReadingMode);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadNarrationOn)       	, localized.settings.TextReadNarrationOn);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadNarrationOff)      	, localized.settings.TextReadNarrationOff);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadInteraction)       	, localized.settings.TextInteraction);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadInteractionOn)     	, localized.settings.TextInteractionOn);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextReadInteractionOff)    	, localized.settings.TextInteractionOff);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextMusic)  					, localized.settings.TextMusic);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextPopupInteraction) 		, localized.settings.TextPopupInteraction);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextPopupYes)				, localized.settings.TextPopupYes);
				SetText(GameObject.Find(SCTextUI.Defaults_SettingsUI.TextPopupNo)				, localized.settings.TextPopupNo);
				break;

			/*	---------------------------------------------------------------------------
			//	VI. PlayMenu Scene
			---------------------------------------------------------------------------- */
			case TextProfile.PlayMenu:
				// The title object receives TextPlayAndLearn. The four activity labels follow, one
				// string each.
				SetText(GameObject.Find(SCTextUI.Defaults_PlayMenuUI.TextTitle)					, localized.playMenu.TextPlayAndLearn);
				SetText(GameObject.Find(SCTextUI.Defaults_PlayMenuUI.TextArrangeSmile)			, localized.playMenu.TextArrangeSmile);
				SetText(GameObject.Find(SCTextUI.Defaults_PlayMenuUI.TextDressLearn)  			, localized.playMenu.TextDressLearn);
				SetText(GameObject.Find(SCTextUI.Defaults_PlayMenuUI.TextMemoryLearn)			, localized.playMenu.TextMemoryLearn);
				SetText(GameObject.Find(SCTextUI.Defaults_PlayMenuUI.TextPaintSmile)			, localized.playMenu.TextPaintSmile);
				break;
			
			/*	---------------------------------------------------------------------------
			//	VII. PlayGame Scene - Memory
			---------------------------------------------------------------------------- */
			case TextProfile.PlayGameMemory:
				

				// PlayGameMemory, MemoryFinalScore, SelectDressAvatar, MemoryMenu, Leaderboard and
				// SaveHighScore break at once. The LocalizedText is still built, but nothing in
				// the scene is written and no exception is raised.
				break;

			/*	---------------------------------------------------------------------------
			//  VIII. MemoryGame Final Score
			---------------------------------------------------------------------------- */
			case TextProfile.MemoryFinalScore:

        break;
       /*	---------------------------------------------------------------------------
			//	VII. ChooseInfo Scene
			---------------------------------------------------------------------------- */
			case TextProfile.ChooseInfo:
				// Three of these labels show strings shared with other scenes: the home-menu For
				// Parents label, the Instructions text and the Credits title.
				SetText(GameObject.Find(SCTextUI.Defaults_ChooseInfoUI.TextForParents)             		, localized.chooseInfo.TextForParents);
				SetText(GameObject.Find(SCTextUI.Defaults_ChooseInfoUI.TextInstructions)             	, localized.chooseInfo.TextInstructions);
				SetText(GameObject.Find(SCTextUI.Defaults_ChooseInfoUI.TextCredits)            		, localized.chooseInfo.TextCredits);
				SetText(GameObject.Find(SCTextUI.Defaults_ChooseInfoUI.TextTitle)            			, localized.chooseInfo.TextTitleChooseInfo);
				break;

			/*	---------------------------------------------------------------------------
			//	VIII. Info Scene
			---------------------------------------------------------------------------- */
			case TextProfile.Info:
				// Unlike SetText, this lookup has no null check. If no TaleMenuInfo object or no
				// MenuInfo component is found, the chained call throws instead of logging.
				var menuInfo						= GameObject.Find("TaleMenuInfo").GetComponent<MenuInfo>();
				// Hands the whole credits paragraph to the MenuInfo component, which then owns how
				// it is shown.
				menuInfo.CreditsString				= localized.info.TextCredits; 
				// Writes the title through GUIText directly, so a missing object or component
				// throws here rather than logging a warning.
				GameObject.Find(SCTextUI.Defaults_InfoMenuUI.TextTitleCredits).GetComponent<GUIText>().text = localized.info.TitleCredits;
				break;

			/*	---------------------------------------------------------------------------
			//	IX. Instructions Scene
			---------------------------------------------------------------------------- */
			case TextProfile.Instructions:
				// Found before the SetText call but used only after it, so a missing
				// TaleInstructions object throws at this line before any text is written.
				var menuInstructions				= GameObject.Find("TaleInstructions").GetComponent<MenuInstructions>();
				SetText(GameObject.Find(SCTextUI.Defaults_InstructionsMenuUI.TextInstructions)            	, localized.inst.TextInstructions);
				// The how-it-works paragraph goes to the component. The video, back and title
				// strings read by the constructor are not written by this branch.
				menuInstructions.HowItWorksString	= localized.inst.TextHowItWorks; 
				break;

				
			/*	---------------------------------------------------------------------------
			//	X. FoParents Scene
			---------------------------------------------------------------------------- */
			case TextProfile.ForParents:
				// The body paragraph goes into MenuForParents, and the title object gets the
				// home-menu For Parents string.
				var menuForParents					= GameObject.Find("TaleForParents").GetComponent<MenuForParents>();
				menuForParents.ForParentsString		= localized.forParents.TextForParents; 
				SetText(GameObject.Find(SCTextUI.Defaults_ForParentsUI.TextForParents)           			, localized.forParents.TitleForParents);
				break;

			/*	---------------------------------------------------------------------------
			//	XI. BeTheStar Scene
			---------------------------------------------------------------------------- */
			case TextProfile.BeTheStar:
				// Writes three of the BeTheStar strings: set-avatar, title and record.
				SetText(GameObject.Find(SCTextUI.Defaults_BeTheStarUI.TextSetAvatar),    localized.beTheStar.TextSetAvatar);
				SetText(GameObject.Find(SCTextUI.Defaults_BeTheStarUI.TextTitleBeTheStar),localized.beTheStar.TextTitleBeTheStar);
				SetText(GameObject.Find(SCTextUI.Defaults_BeTheStarUI.TextRecord),       localized.beTheStar.TextRecord);
				break;

			/*	---------------------------------------------------------------------------
			//	XII. SelectDressAvatar Scene
			---------------------------------------------------------------------------- */	
			case TextProfile.SelectDressAvatar:
        break;

			/*	---------------------------------------------------------------------------
			//	XIII. Memory-Menu Scene
			---------------------------------------------------------------------------- */	
			case TextProfile.MemoryMenu:
        break;

			/*	---------------------------------------------------------------------------
			//	XIV. Leaderboard Scene
			---------------------------------------------------------------------------- */	
			case TextProfile.Leaderboard:
        break;

			/*	---------------------------------------------------------------------------
		 	//  XV. SaveHighScore Scene
			---------------------------------------------------------------------------- */
			case TextProfile.SaveHighScore:
        break;
			/*	---------------------------------------------------------------------------
			//	XXI. Gallery Scene
			---------------------------------------------------------------------------- */	
			case TextProfile.Gallery:
				// Writes list entry 84, the last one the constructor reads.
				SetText(GameObject.Find(SCTextUI.Defaults_Gallery.TextTitleGallery),    localized.gallery.TextTitleGallery);
				break;
			
		}	// switch

	} 	// Setlocalized text
	
	
	
	
 	/*	--------------------------------------------------------------------
	//	 Utility methods : "Set" is a very common field name so rename it.
	-----------------------------------------------------------------------*/
	private void SetText(GameObject obj, string text)
	{
    // Without this null check, a scene lacking one named object would stop the whole branch.
    // Instead, the warning names the text that could not be placed, and the object part always
    // reads NULL since that path runs only when obj is null. An object found without a GUIText
    // still fails with an exception on the assignment.
    if (obj != null)
      obj.GetComponent<GUIText>().text = text;
	  else
	    Debug.LogWarning("SetText failed to set text:"+text+" for object "+ (obj != null ? obj.name : "NULL"));
	}



	

//--------------------------------------------------------------------------
} // EOF : SCTextUI
//--------------------------------------------------------------------------
