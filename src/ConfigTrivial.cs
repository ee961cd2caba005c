/*
 * Keeps one shared trivia-game state that persists across screens: string keys for game modes,
 * categories, age ranges, bonuses and screens, numeric avatar ids, the player list, the winner, a
 * score object, a strings manager and the question ids already used under each key. Callers reach
 * it only through Instance, which builds it on first access. Recording a played question depends
 * on call order: GetPlayedQuestions chooses the key and makes sure its list exists, and
 * SetPlayedId then adds to that list.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine.UI;

public class ConfigTrivial
{
	//Grupos
	public const string TOUCH_ROWS_TEXTS = "touchRowsTexts";
    public const string TOUCH_COLS_TEXTS = "touchColsTexts";
    public const string TOUCH_COLS_IMAGES = "touchColsImages";
    public const string DRAG_TEXT_TO_TEXT = "dragTextToText";
    public const string DRAG_TEXT_TO_IMAGE = "dragTextToImage";
    public const string DRAG_IMAGE_TO_IMAGE = "dragImageToImage";
    public const string DRAG_TEXTS_TO_BOX = "dragTextsToBox";
    public const string DRAG_IMAGES_TO_IMAGE = "dragImagesToImage";
    public const string DRAG_TEXTS_TO_IMAGE_WITH_HOLLOWS =  "dragTextsToImageWithHollows";

    //Categorias
    public const string CATEGORY_ANIMALS = "Animals";
    public const string CATEGORY_COOKING = "Cooking";
    public const string CATEGORY_TRAVELS = "Travels";
    public const string CATEGORY_NUMBERS = "Numbers";
    public const string CATEGORY_BODY = "Body";
    public const string CATEGORY_LETTERS = "Letters";
    public const string CATEGORY_MUSIC = "Music";

    //Rangos de edades
	public const string AGE_3_4 = "3-4";
    public const string AGE_5_6 = "5-6";
    public const string AGE_7_8 = "7-8";
    public const string AGE_9_10 = "9-10";
    public const string AGE_11_13 = "11-13";
    public const string AGE_14_17 = "14-17";
    public const string AGE_18_99 = "18-99";

    //Bonus
    public const string BONUS_ACCESSORY = "Accesory";
    public const string BONUS_X2 = "X2";
    public const string BONUS_LOST_TURN = "LostTurn";

    //Avatares
    public const int AVATAR_SIREN = 1;
    public const int AVATAR_GOOD_WITCH = 2;
    public const int AVATAR_BEAR = 3;
    public const int AVATAR_VAMPIRE = 4;
    public const int AVATAR_LIBRARIAN = 5;
    public const int AVATAR_TRITON = 6;
    public const int AVATAR_PIRATE = 7;
    public const int AVATAR_ROBOT = 8;
    public const int AVATAR_MONSTER = 9;
    public const int AVATAR_MAGICIAN = 10;
    public const int AVATAR_FAIRY = 11;
    public const int AVATAR_GHOST = 12;
    public const int AVATAR_ASTRONAUT = 13;
    public const int AVATAR_WITCH = 14;

    public const string NONE = "NONE";
	
	/// <summary>
	/// Stays null until the PlayerList setter runs, so RankingPlayerList needs a list assigned
	/// first.
	/// </summary>
	private List<Player> playerList;//(Coleccion de datos de los jugadores).
	public const int MAX_PLAYERS = 5;

    private int[] ageRange;

    private TrivialScore tScore;

    private Player winner;

    /// <summary>
    /// The key from the latest GetPlayedQuestions call; SetPlayedId writes to the list stored under
    /// it.
    /// </summary>
    private string currentKey;


    private StringsManager stringsManager;

    /// <summary>
    /// Maps each key to the ids of questions already asked under it.
    /// </summary>
    private Dictionary<string, List<float>> playedQuestions;

    public static class ScreensIds
    {
        public const string CONFIG_PLAYERS = "ConfigPlayers";
        public const string END = "End";
        public const string PLAY_GAME = "PlayGame";
    }
	private static ConfigTrivial instance;
	/// <summary>
	/// Private, so the only instance is the one Instance creates.
	/// </summary>
	private ConfigTrivial ()
	{
        tScore = new TrivialScore();
        stringsManager = new StringsManager();
        playedQuestions = new Dictionary<string, List<float>>();
	}
	
	public static ConfigTrivial Instance {
		get {
			if (instance == null) {
				instance = new ConfigTrivial ();
			}
			return instance;
		}
	}

    public StringsManager StringsManager
    {
        get
        {
            return stringsManager;
        }
    }

    public Player Winner
    {
        get
        {
            return winner;
        }
        set
        {
            winner = value;
        }
    }

    /// <summary>
    /// A key with no entry makes the indexer throw; the catch stores a new empty list so later
    /// calls and SetPlayedId find it. The caller gets the stored list itself, so ids added
    /// afterwards show up in it.
    /// </summary>
    public List<float> GetPlayedQuestions(string key)
    {
        currentKey = key;
        List<float> val;
        try
        {
            val = playedQuestions[key];
        }
        catch
        {
            List<float> list = new List<float>();
            playedQuestions[key] = list;
            val = list;
        }
        

        return val;
    }

    public void SetPlayedId(float id)
    {
        Debug.Log("////////////////");
        Debug.Log("GRABO " + id);
        Debug.Log("////////////////");

        // Fails if GetPlayedQuestions has not run since construction or since CleanPlayedQuestions
        // emptied the map, because currentKey then has no entry.
        playedQuestions[currentKey].Add(id);
    }

    public void CleanListPlayedQuestions(string key)
    {
        // Empties the list but keeps the key, unlike CleanPlayedQuestions; the key must already
        // exist.
        playedQuestions[key].Clear();
    }
    
    public void CleanPlayedQuestions()
    {
        playedQuestions.Clear();
    }

    public TrivialScore Tscore
    {
        get
        {
            return tScore;
        }
    }

    public void ChangeVolumeTheme(float volume)
    {
        // The volume changes only while music is on; otherwise nothing happens.
        if (FenteVioManager.Instance.Music == FenteVioManager.MusicMode.MusicOn)
        {
            GameObject.Find("UI_TaleMusic").GetComponent<AudioSource>().volume = volume;
        }
    }

    public List<Player> RankingPlayerList
    {
        get
        {
            // Category totals are sorted and reversed to get a descending order that sets each
            // ranking position.
            int[] listCategories = new int[playerList.Count];

            for (int i = 0; i < playerList.Count; i++)
            {
                listCategories[i] = playerList[i].TotalCategories;
            }

            System.Array.Sort(listCategories);
            System.Array.Reverse(listCategories);

            List<Player> aux = new List<Player>(playerList);
            List<Player> ordered = new List<Player>();

            // For each total, the player picked is the remaining one whose category count equals
            // it and whose Score is highest; with a tie, the earlier one stays because the test is
            // strict. Example: counts 3,1,3 with scores 10,5,20 give [3,3,1], so the order is 20,
            // then 10, then the single-category player.
            for (int i = 0; i < playerList.Count; i++)
            {
                int value = listCategories[i];
                int score = -1;
                int idx = 0;
                for (int j = 0; j < aux.Count; j++)
                {
                    if (aux[j].Categories.Count == value && aux[j].Score > score)
                    {
                        score = aux[j].Score;
                        idx = j;
                    }
                }
                ordered.Add(aux[idx]);
                // Taking the chosen player out of aux stops them from being picked again.
                aux.RemoveAt(idx);
            }

            return ordered;
        }
    }


    public List<Player> PlayerList
    {
        get
        {
            return playerList;
        }

        set
        {
            playerList = value;
        }
    }
}
