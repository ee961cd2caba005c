using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SLMemoryMenuZenmezo : MenuCommon
{
	/**
	 *  Controller Variables
	 */
	[SerializeField] private PagerController pagerPlayers;
	[SerializeField] private PagerController pagerYears;
	[SerializeField] private PagerController pagerAvatar;
	[SerializeField] private FadeCanvas dataCanvas;
	[SerializeField] private GameObject NextPlayerPanel;
	[SerializeField] private UnityEngine.UI.InputField mInputField;
	[SerializeField] private GameObject ValidatorPanel;
	[SerializeField] private Transform playerData;
	[SerializeField] private Transform originalSheet;
	[SerializeField] private int playersNumMin;
	[SerializeField] private int playersNumMax;
	[SerializeField] private TextMesh numPlayersText;
	[SerializeField] private TextMesh ageRangesPlayersText;
	[SerializeField] private string[] ageRangesPlayers;
	[SerializeField] private GameObject avatarName;

	private const float NEXT_PLAYER_PANEL_Y = 15.0f;
	private const int DISTANCE_X_PANEL = 21;
	private const int DISTANCE_X_VALIDATOR = 35;
	private const float DISTANCE_PLAYERS = 0.99f;

	private const int AVATAR_NUM = 8;
	private const string AVATAR_SPRITE_PATH = "textures/Avatar/";
	private const string AVATAR_LIST_PATH = "textures/List/";

	/**
	 *  Model Variables
	 */
	private AudioClip mTransition;
	private AudioClip validator;
	private int numPlayers;
	private int numplayersCount;
	private bool buttonsFlag = true;
	private bool ScrollButtonsFlag = true;
	private bool addPlayerBtnIsVisible = true;
	private bool selectNumPlayersDone;
	private string playerName;
	private string ageRange;
	private int ageRangesCount = 0;
	private int sheetNumber;
	private List<Player> playerArray;
	private bool allPlayersCreated;
	private List<GameObject> playerList;

	// SCROLL AVATAR
	private List<GameObject> avatarList;
	private List<int> avatarNumberList;
	private int avatarIndex = 0;

	private const float MARGIN_SHHET = 5.0f;
	private const float SHEET_HEIGHT = 240.0f;
	private const float SHEET_WIDTH = 145.0f;

	Dictionary <string, string[]> avatarNames;
	List<string> avatarNamesTemp;

	private void Awake () {
		base.Awake();

		GameObject myCanvasObject = GameObject.Find("Canvas");
		CanvasGroup cg = myCanvasObject.GetComponent<CanvasGroup>();
		// The canvas starts fully transparent.
		cg.alpha = 0.0f;
		manager = FenteVioManager.Instance;
		
		mTransition = Resources.Load("sounds/memory/flip02") as AudioClip;
		validator = Resources.Load("sounds/memory/flip_in") as AudioClip;

		// CONTROLLERS
		pagerPlayers.addEventListener("pressbutton", NumPlayersController);
		pagerYears.addEventListener("pressbutton", AgeSelected);
		pagerAvatar.addEventListener("pressbutton", SelectAvatar);

	}
	
	// Use this for initialization
	private void Start () {
		avatarIndex = 0;
		ageRangesCount = 0;

		// AVATAR NAMES 
		avatarNames = new Dictionary <string, string[]>();
		avatarNames.Add("ES", new string[] { "Astronauta", "Fantasma", "Bruja", "Monstruo", "Mago", "Hada", "Pirata", "Robot" });
		avatarNames.Add("EN", new string[] { "Astronaut", "Ghost", "Witch", "Monster", "Wizard", "Fairy", "Pirate", "Robot" });

		avatarNamesTemp = new List<string>();
		
		// DEFAULT PAGER
		DefaultSettingsNumPlayersText();

		// DEFAULT TEXT AGE RANGE
		DefaultSettingsAgeRangesPlayersText();
		
		avatarList = new List<GameObject>();
		avatarNumberList = new List<int>();

		// Must run after the avatar dictionaries and lists are created, because it fills them.
		LoadScroll(true);

		// Requires LoadScroll to have filled avatarNamesTemp, so this must stay after the
		// LoadScroll call.
		avatarName.GetComponent<EasyFontTextMesh>().Text = avatarNamesTemp[avatarIndex];
		
		playerList = new List<GameObject>();
		playerArray = new List<Player>();
		manager.SetButtonClickSound();

		ShowGUIElements();
		mGUIElements.Add(GameObject.Find("NumPlayersSelection"));
		mGUIElements.Add(GameObject.Find("DataPlayerInput"));
		
		pagerPlayers.SetArrowsNames("NumPlayersMinus","NumPlayersPlus");
		pagerYears.SetArrowsNames("AgeRangesMinus", "AgeRangesPlus");
		pagerAvatar.SetArrowsNames("AvatarLeft", "AvatarRight");
		pagerPlayers.Hide();
		pagerYears.Hide();
		pagerAvatar.Hide();
		dataCanvas.Hide(0.3f);
		
		if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs = iTween.Hash("x", -DISTANCE_X_PANEL, "speed", 40, "delay", 0.2f,
		                                 "easetype", iTween.EaseType.easeInOutSine,
		                                 "onstart", "Hide", "onstarttarget", GameObject.Find("PagerPlayers"),
		                                 "oncomplete", "Show", "onCompleteTarget", GameObject.Find("PagerPlayers"));
		iTween.MoveAdd(GameObject.Find("NumPlayersSelection"), MoveArgs);
	}
	
	#region User interaction
	protected override void InteractiveControl(Vector3 position)
	{
		RaycastHit hit;
		GameObject nButton = GameObject.Find("NumPlayerNextButton");

		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name))
		{
			clearPlayer();
			MoveLeft(DISTANCE_X_PANEL, 1);
			selectNumPlayersDone = true;
		}
		
		nButton = GameObject.Find("DataPlayerNextButton");
		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name) && buttonsFlag)
		{
			// A player is only created while some are still left to enter; numplayersCount counts
			// down and reaches 0 when the list is complete.
			if (numplayersCount >= 1)
			{
				if (Validator(mInputField.text))
				{
					createPlayer();
					numplayersCount--;
					ShowNextPannel();
				}
				else
				{
					// An empty name shows the validator panel and puts the scroll back on its
					// first avatar.
					MoveValidator(DISTANCE_X_VALIDATOR, 1);

					// Reordenamos los avatares
					GameObject scroll = GameObject.Find("ScrollPanel");
					SortAvatarScroll(scroll);
				}
			}
		}
		
		nButton = GameObject.Find("DataPlayerCancelButton");
		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name) && buttonsFlag)
		{
			// Load Selector
			MoveRight(DISTANCE_X_PANEL, 1);
			ResetNumPlayerPager();
			selectNumPlayersDone = false;
			playerArray.Clear();
			LoadScroll(true);
		}
		
		nButton = GameObject.Find("ListPlayerCancelButton");
		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name))
		{
			CancelPlayersList(DISTANCE_X_PANEL, 1);
			selectNumPlayersDone = false;
			allPlayersCreated = false;
			DestroyPlayersList();
			playerArray.Clear();
			LoadScroll(true);
			ResetNumPlayerPager();
		}

		// DeletePlayer_ buttons are checked by index up to the current player count, which only
		// works while button names match playerArray positions.
		if (playerArray.Count > 0)
		{
			for(int i = 0; i < playerArray.Count; i++)
			{
				nButton = GameObject.Find("DeletePlayer_" + i);
				if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name))
				{
					DestroyPlayer(nButton);
				}
			}
		}
		
		nButton = GameObject.Find("ListPlayerAddButton");
		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name) && addPlayerBtnIsVisible)
		{
			CreatePlayerFromList();
		}
		
		nButton = GameObject.Find("ListPlayerNextButton");
		if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (nButton != null) && (hit.collider.name == nButton.GetComponent<Collider>().name))
		{
			// The list is handed to ConfigTrivial before the scene changes, so the next scene can
			// read the players.
			ConfigTrivial.Instance.PlayerList = playerArray;
			manager = FenteVioManager.Instance;
			manager.LoadLevel(manager.Descriptor.LevelPlayMemory);
		}
	}
	#endregion

	#region Moviments

	/// <summary>
	/// Mueve el selector de jugadores a la zona de la izquierda y muestra el formulario de ingreso de los datos del jugador
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void MoveLeft(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs1 = iTween.Hash("x", -moveX*i, "speed", 40, "delay", 0f,
		                                  "easetype", iTween.EaseType.easeInOutSine,
		                                  "oncomplete", "Hide", "onCompleteTarget", GameObject.Find("PagerPlayers"));
		iTween.MoveAdd(GameObject.Find("NumPlayersSelection"), MoveArgs1);

		Hashtable MoveArgs2 = iTween.Hash("x", -moveX*i, "speed", 40, "delay", 0.2f,
		                                  "easetype", iTween.EaseType.easeInOutSine,
		                                  "oncomplete", "switchFadeCanvas", "onCompleteTarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(GameObject.Find("DataPlayerInput"), MoveArgs2);
	}


	/// <summary>
	/// Mueve el formulario de ingreso de los datos del jugador a la zona central y muestra el selector de jugadores
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void MoveRight(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs1 = iTween.Hash("x", moveX*i, "speed", 40, "delay", 0f,
		                                  "easetype", iTween.EaseType.easeInOutSine,
		                                  "onstart", "switchFadeCanvas", "onstarttarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(GameObject.Find("DataPlayerInput"), MoveArgs1);
		
		Hashtable MoveArgs2 = iTween.Hash("x", moveX*i, "speed", 40, "delay", 0.2f,
		                                  "easetype", iTween.EaseType.easeInOutSine,
		                                  "oncomplete", "Show", "onCompleteTarget", GameObject.Find("PagerPlayers"));
		iTween.MoveAdd(GameObject.Find("NumPlayersSelection"), MoveArgs2);
	}

	/// <summary>
	/// Muestra el panel con el boton de siguiente jugador
	/// </summary>
	private void ShowNextPannel()
	{
		if (numplayersCount < 1)
		{
			GameObject.Find("NextPlayerPannel").GetComponentInChildren<TextMesh>().text = "PERFECTO!";
		}
		else
		{
			GameObject.Find("NextPlayerPannel").GetComponentInChildren<TextMesh>().text = "SIGUIENTE JUGADOR";
		}

		Hashtable MoveArgs1 = iTween.Hash("y", -NEXT_PLAYER_PANEL_Y, "speed", 25, "delay", 0f,
		                                  "easetype", iTween.EaseType.easeOutBack,
		                                  "onstart", "switchFadeCanvas", "onstarttarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(GameObject.Find("NextPlayerPannel"), MoveArgs1);
		
		// The second move starts after one second and returns the panel, opening the player list
		// first when no players are left.
		Hashtable MoveArgs2 = iTween.Hash("y", -NEXT_PLAYER_PANEL_Y, "speed", 25, "delay", 1f,
		                                  "easetype", iTween.EaseType.easeInBack,
		                                  "onstart", "ShowPlayersList", "onstarttarget", GameObject.Find("MainScript"),
		                                  "oncomplete", "ActiveGUIElements", "onCompleteTarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(GameObject.Find("NextPlayerPannel"), MoveArgs2);
	}

	/// <summary>
	/// Muestra el panel con el validador de los datos
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void MoveValidator(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(validator, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs1 = iTween.Hash("x", -moveX*i, "speed", 50, "delay", 0f,
		                                  "easetype", iTween.EaseType.easeOutBack,
		                                  "onstart", "switchFadeCanvas", "onstarttarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(ValidatorPanel, MoveArgs1);
		
		// The validator stays on screen for two seconds before its move back.
		Hashtable MoveArgs2 = iTween.Hash("x", -moveX*i, "speed", 50, "delay", 2f,
		                                  "easetype", iTween.EaseType.easeInBack,
		                                  "oncomplete", "ActiveGUIElements", "onCompleteTarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(ValidatorPanel, MoveArgs2);
	}

	/// <summary>
	/// Mueve la lista de jugadores a la zona izquierda y muestra el listado de jugadores
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void MovePlayersList(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		MoveLeft(moveX, 1);
		
		Hashtable MoveArgs = iTween.Hash("x", -moveX*i, "speed", 40, "delay", 0.2f,
		                                 "easetype", iTween.EaseType.easeInOutSine,
		                                 "oncomplete", "ShowPlayers", "onCompleteTarget", GameObject.Find("MainScript"));
		iTween.MoveAdd(GameObject.Find("PlayersList"), MoveArgs);
	}

	/// <summary>
	/// Mueve la lista de jugadores a la zona derecha y oculta el listado de jugadores y muestra el selector de jugadores
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void MovePlayersListRight(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs = iTween.Hash("x", moveX*i, "speed", 40, "delay", 0f,
		                                 "easetype", iTween.EaseType.easeInOutSine);
		iTween.MoveAdd(GameObject.Find("PlayersList"), MoveArgs);

		MoveRight(moveX, 1);
	}

	/// <summary>
	/// Cancela el panel de la lista de jugadores y muestra el formulario de ingreso e lo datos del jugador y el selector de jugadores
	/// </summary>
	/// <param name="moveX">Distancia a mover</param>
	/// <param name="i">numero de veces a mover la distancia</param>
	private void CancelPlayersList(int moveX, int i)
	{
		if (manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1, "TempAudio", false);

		Hashtable MoveArgs1 = iTween.Hash("x", moveX*i, "speed", 40, "delay", 0f,
		                                  "easetype", iTween.EaseType.easeInOutSine);
		iTween.MoveAdd(GameObject.Find("PlayersList"), MoveArgs1);

		// The form and selector move twice the panel distance because, with the list open, they
		// sit two steps to the left.
		Hashtable MoveArgs2 = iTween.Hash("x", moveX*2, "speed", 40, "delay", 0.2f,
		                                  "easetype", iTween.EaseType.easeInOutSine);
		iTween.MoveAdd(GameObject.Find("DataPlayerInput"), MoveArgs2);

		Hashtable MoveArgs3 = iTween.Hash("x", moveX*2, "speed", 40, "delay", 0.4f,
		                                  "easetype", iTween.EaseType.easeInOutSine,
		                                  "oncomplete", "Show", "onCompleteTarget", GameObject.Find("PagerPlayers"));
		iTween.MoveAdd(GameObject.Find("NumPlayersSelection"), MoveArgs3);
	}

	/// <summary>
	/// Metodo que muestra el panel de la lista de jugadores si todos los jugadores ya fueron creados
	/// </summary>
	private void ShowPlayersList()
	{
		if (numplayersCount < 1)
		{
			MovePlayersList(DISTANCE_X_PANEL, 1);
		}
	}

	/// <summary>
	/// Muestras los jugadores uno por uno al hacer el movimiento del panel de los jugadores
	/// </summary>
	private void ShowPlayers()
	{
		Debug.Log("Mostramos los jugadores uno a uno.");

		string pathTexture = "textures/memory/animals/";
		
		// Activate model
		playerData.gameObject.SetActive(true);

		foreach (Player player in playerArray)
		{
			Sprite accSprite = Resources.Load<Sprite>(AVATAR_LIST_PATH + "AvatarSprite_" + player.GetIdAvatar());
			
			GameObject pd = UnityEngine.Object.Instantiate(playerData, playerData.transform.position, playerData.transform.rotation).gameObject;
			
			// Rows stack downward from the template: for example, the third player (index 2) sits
			// 2 * 0.99 = 1.98 units below it.
			float newPositionY = playerData.transform.localPosition.y - (DISTANCE_PLAYERS * playerArray.IndexOf(player));

			pd.transform.SetParent(GameObject.Find("List").transform, false);

			pd.GetComponentInChildren<SpriteRenderer>().sprite = accSprite;

			pd.GetComponentInChildren<TextMesh>().text = player.GetPlayerName();
			pd.transform.localPosition = new Vector3(0, newPositionY, -1.1f);
			// Child 2 of each row is the delete button; its suffix must equal the player's index
			// in playerArray for InteractiveControl to match it.
			pd.transform.GetChild(2).name = pd.transform.GetChild(2).name + "_" + playerArray.IndexOf(player);
			
			playerList.Add(pd);

			Debug.Log("playerList.count = " + playerList.Count);

			Debug.Log("Creamos el jugador: " + playerArray.IndexOf(player) + ", " + player.GetPlayerName());
		}
		// Deactivate model
		playerData.gameObject.SetActive(false);
		
		ShowAddPlayerButton();
		
	}


	/// <summary>
	/// Destruye todos los que se veian en el panel listado de jugadores
	/// </summary>
	private void DestroyPlayersList()
	{
		foreach(GameObject p in playerList)
		{
			UnityEngine.Object.Destroy(p);
		}
		
		playerList.Clear();
	}

	/// <summary>
	/// Destruye todos los avatares en el scroll de apalear.
	/// </summary>
	private void DestroyAvatarsList()
	{
		foreach(GameObject a in avatarList)
		{
			UnityEngine.Object.Destroy(a);
		}
		
		avatarList.Clear();
	}

	/// <summary>
	/// Destroys the player
	/// </summary>
	/// <param name="p">P</param>
	private void DestroyPlayer(GameObject p)
	{
		foreach(GameObject i in playerList)
		{
			if ((p.transform.parent.transform.GetSiblingIndex() - 1) == playerList.IndexOf(i))
			{
				// The clicked delete button's parent is a row under "List"; its sibling index
				// minus one is taken as the row's position in playerList, so the list container
				// must keep exactly one non-row child ahead of the rows.
				int avatarNumber = playerArray[playerList.IndexOf(i)].GetIdAvatar();
				// The deleted player's avatar is handed back to the scroll, so it can be picked
				// again by a later player.
				LoadScroll(false, avatarNumber);

				// The player is removed from playerArray before playerList so both lists shrink at
				// the same index and stay aligned one to one.
				playerArray.RemoveAt(playerList.IndexOf(i));
				playerList.RemoveAt(playerList.IndexOf(i));

				DestroyPlayerAnimation(p);
				break;
			}
		}

		if (playerList.Count == 0)
		{
			CancelPlayersList(DISTANCE_X_PANEL, 1);
			ResetNumPlayerPager();
			selectNumPlayersDone = false;
		}
		else
		{
			ShowAddPlayerButton();
		}
	}

	/// <summary>
	/// Animacion de los players restantes despues de borrar uno
	/// </summary>
	/// <param name="p">P.</param>
	private void DestroyPlayerAnimation(GameObject p)
	{	
		GameObject pp = p.transform.parent.transform.parent.gameObject;
		int siblingIndex = p.transform.parent.transform.GetSiblingIndex();
		int numOfPlayers = pp.transform.childCount;
		Debug.Log("DestroyPlayerAnimation:");
		Debug.Log("pp: " + pp.transform.name);
		Debug.Log("siblingIndex: " + siblingIndex);
		Debug.Log("numOfPlayers: " + numOfPlayers);

		Object.Destroy(p.transform.parent.gameObject);

		// Rows below the deleted one move up by one row spacing; childCount is read before Destroy
		// because Destroy takes effect only at the end of the frame, so the count still includes
		// the row being removed.
		for (int x = siblingIndex; x < numOfPlayers; x++)
		{
			GameObject y = pp.transform.GetChild(x).gameObject;
			Hashtable MoveArgs = iTween.Hash("y", DISTANCE_PLAYERS, "delay", 0.1f, "time", 0.5f,
			                                 "easetype", iTween.EaseType.easeInOutBack);
			iTween.MoveAdd(y, MoveArgs);
		}
		
		foreach(GameObject pn in playerList)
		{
			// Delete buttons are renamed to match their new position in playerList, because
			// InteractiveControl finds them by the name "DeletePlayer_" plus that index.
			pn.transform.GetChild(2).name = "DeletePlayer_" + playerList.IndexOf(pn);
		}
	}

	/// <summary>
	/// Cambiamos la modena del fondo en los estados de crear un jugador o de validar la informacion
	/// </summary>
	private void switchFadeCanvas()
	{
		if (!allPlayersCreated)
		{
			// The canvas is switched only when it is fully shown or fully hidden; during a fade
			// neither branch runs.
			if (dataCanvas.getAlpha() == 1.0f)
			{
				dataCanvas.Hide(0.3f);
				pagerYears.Hide();
				pagerAvatar.Hide();
				// buttonsFlag blocks the next and cancel buttons of the data form while the form
				// is hidden.
				buttonsFlag = false;
			}
			else if (dataCanvas.getAlpha() == 0.0f)
			{
				dataCanvas.Show(0.5f);
				pagerYears.Show();
				pagerAvatar.Show();
				buttonsFlag = true;
			}

			foreach(GameObject a in avatarList)
			{
				int sheetScrolNumber = a.GetComponent<SheetSelection>().GetSheetNumber();
				GameObject g = GameObject.Find( "Sheet" + sheetScrolNumber + "(Clone)");
				// Every sheet is set back to normal scale whenever the form is shown or hidden.
				g.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Activamos el GUI para comenzar la magia
	/// </summary>
	private void ActiveGUIElements()
	{
		// With players still left to enter, the form opens again and is cleared for the next one;
		// otherwise the list is marked complete.
		if(numplayersCount >= 1)
		{
			switchFadeCanvas();
			clearPlayer();
			allPlayersCreated = false;
		}
		else
		{
			Debug.Log("EMPIEZA EL JUEGO.");
			allPlayersCreated = true;
		}
		// Both panels are put back at their starting spots after their in-and-out moves, so the
		// next MoveAdd starts from the same place.
		ValidatorPanel.transform.position = new Vector3(35f, ValidatorPanel.transform.position.y, ValidatorPanel.transform.position.z);
		NextPlayerPanel.transform.position = new Vector3(NextPlayerPanel.transform.position.x, NEXT_PLAYER_PANEL_Y, NextPlayerPanel.transform.position.z);
	}
	#endregion

	#region Event Controllers
	/// <summary>
	/// Metodo que se encarga de controlar la presion del boton para dar el numero de jugadores y este aumente
	/// </summary>
	/// <param name="e">E.</param>
	private void NumPlayersController(CEvent e)
	{
		Debug.Log("NumPlayersController ");
		
		string d = e.data.ToString();
		if(d.Equals("right"))
		{
			if (numPlayers < playersNumMax)
			{
				numPlayers++;
			}
		}
		else if (d.Equals("left"))
		{
			if(numPlayers > playersNumMin)
			{
				numPlayers--;
			}
		}

		// The count to fill in is only reset while the number is still being chosen; once the data
		// form is open, presses change numPlayers alone.
		if (!selectNumPlayersDone)
		{
			numplayersCount = numPlayers;
			allPlayersCreated = false;
			numPlayersText.text = numPlayers.ToString();
		}
	}

	private void AgeSelected(CEvent e)
	{
		string d = e.data.ToString();

		if(d.Equals("right"))
		{
			if(ageRangesCount < (ageRangesPlayers.Length - 1))
			{
				ageRangesCount++;
				ageRange = ageRangesPlayers[ageRangesCount];

				Debug.Log ("AgeRange: " + ageRange);
				Debug.Log ("ageRangesPlayers: " + ageRangesPlayers[ageRangesCount]);
			}
		}
		else if(d.Equals("left"))
		{
			if(ageRangesCount > 0)
			{
				ageRangesCount--;
				ageRange = ageRangesPlayers[ageRangesCount];
			}
		}

		ageRangesPlayersText.text = ageRange;
	}


	/// <summary>
	/// Selecciona el avatar para la sesion de juego del nino
	/// </summary>
	/// <param name="e">E.</param>
	private void SelectAvatar(CEvent e)
	{
		string d = e.data.ToString();

		if(d.Equals("right"))
		{
			if (ScrollButtonsFlag && avatarIndex > 0)
			{
				// Further presses are ignored until the move finishes and SetScrollButtonsFlag
				// sets the flag again, so quick taps cannot move the scroll past a sheet.
				ScrollButtonsFlag = false;
				// The scroll moves by 150 units, the same as the spacing between sheets, so one
				// press shifts it by exactly one avatar.
				Hashtable MoveArgs = iTween.Hash("x", 150f, "speed", 350, "delay", 0f,
				                                 "easetype", iTween.EaseType.easeOutSine,
				                                 "oncomplete", "SetScrollButtonsFlag", "onCompleteTarget", GameObject.Find("MainScript"));
				iTween.MoveAdd(GameObject.Find("ScrollPanel"), MoveArgs);

				d = string.Empty;
				if (avatarIndex > 0)
				{
					avatarIndex--;
					sheetNumber = avatarNumberList[avatarIndex];

					avatarName.GetComponent<EasyFontTextMesh>().Text = avatarNamesTemp[avatarIndex];
		
					Debug.Log("Has seleccionado el avatar: " + sheetNumber);
					Debug.Log("avatarNumberList.Count = " + avatarNumberList.Count);
				}
				
			}
		}
		else if(d.Equals("left"))
		{
			if (ScrollButtonsFlag && avatarIndex < avatarNumberList.Count - 1)
			{
				ScrollButtonsFlag = false;
				Hashtable MoveArgs = iTween.Hash("x", -150f, "speed", 350, "delay", 0f,
				                                 "easetype", iTween.EaseType.easeOutSine,
				                                 "oncomplete", "SetScrollButtonsFlag", "onCompleteTarget", GameObject.Find("MainScript"));
				iTween.MoveAdd(GameObject.Find("ScrollPanel"), MoveArgs);
				
				d = string.Empty;
				if (avatarIndex < avatarNumberList.Count - 1)
				{
					avatarIndex++;
					sheetNumber = avatarNumberList[avatarIndex];

					avatarName.GetComponent<EasyFontTextMesh>().Text = avatarNamesTemp[avatarIndex];

					Debug.Log("Has seleccionado el avatar: " + sheetNumber);
					Debug.Log("avatarNumberList.Count = " + avatarNumberList.Count);
				}
			}
		}
	}

	/// <summary>
	/// Activar los botones para el scroll de avatares
	/// </summary>
	private void SetScrollButtonsFlag()
	{
		ScrollButtonsFlag = true;
	}

	/// <summary>
	/// Se encarga de reordenar los avatares en el scroll para el ingreso de un nuevo jugador.
	/// </summary>
	/// <param name="scroll">Scroll.</param>
	private void SortAvatarScroll(GameObject scroll)
	{
		scroll.GetComponent<RectTransform>().localPosition = new Vector3(0, scroll.transform.localPosition.y, scroll.transform.localPosition.z);
		// Child 1 of the scroll panel is taken as its first sheet, which sets the default selected
		// avatar after a reset.
		sheetNumber = scroll.transform.GetChild(1).GetComponent<SheetSelection>().GetSheetNumber();

		avatarName.GetComponent<EasyFontTextMesh>().Text = avatarNamesTemp[0];
		avatarIndex = 0;
	}

	#endregion

	#region App Controller
	/// <summary>
	/// Se encarga de crear un nuevo jugador
	/// </summary>
	private void createPlayer()
	{
		playerName = mInputField.text;		
		if(!playerName.Equals(string.Empty) && !ageRange.Equals(string.Empty) && (sheetNumber > 0))
		{
			playerArray.Add(new Player(playerName, ageRange, sheetNumber));
		}
		
		// The chosen avatar's sheet is removed from the scroll so no two players can share an
		// avatar; the scroll is then rebuilt from the sheets left.
		GameObject g = GameObject.Find( "Sheet" + sheetNumber + "(Clone)");

		avatarList.Remove(g);
		Object.Destroy(g);		
		
		LoadScroll(false);
	}

	/// <summary>
	/// Se encarga de limpiar en nombre del nino y seleccionar el nuevo avatar
	/// </summary>
	private void clearPlayer()
	{
		mInputField.text = string.Empty;
		playerName = mInputField.text;

		GameObject scroll = GameObject.Find("ScrollPanel");
		sheetNumber = scroll.transform.GetChild(1).GetComponent<SheetSelection>().GetSheetNumber();

	}

	/// <summary>
	/// Valida si podremos crear un jugador o no
	/// </summary>
	/// <returns><c>true</c>, if player was validated, <c>false</c> otherwise.</returns>
	/// <param name="playerName">Player name.</param>
	private bool Validator(string playerName)
	{
		if(playerName.Equals(string.Empty))
		{
			return false;
		}
		return true;
	}	

	/// <summary>
	/// Metodo que ayuda a revirtir todos los pasos para poder crear un nuevo jugador desde la lista de jugadores
	/// </summary>
	private void CreatePlayerFromList()
	{
		allPlayersCreated = false;
		// One more player is added to the count left to enter, so the form accepts exactly one new
		// player before the list is shown again.
		numplayersCount++;
		clearPlayer();
		DestroyPlayersList();
		MovePlayersListRight(DISTANCE_X_PANEL, 1);

		Debug.Log("TODO LISTO.");
	}

	/// <summary>
	/// Metodo que muestra y oculta el boton para aniadir un nuevo aniadir
	/// </summary>
	private void ShowAddPlayerButton()
	{
		Debug.Log("playerList.count = " + playerList.Count);
		// The add button hides once five rows are listed and shows again below that.
		if (playerList.Count >= 5)
		{
			GameObject.Find("ListPlayerAddButton").GetComponent<SCFade>().StartFadeOut(0.5f);
			GameObject.Find("AddPlayerButtonLbl").GetComponent<SCFade>().StartFadeOut(0.5f);
			addPlayerBtnIsVisible = false;
		}
		else
		{
			GameObject.Find("ListPlayerAddButton").GetComponent<SCFade>().StartFadeIn(0.5f);
			GameObject.Find("AddPlayerButtonLbl").GetComponent<SCFade>().StartFadeIn(0.5f);
			addPlayerBtnIsVisible = true;
		}
	}
	
	/// <summary>
	/// Se encarga de cargar el scroll de los avatares y sus posiciones, teniendo en cuenta si es el controler true o false
	/// </summary>
	/// <param name="controlller">If set to <c>true</c> controlller.</param>
	private void LoadScroll(bool controlller, int avatarNumber = 0)
	{
		originalSheet.gameObject.SetActive(true);
		float newPosX = 0, oldX = 0;
		// Full path: all sheets from 1 to AVATAR_NUM are recreated, so every avatar becomes
		// selectable again.
		if(controlller)
		{
			DestroyAvatarsList();
			avatarNumberList.Clear();
			avatarNamesTemp.Clear();

			for (int i = 1; i <= AVATAR_NUM; i++)
			{
				Debug.Log("la ruta textures/Avatar/AvatarSprite_" + i);
				Sprite accSprite = Resources.Load<Sprite>(AVATAR_SPRITE_PATH + "AvatarSprite_" + i);
				Debug.Log("accSprite " + accSprite);

				GameObject sheet = UnityEngine.Object.Instantiate(originalSheet).gameObject;
				sheet.GetComponent<SheetSelection>().SetSheetNumber(i);
				sheet.transform.SetParent(GameObject.Find("ScrollPanel").transform, false);
				Debug.Log("sheet.GetComponent<Image>() " + sheet.GetComponent<Image>());

				sheet.GetComponent<Image>().sprite = accSprite;
				sheet.transform.name = "Sheet"+ i + "(Clone)";
				sheet.GetComponent<RectTransform>().sizeDelta = new Vector2(SHEET_WIDTH, SHEET_HEIGHT);
				if (i == 1)
				{
					newPosX = 77.5f;
				}
				else
				{
					// Sheets sit 150 units apart, sheet width 145 plus margin 5: positions run
					// 77.5, 227.5, 377.5 and so on.
					newPosX = oldX + MARGIN_SHHET + SHEET_WIDTH;
				}		
				oldX = newPosX;
				sheet.GetComponent<RectTransform>().localPosition = new Vector3(newPosX, 0, sheet.GetComponent<RectTransform>().position.z);
				avatarList.Add(sheet);
				avatarNumberList.Add(sheet.GetComponent<SheetSelection>().GetSheetNumber());
			}

			PrepareAvatarNamesList("ES");
		}
		else
		{
			// Rebuild path: the scroll is rebuilt from the sheets still present, plus avatarNumber
			// when it is not zero, sorted so avatars keep their original order.
			avatarNumberList.Clear();
			avatarNamesTemp.Clear();
			// Sorting the list of avatar to put back the number
			foreach(GameObject a in avatarList)
			{
				int sheetScrolNumber = a.GetComponent<SheetSelection>().GetSheetNumber();
				avatarNumberList.Add(sheetScrolNumber);
			}

			if (avatarNumber != 0)
			{
				avatarNumberList.Add(avatarNumber);
			}
			avatarNumberList.Sort();
			int orderCount = 1;

			DestroyAvatarsList();
			foreach(int l in avatarNumberList)
			{
				Sprite accSprite = Resources.Load<Sprite>(AVATAR_SPRITE_PATH + "AvatarSprite_" + l);
				
				GameObject sheet = UnityEngine.Object.Instantiate(originalSheet).gameObject;
				sheet.GetComponent<SheetSelection>().SetSheetNumber(l);
				sheet.transform.SetParent(GameObject.Find("ScrollPanel").transform, false);
				
				sheet.GetComponent<Image>().sprite = accSprite;
				sheet.transform.name = "Sheet"+ l + "(Clone)";
				sheet.GetComponent<RectTransform>().sizeDelta = new Vector2(SHEET_WIDTH, SHEET_HEIGHT);
				if (orderCount == 1)
				{
					newPosX = 77.5f;
				}
				else
				{
					newPosX = oldX + MARGIN_SHHET + SHEET_WIDTH;
				}		
				oldX = newPosX;
				sheet.GetComponent<RectTransform>().localPosition = new Vector3(newPosX, 0, sheet.GetComponent<RectTransform>().position.z);
				avatarList.Add(sheet);

				// Sheet numbers start at 1, so number l takes the name at index l - 1; for
				// example, sheet 3 gets the third name.
				avatarNamesTemp.Add(avatarNames["ES"][l - 1]);

				orderCount ++;
			}
		}

		originalSheet.gameObject.SetActive(false);
		GameObject scroll = GameObject.Find("ScrollPanel");
		// The content width grows with the sheet count: for example, 8 sheets give 8 * 145 + 8 * 5
		// + 5 = 1205 units.
		scroll.GetComponent<RectTransform>().sizeDelta = new Vector2((avatarList.Count * SHEET_WIDTH + (avatarList.Count * MARGIN_SHHET) + MARGIN_SHHET), 250);
		
		GameObject mask = GameObject.Find("ImageMask");
		mask.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 245);
		// After every rebuild the scroll returns to its first sheet, so the selected index and
		// name start again from zero.
		SortAvatarScroll(scroll);
	}
	#endregion

	#region Settings
	/// <summary>
	/// Resetea el texto del pager del numero de jugadores
	/// </summary>
	private void DefaultSettingsNumPlayersText()
	{
		numPlayers = playersNumMin;
		numplayersCount = numPlayers;
		numPlayersText.text = numPlayers.ToString();
		numPlayersText.GetComponent<Renderer>().enabled = false;
		numPlayersText.color = new Color(0.0f, 0.423529f, 0.552941f);
		numPlayersText.anchor = TextAnchor.UpperCenter;
	}

	/// <summary>
	/// Resetea el texto del pager de las edades
	/// </summary>
	private void DefaultSettingsAgeRangesPlayersText()
	{
		ageRangesPlayersText.text = ageRangesPlayers[0];
		ageRange = ageRangesPlayers[0];
		ageRangesPlayersText.GetComponent<Renderer>().enabled = false;
		ageRangesPlayersText.color = new Color(0.0f, 0.423529f, 0.552941f);
		ageRangesPlayersText.anchor = TextAnchor.UpperCenter;
	}

	/// <summary>
	/// Reinicia los valores a su valor por defecto
	/// </summary>
	private void ResetNumPlayerPager()
	{
		numPlayers = playersNumMin;
		numplayersCount = numPlayers;
		allPlayersCreated = false;
		numPlayersText.text = numPlayers.ToString();
	}

	/// <summary>
	/// Carga los datos de los nombres de los avetares en una lista separada.
	/// </summary>
	/// <param name="lang">Lang.</param>
	private void PrepareAvatarNamesList(string lang)
	{
		for (int x = 0; x < AVATAR_NUM; x++)
		{
			avatarNamesTemp.Add(avatarNames[lang][x]);
		}
	}

	#endregion
}
