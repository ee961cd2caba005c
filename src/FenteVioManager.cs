/*
 * Keeps the app's global settings in one lazily created instance: language, music and sound modes,
 * two ten-slot score tables, scene names, and scene changes through a loading scene. The first
 * read of Instance restores everything from PlayerPrefs, fills the score tables, builds the
 * descriptor and detects the device type. Setters write to PlayerPrefs at once, so a value
 * survives restarts without a separate save step. Recording a score takes two calls in order: a
 * Check method finds the slot the score earns and remembers it, then the matching SaveLast method
 * inserts it and rewrites the stored slots.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class FenteVioManager
{
	/// <summary>
	/// Values are saved as ints under TALE_LANG and also index the localized share strings, so
	/// reordering members changes what saved preferences and those lookups mean; COUNT equals the
	/// number of real languages, ten.
	/// </summary>
	public enum Language
	{
		English,
		Chinese,
		Korean,
		Japanese,
		German,
		French,
		Spanish,
		Italian,
		Portuguese,
		Russian,
		COUNT
	}
	
	public enum MusicMode
	{
		MusicOn,
		MusicOff
	}
	
	public enum SoundsMode
	{
		SoundsOn,
		SoundsOff
	}
	
	/// <summary>
	/// LoadLevel always opens this scene first; the real target waits in NextLevelToLoad.
	/// </summary>
	public static readonly string LoadingScene = "LoadingScene";
	
	public static readonly float FadeTransitionTime = 0.3f;
	
	/// <summary>
	/// These codes are what GetLanguageStr returns; LT and CA have no Language member, so
	/// SetLanguage never assigns them.
	/// </summary>
	public static readonly string LANGUAGE_ENGLISH = "EN";
	public static readonly string LANGUAGE_CHINESE = "CH";
	public static readonly string LANGUAGE_KOREAN = "KR";
	public static readonly string LANGUAGE_JAPANESE = "JP";
	public static readonly string LANGUAGE_GERMAN = "DE";
	public static readonly string LANGUAGE_FRENCH = "FR";
	public static readonly string LANGUAGE_SPANISH = "ES";
	public static readonly string LANGUAGE_LATIN = "LT";
	public static readonly string LANGUAGE_ITALIAN = "IT";
	public static readonly string LANGUAGE_PORTUGUESE = "PT";
	public static readonly string LANGUAGE_RUSSIAN = "RU";
	public static readonly string LANGUAGE_CATALAN = "CA";
	
	public class FenteVioDescriptor
	{
		public string LevelHomeMenu;
		public string LevelInfo;
		public string LevelInstructions;
		public string LevelForParents;
		public string LevelChooseInfo;
		public string LevelGallery;
		public string LevelSaveHighScore;
		public string LevelLeaderboard;
		public string LevelPlayMemoryMenu;
		public string LevelMenuConfigPlayers;
		public string LevelPlayMemory;
		public string LevelFinalScore;
		
		public TaleConfig.Strings Strings;
	}
	
	/// <summary>
	/// The constructor is private, so Instance is the only way to get an object, and its first read
	/// creates this.
	/// </summary>
	private static FenteVioManager instance;
	
	/// <summary>
	/// Both tables hold ten scores after Instance runs, highest first; the Check methods depend on
	/// that descending order.
	/// </summary>
	private List<int> mBasicHighScores = new List<int>();
	
	private List<int> mAdvancedHighScores = new List<int>();
	
	private FenteVioDescriptor mDescriptor;
	
	private string mLanguageStr;
	
	private Language mLanguage;
	
	private MusicMode mMusic;
	
	private SoundsMode mSounds;
	
	/// <summary>
	/// Pending entry left by the last successful Check call and read by the matching SaveLast call.
	/// </summary>
	private int mLastBasicHighScore;
	
	private int mLastBasicHighScorePos;
	
	private int mLastAdvancedHighScore;
	
	private int mLastAdvancedHighScorePos;
	
	private bool mIsTouchDevice;
	
	private AudioSource mButtonClickSound;
	
	private string mNextLevelToLoad = string.Empty;
	
	private string mLastLevelLoaded = string.Empty;
	
	private FenteVioManager()
	{
	}
	
	public static FenteVioManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new FenteVioManager();
				if (PlayerPrefs.HasKey("TALE_LANG"))
				{
					instance.SetLanguage((Language) PlayerPrefs.GetInt("TALE_LANG"));
				}
				else
				{
					// The system language name is uppercased and matched, e.g. French becomes
					// FRENCH and selects French, while Chinese matches nothing and falls back to
					// English. This call also writes TALE_LANG, so later launches take the branch
					// above.
					instance.SetLanguage(Application.systemLanguage.ToString());
				}
				
				if (PlayerPrefs.HasKey("MUSIC_MODE"))
				{
					instance.mMusic = (MusicMode)PlayerPrefs.GetInt("MUSIC_MODE");
				}
				else
				{
					instance.mMusic = MusicMode.MusicOn;
				}
				if (PlayerPrefs.HasKey("SOUNDS_MODE"))
				{
					instance.mSounds = (SoundsMode)PlayerPrefs.GetInt("SOUNDS_MODE");
				}
				else
				{
					instance.mSounds = SoundsMode.SoundsOn;
				}
				
				// A slot counts as filled when its name key exists, but the value is read from its
				// score key; a missing slot counts as 0.
				for (int i = 0; i < 10; i ++)
				{
					if (PlayerPrefs.HasKey("basic_name" + i))
					{
						instance.mBasicHighScores.Add(PlayerPrefs.GetInt("basic_score" + i));
					}
					else
					{
						instance.mBasicHighScores.Add(0);
					}
					
					if (PlayerPrefs.HasKey("advanced_name" + i))
					{
						instance.mAdvancedHighScores.Add(PlayerPrefs.GetInt("advanced_score" + i));
					}
					else
					{
						instance.mAdvancedHighScores.Add(0);
					}
				}
				
				instance.buildDescriptors();
				
				instance.checkDeviceType();
			}
			
			return instance;
		}
	}
	
	public FenteVioDescriptor Descriptor
	{
		get
		{
			return mDescriptor;
		}
	}
	
	private void buildDescriptors()
	{
		FenteVioDescriptor descriptor = new FenteVioDescriptor();
		descriptor.LevelHomeMenu = "TaleHomeMenu";
		descriptor.LevelInfo = "TaleInfo";
		descriptor.LevelInstructions = "TaleInstructions";
		descriptor.LevelForParents = "TaleForParents";
		descriptor.LevelChooseInfo = "TaleChooseInfo";
		descriptor.LevelGallery = "TaleGallery";
		descriptor.LevelSaveHighScore = "TaleSaveHighScore";
		descriptor.LevelLeaderboard = "Leaderboard";
		descriptor.LevelMenuConfigPlayers = "MenuConfigPlayers";
		descriptor.LevelPlayMemory = "PlayScreen";
		descriptor.LevelFinalScore = "SaveHighScore";
		descriptor.Strings = new TaleConfig.TaleStrings();
		mDescriptor = descriptor;
	}
	
	public string GetFilepath(string aName)
	{
		string sFilePath = Path.Combine(Application.persistentDataPath, aName);
		
		return sFilePath;
	}
	
	public Language GetLanguage()
	{
		return mLanguage;
	}
	
	/// <summary>
	/// Accepts a code or a name in any case, e.g. "fra" or "Spanish"; any other input, such as
	/// "DE", selects English, because only French and Spanish are recognized here.
	/// </summary>
	public void SetLanguage(string lang)
	{
		string lang_up = lang.ToUpper();
		
		if (lang_up == LANGUAGE_FRENCH || lang_up == "FRENCH"  || lang_up == "FRA") SetLanguage(Language.French);
		else if (lang_up == LANGUAGE_SPANISH || lang_up == "SPANISH" || lang_up == "SPA" || lang_up == "SP") SetLanguage(Language.Spanish);
		else SetLanguage(Language.English);
	}
	
	/// <summary>
	/// Stores the choice at once, so the next Instance creation restores it.
	/// </summary>
	public void SetLanguage(Language language)
	{
		mLanguage = language;
		switch (language)
		{
			// COUNT has no case, so it leaves the previous language string in place, which is null
			// on first use.
			case Language.English: mLanguageStr = LANGUAGE_ENGLISH; break;
			case Language.Chinese: mLanguageStr = LANGUAGE_CHINESE; break;
			case Language.Korean: mLanguageStr = LANGUAGE_KOREAN; break;
			case Language.Japanese: mLanguageStr = LANGUAGE_JAPANESE; break;
			case Language.German: mLanguageStr = LANGUAGE_GERMAN; break;
			case Language.French: mLanguageStr = LANGUAGE_FRENCH; break;
			case Language.Spanish: mLanguageStr = LANGUAGE_SPANISH; break;
			case Language.Italian: mLanguageStr = LANGUAGE_ITALIAN; break;
			case Language.Portuguese: mLanguageStr = LANGUAGE_PORTUGUESE; break;
			case Language.Russian: mLanguageStr = LANGUAGE_RUSSIAN; break;
		}
		
		PlayerPrefs.SetInt("TALE_LANG", (int)language);
	}
	
	public MusicMode Music
	{
		get
		{
			return mMusic;
		}
		set
		{
			mMusic = value;
			PlayerPrefs.SetInt("MUSIC_MODE", (int)value);
		}
	}
	
	public SoundsMode Sounds
	{
		get
		{
			return mSounds;
		}
		set
		{
			mSounds = value;
			PlayerPrefs.SetInt("SOUNDS_MODE", (int)value);
		}
	}
	
	public List<int> GetBasicHighScores()
	{
		return mBasicHighScores;
	}
	
	public List<int> GetAdvancedHighScores()
	{
		return mAdvancedHighScores;
	}
	
	/// <summary>
	/// Returns at the first slot whose score is strictly lower. With [50, 40, 30, 0, ...], a score
	/// of 40 passes 50 and ties 40, then beats 30, so position 2 is remembered; ties rank below
	/// older entries.
	/// </summary>
	public bool CheckBasicHighScores(int score)
	{
		for (int i = 0; i < mBasicHighScores.Count; i ++)
		{
			if (score > mBasicHighScores[i])
			{
				mLastBasicHighScore = score;
				mLastBasicHighScorePos = i;
				return true;
			}
		}
		return false;
	}
	
	public bool CheckAdvancedHighScores(int score)
	{
		for (int i = 0; i < mAdvancedHighScores.Count; i ++)
		{
			if (score > mAdvancedHighScores[i])
			{
				mLastAdvancedHighScore = score;
				mLastAdvancedHighScorePos = i;
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Does nothing unless a Check call found a slot; a score of zero is treated as none pending.
	/// Insert then RemoveAt keeps ten entries. The loop runs from the bottom up, so each slot
	/// copies the one above before that one is overwritten; for position 2 it copies 8 into 9, down
	/// to 2 into 3, then writes the new name and score into slot 2.
	/// </summary>
	public void SaveLastBasicHighScore(string name)
	{
		if (mLastBasicHighScore != 0)
		{
			mBasicHighScores.Insert(mLastBasicHighScorePos, mLastBasicHighScore);
			mBasicHighScores.RemoveAt(mBasicHighScores.Count-1);
			for (int i = mBasicHighScores.Count-1; i > mLastBasicHighScorePos; i --)
			{
				PlayerPrefs.SetInt("basic_score" + i, PlayerPrefs.GetInt("basic_score" + (i-1)));
				PlayerPrefs.SetString("basic_name" + i, PlayerPrefs.GetString("basic_name" + (i-1)));
			}
			PlayerPrefs.SetInt("basic_score" + mLastBasicHighScorePos, mLastBasicHighScore);
			PlayerPrefs.SetString("basic_name" + mLastBasicHighScorePos, name);
			Debug.Log("Guardada puntuación básica " + mLastBasicHighScorePos + " con nombre " + PlayerPrefs.GetString("basic_name" + mLastBasicHighScorePos) + " y puntos " + PlayerPrefs.GetInt("basic_score" + mLastBasicHighScorePos));
		}
	}
	
	/// <summary>
	/// Same steps as the basic table, using the advanced keys and fields.
	/// </summary>
	public void SaveLastAdvancedHighScore(string name)
	{
		if (mLastAdvancedHighScore != 0)
		{
			mAdvancedHighScores.Insert(mLastAdvancedHighScorePos, mLastAdvancedHighScore);
			mAdvancedHighScores.RemoveAt(mAdvancedHighScores.Count-1);
			for (int i = mAdvancedHighScores.Count-1; i > mLastAdvancedHighScorePos; i --)
			{
				PlayerPrefs.SetInt("advanced_score" + i, PlayerPrefs.GetInt("advanced_score" + (i-1)));
				PlayerPrefs.SetString("advanced_name" + i, PlayerPrefs.GetString("advanced_name" + (i-1)));
			}
			PlayerPrefs.SetInt("advanced_score" + mLastAdvancedHighScorePos, mLastAdvancedHighScore);
			PlayerPrefs.SetString("advanced_name" + mLastAdvancedHighScorePos, name);
			Debug.Log("Guardada puntuación avanzada " + mLastAdvancedHighScorePos + " con nombre " + PlayerPrefs.GetString("advanced_name" + mLastAdvancedHighScorePos) + " y puntos " + PlayerPrefs.GetInt("advanced_score" + mLastAdvancedHighScorePos));
		}
	}
	
	public string GetLanguageStr()
	{
		return mLanguageStr;
	}
	
	/// <summary>
	/// The target is stored first, so LoadNextLevel can read it once the loading scene is running.
	/// </summary>
	public void LoadLevel(string level)
	{
		NextLevelToLoad = level;
		Application.LoadLevel(LoadingScene);
	}
	
	/// <summary>
	/// Loads whatever NextLevelToLoad holds, which is an empty string until LoadLevel or the setter
	/// assigns it.
	/// </summary>
	public void LoadNextLevel()
	{
		Debug.Log("mNextLevelToLoad " + mNextLevelToLoad);
		
		Application.LoadLevel(mNextLevelToLoad);
	}
	
	public string NextLevelToLoad
	{
		get
		{
			return mNextLevelToLoad;
		}
		set
		{
			mNextLevelToLoad = value;
		}
	}
	
	public string LastLevelLoaded
	{
		get
		{
			return mLastLevelLoaded;
		}
		set
		{
			mLastLevelLoaded = value;
		}
	}
	
	public void PerformShareEmail()
	{
		// Entry 2 of the localized array becomes the mail body; EscapeURL turns spaces into '+',
		// which the Replace changes to %20 so mail clients show spaces.
		string[] networkStrings = Descriptor.Strings.GetLocalizedSocialNetworksShareString((int)GetLanguage());
		
		Application.OpenURL("mailto:?subject=Playbright&body=" + WWW.EscapeURL(networkStrings[2]).Replace("+", "%20"));
	}
	
	public void PerformContactEmail()
	{
		Application.OpenURL("mailto:info@playbright.example?subject=Contact");
	}
	
	public void PerformReview()
	{
		Application.OpenURL("market://details?id=example.playbright.triviafree");
	}
	
	public bool IsTouchDevice
	{
		get
		{
			return mIsTouchDevice;
		}
		set
		{
			mIsTouchDevice = value;
		}
	}
	
	/// <summary>
	/// Device types other than Desktop and Handheld leave the flag unchanged, which is false on a
	/// new instance.
	/// </summary>
	private void checkDeviceType()
	{
		if (SystemInfo.deviceType == DeviceType.Desktop)
		{
			mIsTouchDevice = false;
		}
		else if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			mIsTouchDevice = true;
		}
		Debug.Log ("********** checkDeviceType mIsTouchDevice: " + mIsTouchDevice);
	}
	
	/// <summary>
	/// Reuses the existing click-sound object when there is one, otherwise creates it;
	/// PlayButtonClickSound stays silent until this has run.
	/// </summary>
	public void SetButtonClickSound()
	{
		SLButtonClickSound sound = SLButtonClickSound.Instance;
		if (sound != null)
		{
			mButtonClickSound = sound.gameObject.GetComponent<AudioSource>();
		}
		else
		{
			mButtonClickSound = SLButtonClickSound.CreateUIButtonClickSound().GetComponent<AudioSource>();
		}
	}
	
	/// <summary>
	/// Plays only when a source has been set and sounds are on.
	/// </summary>
	public void PlayButtonClickSound()
	{
		if (mButtonClickSound != null && mSounds == SoundsMode.SoundsOn)
		{
			mButtonClickSound.Play();
		}
	}
}
