/*
 * Runs the turns of a category game as a state machine. Handlers and view callbacks only assign
 * currentState, and Update does each state's entry work once per change, mostly by dispatching an
 * event to the view. A round copies the configured players into a pool. A regular turn picks a
 * random player, draws a weighted option among seven categories and the X2, LostTurn and Accesory
 * bonuses, and removes that player from the pool. Engine events score the answer on the player,
 * and CheckEndTurn then ends the game, continues the round or shows progress before a new round.
 * StartPlay must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using PelriNia.Manager;

public class PlayModel : EventDispatcher
{
    public const string ON_PLAYER_CHOOSED = "OnPlayerChoosed";
    public const string ON_INIT_TURN = "OnInitTurn";
    public const string ON_WAITING_SHOOT = "OnWaitingShoot";
    public const string ON_PLAY = "OnPlay";    
    public const string ON_SHOW_PROGRESS = "OnShowProgress";
    public const string ON_HIDE_ENGINE = "OnHideEngine";
    public const string ON_END_GAME = "OnEndGame";
    public const string SHOW_MESSAGE = "ShowMessage";
    public const string SHOW_SELECT_ACCESSORY = "ShowSelectAccessory";

    public const string NONE = "none";

    //Privates    
    private const string PATH_COOKING = "cooking_questions";
    private const string PATH_TRAVELS = "travels_questions";
    private const string PATH_NUMBERS = "numbers_questions";
    private const string PATH_LETTERS = "letters_questions";
    private const string PATH_BODY = "body_questions";
    private const string PATH_ANIMALS = "animals_questions";
    private const string PATH_MUSIC = "music_questions";

    /// <summary>
    /// Values passed on as IdRoullete in TurnItem. The seven category values go to CategoryItem in
    /// StartPlay, and the other three go to the bonus options in FillDataOption.
    /// </summary>
    private const int ROULLETE_X2 = 0;
    private const int ROULLETE_NUMBERS = 1;
    private const int ROULLETE_TRAVELS = 2;
    private const int ROULLETE_LOST_TURN = 3;
    private const int ROULLETE_MUSIC = 4;
    private const int ROULLETE_COOKING = 5;
    private const int ROULLETE_BODY = 6;
    private const int ROULLETE_ACCESSORY = 7;
    private const int ROULLETE_LETTERS = 8;
    private const int ROULLETE_ANIMALS = 9;

    //Lists
    private List<CategoryItem> categories;
    private List<string> idsCategoriesAndBonus;
    /// <summary>
    /// FillDataOption fills this list in a fixed order: the seven categories at 0 to 6 in the order
    /// of categories, then X2 at 7, LostTurn at 8 and Accesory at 9. These indices match those of
    /// categories and randomList, which MakeRandomToLastCategory relies on.
    /// </summary>
    private List<OptionRandom> optionsRandom;

    //Models    
    private ConfigTrivial configTrivial;
    /// <summary>
    /// Pool of players still due a regular turn this round. Init rebuilds it and RemoveTurnPlayer
    /// shrinks it.
    /// </summary>
    private List<Player> playersCurrent;
    private Player playerCurrent;
    private CategoryItem categoryCurrent;
    private CategoryInGame messages;

    //Views
    private EngineCommon[] engines;
    private ProgressPopup progressPopup;
    private PannelMessage panel;
    private AccessoriesController accesories;


    private int counterTurn;
    /// <summary>
    /// Index of playerCurrent in playersCurrent, set by GetRandomPlayer and used by
    /// RemoveTurnPlayer. It stays valid because nothing else removes from the pool between those
    /// two calls.
    /// </summary>
    private int idCurrentPlayer;
    private int indexBonusX2;
    private int indexAccesory;
    /// <summary>
    /// Counts entries into WaitingPlayerShoot while isBonusX2 is set. NextPlay clears the bonus
    /// once it reaches 2.
    /// </summary>
    private int counterX2;
    private int randomTurn;

    private bool isBonusX2;
    private bool isLastTurn;
    private bool isBonusAccessory;
    private bool isBonusLostTurn;
    private bool isSuccess;

    /// <summary>
    /// IdName of the last drawn option, shared by all players. Turn uses it to prevent two Accesory
    /// results in a row.
    /// </summary>
    private string lastOption;

    /// <summary>
    /// Weighted items whose values are indices into optionsRandom. Turn rebuilds it on every draw.
    /// </summary>
    private Randomizator.Item<int>[] randomList;
    private OptionRandom optionChoosed;

    //ESTADOS  
    private enum State
    {
        Start,
        Init,        
        ChoosePlayer,
        WaitingPlayerShoot,
        Turn,
        BonusWon,        
        SelectAccessory,
        Play,
        CategoryWon,
        CheckEndTurn,
        ShowProgress,
        EndGame
    };

    /// <summary>
    /// Both fields start at Start, the enum default, so Update does nothing until StartPlay sets
    /// Init.
    /// </summary>
    private State currentState;
    private State previousState;

    public PlayModel()
    {
        
    }

    /// <summary>
    /// Subscribes to the engines' results and to the progress, message and accessory views, and
    /// builds categories and the weighted options. It then sets Init, so the next Update starts the
    /// first round.
    /// </summary>
    public void StartPlay(EngineCommon[] engines, ProgressPopup progressPopup, PannelMessage panel, AccessoriesController accesories)
    {
        FenteVioManager manager = FenteVioManager.Instance;
        
        for (int i = 0; i < engines.Length; i++)        
        {
            engines[i].addEventListener("success", SucccesTurn);
            engines[i].addEventListener("failure", FailureTurn);
            engines[i].addEventListener("closed", CompleteHidePopupTurn);
        }

        // The texts shown by CategoryInGame are picked by the language currently set on
        // FenteVioManager.
        configTrivial = ConfigTrivial.Instance;
        messages = new CategoryInGame(configTrivial.StringsManager.GetData(manager.GetLanguageStr(), "PlayScreen"));

        //Define data
        categories = new List<CategoryItem>() 
        {
            new CategoryItem("Animals", PATH_ANIMALS, ROULLETE_ANIMALS),
            new CategoryItem("Cooking", PATH_COOKING, ROULLETE_COOKING),
            new CategoryItem("Travels", PATH_TRAVELS, ROULLETE_TRAVELS),
            new CategoryItem("Music", PATH_MUSIC, ROULLETE_MUSIC),
            new CategoryItem("Letters", PATH_LETTERS, ROULLETE_LETTERS),
            new CategoryItem("Numbers", PATH_NUMBERS, ROULLETE_NUMBERS),
            new CategoryItem("Body", PATH_BODY, ROULLETE_BODY),
        };

        progressPopup.addEventListener("hidePopupProgress", ProgressFinished);
        panel.addEventListener("OnCompleteHide", OnCompleteHideMessage);
        accesories.addEventListener("accesorySelected", OnCompleteSelectAccessory);

        this.engines = engines;
        this.progressPopup = progressPopup;
        this.panel = panel;
        this.accesories = accesories;                
        FillDataOption();
        currentState = State.Init;        
    }

    /// <summary>
    /// Called by the view once it has shown the chosen player.
    /// </summary>
    public void FromViewChoosePlayerComplete()
    {
        currentState = State.WaitingPlayerShoot;
    }

    /// <summary>
    /// Called by the view when the player shoots. Update then runs Turn to draw the option.
    /// </summary>
    public void FromViewPlayerShoot()
    {
        currentState = State.Turn;
    }
    
    public Player GetPlayerCurrent()
    {
        return playerCurrent;
    }

    public string GetOptionCurrent()
    {
        return optionChoosed.IdName;
    }

    public string GetCategoryLabelCurrent()
    {
        // Needs a category turn, because NextPlay sets categoryCurrent to null for bonus options.
        return messages.GetCategoryName(categoryCurrent.Id);
    }

    public bool GetIsX2Bonus()
    {
        return isBonusX2;
    }
        
    public bool GetIsLastTurn()
    {
        return isLastTurn;
    }

    private void FillDataOption()
    {
        optionsRandom = new List<OptionRandom>();
        for (int i = 0; i < categories.Count; i++)
        {
            optionsRandom.Add(new OptionRandom(categories[i].IdRoullete, categories[i].Id));
        }

        optionsRandom.Add(new OptionRandom(ROULLETE_X2, "X2"));
        optionsRandom.Add(new OptionRandom(ROULLETE_LOST_TURN, "LostTurn"));
        optionsRandom.Add(new OptionRandom(ROULLETE_ACCESSORY, "Accesory"));

        MakeRandomOptions();                
    }

    /// <summary>
    /// Gives the last option, Accesory at index 9, weight 15 and each of the other nine weight 9.4,
    /// a total of 99.6.
    /// </summary>
    private void MakeRandomOptions()
    {        
        int lastIndex = optionsRandom.Count - 1;

        this.randomList = new Randomizator.Item<int>[optionsRandom.Count];

        for (int i = 0; i < optionsRandom.Count; i++)
        {
            if (i == lastIndex)
            {                
                randomList[i] = makeRandomItem(i, 15f);
            }
            else
            {                
                randomList[i] = makeRandomItem(i, 9.4f);
            }
        }        
    }

    Randomizator.Item<int> makeRandomItem(int value, float weight)
    {
        return new Randomizator.Item<int>()
        {
            value = value,
            weight = weight
        };
    }

    /// <summary>
    /// Entry work runs only on a call where currentState differs from previousState. previousState
    /// is updated first, so a state assigned inside a case is handled on a later call. Assigning
    /// the state that is already current triggers nothing.
    /// </summary>
    void Update()
    {
        if (currentState != previousState)
        {
            previousState = currentState;
            Debug.Log("currentState " + currentState);
            switch (currentState)
            {
                case State.Init:
                    LogState("INIT STATE");
                    Init();
                    break;

                case State.ChoosePlayer:
                    LogState("CHOOSE PLAYER");
                    playerCurrent = GetRandomPlayer();
                    dispatch(ON_PLAYER_CHOOSED, playerCurrent);                    
                    break;

                case State.WaitingPlayerShoot:
                    LogState("WAITING PLAYER SHOOT");

                    // The flag sent with ON_WAITING_SHOOT is true while an accessory or X2 bonus
                    // is set.
                    bool isFirstTurn = isBonusAccessory || isBonusX2 ? true : false;                    

                    if (isBonusX2)
                    {
                        counterX2++;
                    }

                    dispatch(ON_WAITING_SHOOT, isFirstTurn);
                    break;

                case State.Turn:
                    LogState("TURN STATE");                    
                    Turn();                    
                    break;

                case State.BonusWon:
                    LogState("BONNUS WON ");

                    if (isBonusX2)
                    {                        
                        SendMessagePopup(messages.GetMessage("X2"));

                    }
                    else if (isBonusLostTurn)
                    {                        
                        SendMessagePopup(messages.GetMessage("LostTurn"));
                    }
                    else
                    {                        
                        SendMessagePopup(messages.GetMessage("Accesory"));                        
                    }
                    break;


                case State.SelectAccessory:
                    LogState("SELECT ACCESSORY");
                    dispatch(SHOW_SELECT_ACCESSORY);
                    break;

                case State.Play:
                    LogState("PLAY STATE");
                    // isSuccess is reset on entry so a success from an earlier question can't
                    // carry into this one. Only a later success event sets it again.
                    isSuccess = false;
                    dispatch(ON_PLAY);
                    break;


                // The tests run in order. A player holding every category ends the game. Otherwise
                // an X2 bonus keeps the same player shooting whether or not the pool is empty.
                // Otherwise a non-empty pool chooses the next player, and an empty one shows
                // progress, after which ProgressFinished starts a new round.
                case State.CheckEndTurn:
                    LogState("CHECK END TURN playerCurrent.Categories.Count "+ playerCurrent.Categories.Count +" categories.Count " + categories.Count);
                    if (playerCurrent.Categories.Count == categories.Count)
                    {
                        currentState = State.EndGame;
                    }
                    else if (playersCurrent.Count > 0)
                    {                        
                        if (isBonusX2)
                        {
                            currentState = State.WaitingPlayerShoot;
                        }
                        else
                        {
                            currentState = State.ChoosePlayer;
                        }
                                               
                    }
                    else if (isBonusX2)
                    {
                        currentState = State.WaitingPlayerShoot;
                    }
                    else
                    {                        
                        currentState = State.ShowProgress;
                    }
                    break;

                case State.CategoryWon:
                    LogState("CATEGORY WON");                    
                    SendMessagePopup(messages.GetMessage(categoryCurrent.Id));
                    break;

                case State.ShowProgress:
                    LogState("SHOW PROGRESS");
                    dispatch(ON_SHOW_PROGRESS);
                    break;

                case State.EndGame:
                    LogState("END GAME");
                    // Clean runs before Winner is set. The winner is the player whose turn passed
                    // the all-categories test.
                    Clean();
                    configTrivial.Winner = playerCurrent;
                    dispatch(ON_END_GAME);
                    break;
            }
        }
    }

    private void LogState(string log)
    {
        Debug.Log("\n ====> " + log + " <====");
    }    

    private void SendMessagePopup(Message message)
    {
        dispatch(SHOW_MESSAGE, message);
    }

    /// <summary>
    /// Resets the turn flags of all configured players and copies the list into the pool, so
    /// RemoveTurnPlayer shrinks only the copy. Bonus flags and isLastTurn are cleared for the new
    /// round.
    /// </summary>
    private void Init()
    {
        for (int i = 0; i < configTrivial.PlayerList.Count; i++)
        {
            configTrivial.PlayerList[i].IsTurnFinished = false;
        }
        
        playersCurrent = new List<Player>(configTrivial.PlayerList);
        isBonusAccessory = isBonusLostTurn = isBonusX2 = false;
        currentState = State.ChoosePlayer;
        isLastTurn = false;
    }

    /// <summary>
    /// With one category left (6 of 7), the weights favour that category; otherwise the default
    /// weights are rebuilt, dropping any earlier skew. An X2 bonus limits the draw to categories,
    /// and Accesory as the previous result excludes Accesory. lastOption is updated before
    /// NextPlay, which receives the option's IdName as its category id.
    /// </summary>
    private void Turn()
    {
        if (playerCurrent.Categories.Count == categories.Count - 1)
        {
            UnityEngine.Debug.Log("--------------------------------");
            UnityEngine.Debug.Log("------- ME QUEDA UNA ----------- index category "+GetLastCategory());
            UnityEngine.Debug.Log("--------------------------------");
            MakeRandomToLastCategory(GetLastCategory());                    
        }
        else
        {
            MakeRandomOptions();                                
        }                

        if (isBonusX2)
        {            
            randomTurn = GetFilteredOption("X2");
        }
        else if (lastOption == "Accesory")
        {            
            randomTurn = GetFilteredOption("Accesory");
        }
        else
        {                        
            randomTurn = GetRandomOption();
        }

        this.optionChoosed = optionsRandom[randomTurn];        

        lastOption = optionChoosed.IdName;
        NextPlay(lastOption);        
    }

    private void OnCompleteRoullete()
    {
        if (optionChoosed.IdName == "X2")                                      
        {
            indexBonusX2 = randomTurn;
            isBonusX2 = true;            
            currentState = State.BonusWon;
        }        
        else if (optionChoosed.IdName == "LostTurn")
        {            
            isBonusLostTurn = true;
            currentState = State.BonusWon;
        }
        else if (optionChoosed.IdName == "Accesory")
        {            
            indexAccesory = randomTurn;
            isBonusAccessory = true;            
            currentState = State.BonusWon; 

        }
        else
        {            
            currentState = State.Play;
        }

        Debug.Log("===> MODEL CompleteRoullete");
    }

    /// <summary>
    /// Redraws until the option passes. With "X2" only indices 0 to 6, the categories, are
    /// accepted; with "Accesory" anything except Accesory is accepted. Any other argument accepts
    /// the first draw.
    /// </summary>
    private int GetFilteredOption(string optionChoosed)
    {
        int index = GetRandomOption();        
        OptionRandom option = optionsRandom[index];
        
        while ( (optionChoosed == "X2" && (option.IdName == "Accesory" || option.IdName == "X2" || option.IdName == "LostTurn")) ||
                (optionChoosed == "Accesory" && (option.IdName == "Accesory")) 
            ) 
        {
            index = GetRandomOption();
            option = optionsRandom[index];
        }

        return index;
    }

    

    private int GetRandomOption()
    {
        return Randomizator.PickOne(randomList);
    }

    /// <summary>
    /// The removal test runs before either bonus flag is cleared, so the turn that uses up a bonus
    /// still skips RemoveTurnPlayer. Trace: with isBonusX2 set, the second WaitingPlayerShoot
    /// brings counterX2 to 2, and the turn after it skips removal and then clears the bonus.
    /// categoryCurrent is null for the three bonus options.
    /// </summary>
    private void NextPlay(string idCategory)
    {
        if (!isBonusX2 && !isBonusAccessory)
        {
            RemoveTurnPlayer();           
        }
        
        if (counterX2 == 2)
        {
            counterX2 = 0;
            isBonusX2 = false;
        }

        if (isBonusAccessory)
        {
            isBonusAccessory = false;
        }

        if (optionChoosed.IdName != "X2" && optionChoosed.IdName != "LostTurn" && optionChoosed.IdName != "Accesory")
        {        
            categoryCurrent = GetCategory(idCategory);            
        }
        else
        {
            categoryCurrent = null;
        }
        dispatch(ON_INIT_TURN, new TurnItem(playerCurrent, categoryCurrent, optionChoosed.IdRoullete));        
    }    

    /// <summary>
    /// Returns the index in categories of the first category the player lacks. For example, a
    /// player missing only Music: Animals, Cooking and Travels are found at 0 to 2, Music at 3 is
    /// not, so it returns 3. If nothing were missing, the loop would end on the last index, 6.
    /// </summary>
    private int GetLastCategory()
    {
        bool isFound;
        string categoryCurrent;
        int index = 0;
        for (int i = 0; i < categories.Count; i++)
        {
            categoryCurrent = categories[i].Id;
            isFound = false;
            index = i;
            for (int j = 0; j < playerCurrent.Categories.Count; j++)
            {                
                if (categoryCurrent == playerCurrent.Categories[j])
                {
                    isFound = true;
                    break;
                }
            }

            if (!isFound)
            {
                Debug.Log("------------  LA CATEGORÍA QUE FALTA ----------" + categoryCurrent);
                break;                
            }
                        
        }
                
        return index;
    }

    /// <summary>
    /// The option at indexLastCategory gets weight 35 and the other nine get 7.2 each, a total of
    /// 99.8. This relies on categories occupying the same indices in optionsRandom.
    /// </summary>
    private void MakeRandomToLastCategory(int indexLastCategory)
    {
        this.randomList = new Randomizator.Item<int>[optionsRandom.Count];
        Debug.Log("********* indexLastCategory " + indexLastCategory);
        for (int i = 0; i < optionsRandom.Count; i++)
        {
            if (i == indexLastCategory)
            {
                randomList[i] = makeRandomItem(i, 35f);
            }
            else
            {
                randomList[i] = makeRandomItem(i, 7.2f);
            }   
        }
    }

    private void ProgressFinished()
    {        
        currentState = State.Init;
    }

    private void RemoveTurnPlayer()
    {        
        Debug.Log("\n \\\\\\\\\\\\\\\\\\\\\\\\\\");
        Debug.Log(" BORRRO DE LA randomList playersCurrent.Count " + playersCurrent.Count + " - idCurrentPlayer " + idCurrentPlayer);
        Debug.Log("\\\\\\\\\\\\\\\\\\\\\\\\\\ \n");

        // Marks the player finished and removes them from the pool only; configTrivial.PlayerList
        // still holds them.
        playersCurrent[idCurrentPlayer].IsTurnFinished = true;
        playersCurrent.RemoveAt(idCurrentPlayer);
    }

    private Player GetRandomPlayer()
    {                    
        // Range with int arguments excludes the maximum, so for 3 players in the pool it returns 0
        // to 2.
        idCurrentPlayer = UnityEngine.Random.Range(0, playersCurrent.Count);
        return playersCurrent[idCurrentPlayer];
    }

    private CategoryItem GetCategory(string idCategory)
    {
        // Falls back to index 0, Animals, when no Id matches.
        int index = 0;
        for (int i = 0; i < categories.Count; i++)
        {
            if (idCategory == categories[i].Id)
            {
                index = i;
                break;
            }
        }
       
        return categories[index];
    }
    
    private void SucccesTurn()
    {
        Debug.Log("ACIERTO");
        isSuccess = true;
    }

    private void FailureTurn()
    {
        Debug.Log("FALLO");
        isSuccess = false;
    }

    /// <summary>
    /// The engine's "success" or "failure" event, if any, fires before "closed"; a question closed
    /// with neither scores as not right.
    /// </summary>
    private void CompleteHidePopupTurn()
    {
        // Needs categoryCurrent to be set. The bool returned by SetDataTurn decides whether the
        // CategoryWon message is shown before CheckEndTurn.
        bool isCategoryWon = playerCurrent.SetDataTurn(this.isSuccess, categoryCurrent.Id);

        Dictionary<string, bool> dic = new Dictionary<string, bool>();
        dic["isCategoryWon"] = isCategoryWon;
        dic["isSuccess"] = isSuccess;
        // The current player already left the pool in NextPlay, so with no player left in it this
        // is the last turn of the round.
        if (playersCurrent.Count == 0)
        {
            isLastTurn = true;            
        }
        
        dispatch(ON_HIDE_ENGINE, dic);

        if (isCategoryWon)
        {            
            currentState = State.CategoryWon;
        }        
        else
        {            
            currentState = State.CheckEndTurn;
        }                
    }
    

    /// <summary>
    /// CategoryWon is tested first because an X2 bonus may still be set after a category message,
    /// and that path must still pass through CheckEndTurn. LostTurn goes to CheckEndTurn and clears
    /// its flag. X2 goes straight to another shot. Anything else is the accessory message, which
    /// opens accessory selection.
    /// </summary>
    private void OnCompleteHideMessage()
    {
        if (currentState == State.CategoryWon)
        {
            currentState = State.CheckEndTurn;
        }
        else if (isBonusLostTurn)
        {
            currentState = State.CheckEndTurn;
            isBonusLostTurn = false;
        }
        else if (isBonusX2)
        {
            currentState = State.WaitingPlayerShoot;
        }
        else
        {            
            currentState = State.SelectAccessory;
        }
    }

    private void OnCompleteSelectAccessory()
    {
        // After picking an accessory, the same player shoots again.
        currentState = State.WaitingPlayerShoot;
    }

    private void Clean()
    {        
        // Clears the played-question records kept in ConfigTrivial, then drops the success and
        // failure listeners on the engines and the listeners on the three views.
        configTrivial.CleanPlayedQuestions();        
        for (int i = 0; i < engines.Length; i++)
        {
            engines[i].removeEventListener("success", SucccesTurn);
            engines[i].removeEventListener("failure", FailureTurn);
        }

        progressPopup.removeEventListener("hidePopupProgress", ProgressFinished);
        panel.removeEventListener("OnCompleteHide", OnCompleteHideMessage);
        accesories.removeEventListener("accesorySelected", OnCompleteSelectAccessory);
    }

    /// <summary>
    /// Pairs an option's roulette value with its name: a category Id, or X2, LostTurn or Accesory.
    /// </summary>
    private class OptionRandom
    {
        public int IdRoullete;
        public string IdName;

        public OptionRandom(int idRoullete, string idName)
        {
            IdRoullete = idRoullete;
            IdName = idName;
        }
    }
}
