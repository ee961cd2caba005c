/*
 * Runs one trivia game screen. It places each player's avatar, platform and halo, then reacts to
 * events raised by a PlayModel component that Start adds to this same object. Each turn goes
 * through these steps: OnPlayerChoosed flickers halos to reveal the player;
 * AnimChoosePlayerCompleted tells the model; OnWaitingShoot resets the roulette and waits for a
 * tap in InteractiveControl; OnInitTurn spins it; OnPlay loads an XML question into one engine;
 * OnHideEngine plays the success or fail animations. halosCurrent holds the halos still eligible
 * for the flicker, while results and isWaitingForAnim decide when the next choice starts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

public class PlayScreen : InteractiveController
{
		/* ---------------------------------- UNITY COMPONENTS ---------------- */
		[SerializeField] private SelectImageEngine selectImageEngine;
		[SerializeField] private SelectTextEngine selectTextEngine;
		/// <summary>
		/// Same engine type as selectTextEngine, but ShowEngine uses it only for "touchRowsTexts"
		/// questions, which get their own popup scale and top margin.
		/// </summary>
		[SerializeField] private SelectTextEngine selectTextEngineInRows;
		[SerializeField] private DragTextToTextEngine dragTextToText;
		[SerializeField] private DragTextToImageEngine dragTextToImage;
		[SerializeField] private DragTextInBoxEngine dragTextInBox;
		[SerializeField] private DragTextToImageWithHollowsEngine dragTextToImageHollows;
		[SerializeField] private DragImageToImageEngine dragImageToImage;
		[SerializeField] private DragImagesToImageEngine dragImagesToImage;
		[SerializeField] private AudioClip soundTest;
		[SerializeField] private GameObject avatars; //! Avatares que muestra el play screen segun el numero de jugadores
		/// <summary>
		/// Indexed in step with players by PlaceAvatars: platform i is placed under the avatar of
		/// player i, so it needs at least as many entries as there are players.
		/// </summary>
		[SerializeField] private GameObject[] platforms;
		[SerializeField] private GameObject[] halos; //! Halos que salen del bote en el circulo, 1 por cada jugador
		[SerializeField] private EasyFontTextMesh namePlayer; //! Nombre del jugador
		[SerializeField] private ProgressPopup progressPopupItems; //! Popup para indicar las casillas que ha conseguido
		[SerializeField] private PannelMessage pannelMessage; //! Mensaje que muestra cuando el jugador gana la categoria		
		[SerializeField] private AccessoriesController accessoriesPopup;
		[SerializeField] private EcosystemManager ecosystemManager;
		[SerializeField] private TouchAvatarManager touchAvatar;
		[SerializeField] private ConfirmationPopup confirmationPopup;
		[SerializeField] private Timer timer;
		[SerializeField] private GameObject roullete; //! Ruleta con porciones
		[SerializeField] private GameObject arrowRoullete; //! Boton de ruleta con el evento OnMouseDown
		[SerializeField] private GUITexture btBack;
		[SerializeField] private GameObject roulleteMessage; //! Caja de mensaje de la ruleta
		[SerializeField] private GameObject imageEngineTemplate; //! Plantilla image Engine para la view
		[SerializeField] private GameObject categoryEngineTemplate; //! Plantilla para poner imagen de la categoria
		[SerializeField] private GameObject sampleImageTemplate; //! Plantilla sampleImage para la view
		[SerializeField] private TextMesh categoryText; //! Plantilla para poner texto de la categoria
		[SerializeField] private GameObject debugPopup; //! Plantilla para el popup de Debug
		[SerializeField] private GameObject itemsCongrats; //! Objetos principales que salen con animacion en el ganar
		[SerializeField] private GameObject bgQuestion;//! Imagen de angel para que no se vea el texto de la pregunta

		/* ---------------------------------- COMMON ATTRIBUTEST ---------------- */
		private ConfigTrivial configTrivial; //! Configuracion del trivial
		private GameObject haloCurrentAnim = null; //! Halo actual que esta haciendo el aspa para seleccionar jugador
		private GameObject avatarCurrent = null;
		private GameObject haloLastAnim = null; //! Ultimo halo actual que estaba haciendo el aspa para seleccionar jugador
		private GameObject haloCurrent = null; //! Halo seleccionado como ultimo para el jugador actual en juego
		private Player playerCurrent; //! Jugador actual en curso		
		private ParserXML parser; //! Parser que contiene la informacion de las view del tipo questions que se cargan desde un XML
		private PlayModel model; //! Modelo de la pantalla de juego
		/// <summary>
		/// ShowHaloPlayer increments it before each step and finishes once it reaches 7, so each
		/// choice shows six flicker steps.
		/// </summary>
		private int counterChangePlayerAnim = 0; //! Cada vez que el aspa pasa por un halo, se aumenta este contador que representa el cambio de jugador
		private TurnItem turnItem; //! Turno actual que se esta ejecutando
		private List<Player> players; //! Lista de jugadores de la partida
		/// <summary>
		/// Copied from the player list in Start; positions, platforms and halos are indexed from 0
		/// up to this count.
		/// </summary>
		private int totalPlayers;
		private List<GameObject> halosCurrent; //! Lista de halos que contiene los halos que aun no han salido del bote
		private EasyFontTextMesh roulleteText; //! Text del message de la ruleta
		/// <summary>
		/// Holds the IS_CATEGORY_WON and IS_SUCCESS flags. Awake seeds both as false so
		/// OnPlayerChoosed can read them before any answer exists. OnHideEngine replaces the whole
		/// dictionary with the model's result.
		/// </summary>
		private Dictionary<string, bool> results;//! Resultado del engine 
		private Dictionary<string, string> localizeTexts;
		/// <summary>
		/// Set from the turn's IdRoullete in OnInitTurn; GoMoveRoullete and CompleteFirstRotation
		/// turn it into rotation angles.
		/// </summary>
		private int randomOptionIndex = 0; //! Opcion aleatoria de las 5 opciones que tiene la ruelta
		private bool isChoosedPlayer = false; //! Se activa si el jugador ha elegido quien es al menos una vez
		private bool isShowRoulleteMessage = false; //! Se muestra el mensaje de la Ruleta, solo se muestra 1 vez
		private bool isInit = false; //! Para cuando es el primer turno 
		/// <summary>
		/// True while the egg animation runs. In that state OnPlayerChoosed does not start the
		/// choice and leaves it to OnAnimFailComplete.
		/// </summary>
		private bool isWaitingForAnim; //! Para saber si las acciones depende alguna otra cosa
		private bool isDebug = false; //! Mostrar popup Debug
		private bool isShowProgress = false; //! Mostrar la lista de progreso

		/// <summary>
		/// Set when an answer fails and cleared at the next OnInitTurn. Outside the sea and library
		/// ecosystems it makes OnShowProgress leave the progress list to OnAnimFailComplete.
		/// </summary>
		private bool isAnimFail;
		private int counterFails = 0; //! Vuelos que ha fallado el jugador consutivamente
		/// <summary>
		/// Delay in seconds between flicker steps; OnPlayerChoosed sets it to 0.2 for every choice.
		/// </summary>
		private float timeRepeat;
		/// <summary>
		/// Avatar height recorded before a jump so CompleteUpJumpAvatar can bring the avatar back
		/// down to it.
		/// </summary>
		private float yDefaultAvatar; 
		private List<TestClass> listTestAux;
		/// <summary>
		/// Flipped on every spin, so consecutive spins alternate between the roullete1 and
		/// roullete2 clips.
		/// </summary>
		private bool isSoundRoulleteFirst = false;
		/// <summary>
		/// Set by AnimChoosePlayerCompleted and consumed by CompleteFadeInHalo. Only the first halo
		/// fade-in to complete after the selection shows the name and removes the halo.
		/// </summary>
		private bool isChoosePlayerFinished = false;

		/* ---------------------------------- CONSTANTS ---------------- */
		private const string ACCESSORIES_PATH = "prefabs/Accessories/";
		/// <summary>
		/// Keys of the result dictionary that the model sends with OnHideEngine.
		/// </summary>
		private const string IS_CATEGORY_WON = "isCategoryWon";
		private const string IS_SUCCESS = "isSuccess";
		private const float REST_Y_PLATFORM = 1.1f;
		private const float REST_Y_HALO = 0.8f;
		private const float THREE_SPINNING = -1080f; //! Para que de 3 vueltas
		private const float ANGLE_HALF_PORTION = 36.1f; //! Angulo que abarca cada porcion en la ruleta
		private const float ANGLE_HALF_PORTION_FIRST = 18.05f; //! La primera parte es la mitad, solo 18.05
		/// <summary>
		/// Extra degrees the first spin goes past the target; CompleteFirstRotation then rotates
		/// back to the exact portion angle.
		/// </summary>
		private const float REST_TO_BACK = 25f;
		/// <summary>
		/// Gap between the top of the avatar's renderer bounds and the player name label.
		/// </summary>
		private const float REST_Y_NAME_AVATAR = 1.2f;
		
		private const float SCALE_IMAGE_DEFAULT = 1f;
		/// <summary>
		/// Item count that switches ShowEngine and its engines to the wider-margin layout; any
		/// other count uses the tighter one.
		/// </summary>
		private const int THREE_ITEMS = 3;
		private const int TOTAL_ENGINES = 8;
		private const int TOTAL_FAILS_SHOW_EGG_ANIM = 2;

		// id para saber el color de la imagen category
		private const int COLOR_GREEN = 0;		
		private const int COLOR_YELLOW = 1;
		private const int COLOR_BLUE = 2;
		private const int COLOR_PINK = 3;
		private const int COLOR_RED = 4;
		// Coordenada Y de donde tiene que ir la pregunta
		private const float Y_TOP = 4.6f;
		private const float Y_MIDDLE = 3.59f;
		private const float Y_BOTTOM = 4.1f;

		/// <summary>
		/// Loads the localized PlayScreen strings for the manager's language and primes the
		/// roulette message with the InitRoullete text. isInit and isShowRoulleteMessage start
		/// true, so the first turn shows the message and chooses the player without the 1.5 s
		/// delay. Both result flags are seeded false so the first OnPlayerChoosed can read them.
		/// </summary>
		private void Awake()
		{
				base.Awake();
				this.configTrivial = ConfigTrivial.Instance;
				this.localizeTexts = this.configTrivial.StringsManager.GetData(this.manager.GetLanguageStr(), "PlayScreen");
				// The message box needs a child named "Text" with an EasyFontTextMesh;
				// Transform.FindChild returns null otherwise and GetComponent then throws.
				this.roulleteText = this.roulleteMessage.transform.FindChild("Text").GetComponent<EasyFontTextMesh> ();
				this.roulleteText.Text = this.localizeTexts["InitRoullete"];
				this.isShowRoulleteMessage = this.isInit = true;
				this.isDebug = this.isWaitingForAnim = this.isShowProgress = false;
				this.results = new Dictionary<string, bool> ();
				this.results [IS_CATEGORY_WON] = false;
				this.results [IS_SUCCESS] = false;
				this.isSoundRoulleteFirst = false;
		}
		/// <summary>
		/// Hides every avatar under the avatars root and its snorkel bubbles; PlaceAvatars then
		/// re-enables only those of the current players. Each child needs a "snorke" child holding
		/// "bubbles", because Find returns null and .gameObject then throws.
		/// </summary>
		private void DisableAvatars(){
			foreach(Transform child in avatars.GetComponent<Transform>()){
				child.gameObject.SetActive (false);				
				GameObject snorke = child.gameObject.transform.Find("snorke").gameObject;	
				GameObject bubbles = snorke.transform.Find("bubbles").gameObject;				
				bubbles.SetActive(false);					
			}			
		}
		/// <summary>
		/// Order matters here. PlaceAvatars writes each player's IdPositionColor before FillHalos
		/// uses it to look up halos. All listeners are registered before model.StartPlay, so events
		/// the model raises from then on reach this screen.
		/// </summary>
		private void Start ()
		{			
				EngineCommon[] engines = {
				this.selectImageEngine, this.selectTextEngine, this.dragTextToText, this.dragTextToImage, this.dragTextInBox, this.dragTextToImageHollows,
				this.dragImageToImage, this.selectTextEngineInRows, this.dragImagesToImage};
				this.players = this.configTrivial.PlayerList;
				this.totalPlayers = this.players.Count;

				// With its collider off, the roulette cannot be hit by the raycast in
				// InteractiveControl until AnimChoosePlayerCompleted turns it back on.
				this.roullete.GetComponent<Collider>().enabled = false;

				this.DisableAvatars();

				this.PlaceAvatars ();
				this.FillHalos ();

				this.model = gameObject.AddComponent<PlayModel> ();
				this.model.addEventListener ("OnPlayerChoosed", OnPlayerChoosed);
				this.model.addEventListener ("OnWaitingShoot", OnWaitingShoot);
				this.model.addEventListener ("OnInitTurn", OnInitTurn);
				this.model.addEventListener ("OnPlay", OnPlay);
				this.model.addEventListener ("OnShowProgress", OnShowProgress);
				this.model.addEventListener ("OnHideEngine", OnHideEngine);
				this.model.addEventListener ("OnEndGame", OnEndGame);
				this.model.addEventListener ("ShowMessage", ShowMessage);
				this.model.addEventListener ("ShowSelectAccessory", ShowSelectAccessory);
				
				isChoosedPlayer = false;
				this.counterFails = 0;
				
				this.accessoriesPopup.addEventListener("accesorySelected", OnCompleteSelectAccessory);
		
				this.progressPopupItems.addEventListener ("hidePopupProgress", OnProgressFinished);

				// Switches the ecosystem before the fail-animation listener is attached; in the
				// sea ecosystem this also shows every player's snorkel.
				this.ChangeEcosystemManager ();
				this.ecosystemManager.addEventListener ("OnAnimFailComplete", OnAnimFailComplete);
				
				this.model.StartPlay (engines, this.progressPopupItems, this.pannelMessage, this.accessoriesPopup);							
		}

		/// <summary>
		/// Rebuilds the pool from scratch with one halo per player, in player order, matched by the
		/// IdPositionColor that PlaceAvatars assigned. GetHalo returns null when no halo has that
		/// id.
		/// </summary>
		private void FillHalos(){
			this.halosCurrent = new List<GameObject> ();
			for (int h = 0; h < this.totalPlayers; h++) {			   	
                this.halosCurrent.Add (this.GetHalo (this.players[h].IdPositionColor));
            }
		}

		/// <summary>
		/// Puts avatar i at the i-th position for this player count and places platform i and halo
		/// i relative to it. Platform y is avatar y minus the renderer width plus 1.1: an avatar at
		/// y 0 with width 2 gets its platform at -0.9 and its halo at 0.8.
		/// </summary>
		private void PlaceAvatars(){
			GameObject avatar;
			SCFade halo;
			Vector3[] positions = PositionsAvatars.GetPositions (this.totalPlayers);
			
			for(int i = 0; i < this.totalPlayers; i++){
			  avatar = this.GetAvatar (players[i].GetIdAvatar ());
			  avatar.SetActive (true);
			  avatar.transform.position = positions[i];
			  platforms[i].transform.position = new Vector3(avatar.transform.position.x, avatar.transform.position.y - avatar.GetComponent<Renderer>().bounds.size.x + REST_Y_PLATFORM, platforms[i].transform.position.z);
				halos[i].transform.position = new Vector3(avatar.transform.position.x, avatar.transform.position.y + REST_Y_HALO, halos[i].transform.position.z);
                // Binds halo i to player i by overwriting the player's color id with that halo's
                // id; GetHalo, FillHalos and RemoveHalo all depend on this link.
                players[i].IdPositionColor = halos[i].GetComponent<HaloItem>().Id;
				halo = halos[i].GetComponent<SCFade>();
				// Listens on every halo's fade-in; CompleteFadeInHalo ignores the call unless a
				// choice has just finished.
				halo.addEventListener("completeFadeIn", CompleteFadeInHalo);
			}
		}

        /// <summary>
        /// Event data is the Player whose turn starts. The previous player's halo and name are
        /// hidden, and one random halo seeds both the current and last flicker halo.
        /// </summary>
        private void OnPlayerChoosed(CEvent e)
        {
			this.btBack.gameObject.SetActive(true);
			this.touchAvatar.EnableTouch(true);
			this.playerCurrent = (Player)e.data;			
			if (this.haloCurrent != null) {
					VisibilityItems.HideFade(haloCurrent, 0.3f);
			}
			this.namePlayer.gameObject.SetActive(false);			
			this.haloCurrentAnim = this.haloLastAnim = this.halosCurrent [RandomIndexHalo ()];
			this.isChoosePlayerFinished = false;
			this.counterChangePlayerAnim = 0;
			this.timeRepeat = 0.2f;

			// After a category win, or on the first turn, the choice starts at once; otherwise it
			// starts after 1.5 s. While the egg animation is running neither path runs, and
			// OnAnimFailComplete restarts the choice.
			if((this.results[IS_CATEGORY_WON] || this.isInit) && !this.isWaitingForAnim)
				this.ChoosePlayerActions ();																
			else
				if(!this.isWaitingForAnim) this.Invoke ("ChoosePlayerActions", 1.5f);
        }

		/// <summary>
		/// The flicker needs two halos with different names, since ShowHaloPlayer keeps drawing
		/// until the new halo differs from the last. With one halo or none left it goes straight to
		/// the completion.
		/// </summary>
		private void ChoosePlayerActions(){
			if (this.halosCurrent.Count > 1) {
				this.ShowHaloPlayer ();
			}
			else {
				this.AnimChoosePlayerCompleted();
			}
		}

		private void PlaySoundSelectPlayer(){
				SoundUtilities.PlayClip2D (Utilities.getAudioClip("sounds/fx_tale/flip7"), Vector3.zero, 1f, "TempAudio", false);		
		}

		/// <summary>
		/// Shows the message only while the flag is set and then clears it. The 5 s hide is
		/// scheduled on every call, so the box closes either way.
		/// </summary>
		private void ShowRoulleteMessage(){
				if(this.isShowRoulleteMessage) VisibilityItems.ShowAllFade(this.roulleteMessage, true, 0.3f);
				this.isShowRoulleteMessage = false;
				this.Invoke("HideShowRoullete", 5f);
		}

		private void HideShowRoullete(){
				VisibilityItems.HideAllFade(this.roulleteMessage, true, 0.3f);
		}

		/// <summary>
		/// One flicker step. It draws a random halo other than the one just shown (compared by
		/// name), schedules itself timeRepeat seconds later, fades the new halo in and the old one
		/// out. After six steps it hands over to AnimChoosePlayerCompleted.
		/// </summary>
		private void ShowHaloPlayer(){
				this.counterChangePlayerAnim++;
				if(this.counterChangePlayerAnim < 7){
				int randomIndexHalo = this.RandomIndexHalo();
				this.haloLastAnim = this.haloCurrentAnim;
				this.haloCurrentAnim = this.halosCurrent[randomIndexHalo];
				
				while(this.haloCurrentAnim.name == this.haloLastAnim.name){
					randomIndexHalo = this.RandomIndexHalo();
					this.haloCurrentAnim = this.halosCurrent[randomIndexHalo];					
				}

				// Llamarse a si mismo varias veces
				this.Invoke("ShowHaloPlayer", timeRepeat);
				this.PlaySoundSelectPlayer();
				VisibilityItems.ShowFade(this.haloCurrentAnim, 0.1f);						
				VisibilityItems.HideFade(this.haloLastAnim, 0.1f);
				}
				else{					
					this.AnimChoosePlayerCompleted();
				}
		}

		/// <summary>
		/// UnityEngine.Random.Range with ints excludes the maximum, so with 3 halos left it returns
		/// 0, 1 or 2.
		/// </summary>
		private int RandomIndexHalo(){			
				return UnityEngine.Random.Range (0, this.halosCurrent.Count);
		}
			
		/// <summary>
		/// Event data decides whether the roulette message is shown. After the first turn the text
		/// switches to RepeatRoullete at a smaller size. The completion is sent to the model's game
		/// object, which is this one (AddComponent in Start), so this class's
		/// OnResetRoulleteComplete receives it.
		/// </summary>
		private void OnWaitingShoot(CEvent e)
		{
				this.isShowRoulleteMessage = (bool)e.data;
				if(!this.isInit){
					this.roulleteText.FontSize = 50;
					this.roulleteText.Size = 1f;
					this.roulleteText.Text = this.localizeTexts["RepeatRoullete"];
				}
				this.ShowRoulleteMessage();
				
				
				iTween.RotateTo(roullete, iTween.Hash("rotation", new Vector3(0, 0, 0), "easetype", iTween.EaseType.easeOutSine, 
					"time", 0.7, "oncompletetarget", this.model.gameObject, "oncomplete", "OnResetRoulleteComplete"));

				// Cleared only after the first wait, so the InitRoullete text is used once.
				this.isInit = false;
		}

		/// <summary>
		/// Pulses the arrow between scale 1 and 1.3 and turns updateEnabled back on;
		/// InteractiveControl turns it off again once the player shoots.
		/// </summary>
		private void OnResetRoulleteComplete(){
				iTween.ScaleTo(this.arrowRoullete, iTween.Hash("x", 1.3f, "y", 1.3f, "time", 0.8f, "loopType", iTween.LoopType.pingPong, 
					"easetype", iTween.EaseType.linear));
				this.updateEnabled = true;
		}

		/// <summary>
		/// Event data is the TurnItem. The roulette index must be stored before GoMoveRoullete,
		/// because the spin angles are computed from it.
		/// </summary>
		private void OnInitTurn(CEvent e)
		{
				this.turnItem = (TurnItem)e.data;
				this.randomOptionIndex = this.turnItem.IdRoullete;
				this.GoMoveRoullete();
				this.isAnimFail = false;
				VisibilityItems.HideItems(this.itemsCongrats, false);
		}

		private void OnPlay()
		{
				this.accessoriesPopup.gameObject.SetActive(false);
				// The 0.5 s delay gives the accessories popup time to go away before the question
				// appears.
				this.Invoke("ShowEngine", 0.5f);
		}



		/// <summary>
		/// Refills the halo pool for the next round, removes the image clones of the finished
		/// question and marks the progress list as pending. If a fail animation may still be
		/// playing outside sea and library, showing the list is left to OnAnimFailComplete, which
		/// checks isShowProgress.
		/// </summary>
		private void OnShowProgress()
		{
				this.FillHalos();
				this.DestroyClonesImages ();
				this.isShowProgress = true;
				if (!this.isAnimFail || this.ecosystemManager.IsSea || this.ecosystemManager.IsLibrary)
						this.Invoke ("ShowListProgress", 0.8f);
		}
		
		private void ShowImageCategory(bool isShow, float posYpopup = 0)
		{
				if(isShow){
					// The texture path is built from the category id, so category 3 loads
					// "textures/trivial/colorCategories/category3".
					string path = "textures/trivial/colorCategories/category" + this.turnItem.Category.Id;									
					this.categoryText.text = this.model.GetCategoryLabelCurrent();					
					this.categoryEngineTemplate.GetComponent<Renderer>().material.mainTexture = (Resources.Load(path) as Texture);
					VisibilityItems.ShowFade(this.categoryText.gameObject);
					VisibilityItems.ShowFade(this.categoryEngineTemplate);
				}
				else{
					VisibilityItems.HideFade(this.categoryText.gameObject);
					VisibilityItems.HideFade(this.categoryEngineTemplate);	
				}
		}

		private void ChangeYtimer(float posYpopup)
		{
				// Places the timer 0.95 below the popup; a popup at y 2 puts the timer at (-6.15,
				// 1.05, -3).
				this.timer.SetPosition(new Vector3(-6.15f, posYpopup - 0.95f, -3f));
		}
		
		/// <summary>
		/// Builds the question for this turn. It reads the XML for the language and category, picks
		/// data by the player's age range, and configures and starts the engine that matches the
		/// data's Type. posYpopup is taken from the started engine; if no case matches, no engine
		/// starts and posYpopup stays 0.
		/// </summary>
		private void ShowEngine()
		{		
				this.ShowBgQuestion();
				// Cargar XML pertinente segundo el category y type
				string xmlPath = "xml/" + this.manager.GetLanguageStr().ToLower() + "/" + this.turnItem.Category.Path;
				Dictionary<int, string[]> dragToTargetOptions;
				float posYpopup = 0f;
				this.ecosystemManager.HideBirds();
				this.touchAvatar.EnableTouch(false);
				this.configTrivial.ChangeVolumeTheme(0.13f);
				this.btBack.gameObject . SetActive(false);

				SoundUtilities.PlayClip2D (Utilities.getAudioClip("sounds/fx_tale/pop"), Vector3.zero, 1f, "TempAudio", false);		
				// A new parser is made for every question. The old one's listener is removed first
				// so the discarded parser no longer reports errors here.
				if (this.parser != null) {
						this.parser.removeEventListener("errorXmlId", onErrorXmlId);
				}
				this.parser = new ParserXML(xmlPath);
				this.parser.addEventListener("errorXmlId", onErrorXmlId);
			
				DataEngine parserData = this.parser.GetDataEngine(this.playerCurrent.GetAgeRange());	

				AudioClip audioSpeech = Utilities.getAudioClip(parserData.Speech);
				// A missing speech clip only reaches the debug popup, which shows anything only
				// when isDebug is set.
				if(audioSpeech == null) this.ShowDebugError("Audio incorrecto:\n " + xmlPath + "\n edad: " + this.playerCurrent.GetAgeRange() + "\n id: " + parserData.ID);
				
				// The template's scale is copied into every image clone. It is reset here because
				// some branches shrink it to 0.9 for four-item layouts.
				imageEngineTemplate.transform.localScale = new Vector3(1,1,1);
				switch(parserData.Type) {
					case "touchColsImages":
							
							string[] infoTexts = parserData.GetInfoTextsSelectedImages();
							if(infoTexts.Length == THREE_ITEMS){
								this.selectImageEngine.SetMarginLeft(1.5f);						
							}
							else{	
								this.selectImageEngine.SetMarginLeft(1.1f);								
								imageEngineTemplate.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
							}

							// When the first info text is "NONE", no info texts are set and the
							// correct image on failure gets the smaller top margin.
							if(infoTexts[0] != "NONE"){
								this.selectImageEngine.SetInfoTexts(infoTexts);								
								
								this.selectImageEngine.SetMarginTopImageCorrectOnFailure(1.1f);								
							}
							else{								
								this.selectImageEngine.SetMarginTopImageCorrectOnFailure(0.3f);															
							}
							// With a background, a sample-image clone is added and the question
							// and items move lower to make room for it.
							if(parserData.HasBackground){
								GameObject backgroundGameObject = GameObject.Instantiate(this.sampleImageTemplate);
								backgroundGameObject.GetComponent<Renderer> ().material.mainTexture = (Resources.Load(parserData.Background) as Texture);

								this.selectImageEngine.SetSampleImage(backgroundGameObject, new Vector3(0f, parserData.PosYBackground, -2f));
								this.selectImageEngine.SetPosYquestion(Y_BOTTOM);
								this.selectImageEngine.SetPosYItems(-1f);
							}
							else{
								this.selectImageEngine.SetPosYquestion(3.4f);
								this.selectImageEngine.SetPosYItems(0.5f);
							}


							// Sound
							SetSpeechWord(selectImageEngine, parserData);

							// Image clones must exist before Init, because the engine takes them
							// as ready game objects.
							GameObject[] imagesSelectedGO = GetTargetImages(parserData.GetPathSelectedImages());
							this.selectImageEngine.Init(parserData.Question, audioSpeech, imagesSelectedGO, parserData.GetIdSuccess(), parserData.ID, null);
							posYpopup = this.selectImageEngine.GetPositionPopup().y;
						break;

					case "touchColsTexts":
							if(parserData.GetItemsText().Count == THREE_ITEMS){
									this.selectTextEngine.SetMarginLeft(1.2f);
							}
							else{	
									this.selectTextEngine.SetMarginLeft(0.2f);
							}
							SetSpeechWord(selectTextEngine, parserData);
							this.selectTextEngine.SetPosYItems(-1.5f);
							this.selectTextEngine.Init(parserData.Question, audioSpeech, parserData.GetItemsText(), parserData.GetIdSuccess(), parserData.ID, null);
							posYpopup = this.selectTextEngine.GetPositionPopup().y;
						break;

					case "dragTextToText":
						SetSpeechWord(dragTextToText, parserData);
						dragToTargetOptions = parserData.GetDragToTargetOptions();
						// Drag items and targets come from the same dictionary under the
						// DataEngine DRAG_ITEMS and TARGET_ITEMS keys.
						this.dragTextToText.Init(parserData.Question, audioSpeech, dragToTargetOptions[DataEngine.DRAG_ITEMS], dragToTargetOptions[DataEngine.TARGET_ITEMS], parserData.ID, parserData.Multiline);
						posYpopup = this.dragTextToText.GetPositionPopup().y;
						break;

					case "dragTextToImage":
						dragToTargetOptions = parserData.GetDragToTargetOptions();	
						GameObject[] imagesGO = GetTargetImages(dragToTargetOptions[DataEngine.TARGET_ITEMS]);
						SetSpeechWord(dragTextToImage, parserData);
						if(imagesGO.Length == THREE_ITEMS){
								this.dragTextToImage.SetMarginLeft(2.5f, 2.5f);
						}
						else{
								this.dragTextToImage.SetMarginLeft(1.1f, 0.9f);
						}

						this.dragTextToImage.Init(parserData.Question, audioSpeech, dragToTargetOptions[DataEngine.DRAG_ITEMS], imagesGO, parserData.ID);
						posYpopup = this.dragTextToImage.GetPositionPopup().y;
						break;

					case "dragTextsToBox":
						SetSpeechWord(dragTextInBox, parserData);
						this.dragTextInBox.Init(parserData.Question, audioSpeech, this.GetTextsInBoxItems(parserData.GetDragToTargetOptions()), parserData.ID);						
						posYpopup = this.dragTextInBox.GetPositionPopup().y;
						break;

					case "dragTextsToImageWithHollows":
						SetSpeechWord(dragTextToImageHollows, parserData);
						// The background height is set before Init so the engine can lay out its
						// hollows against it.
						this.dragTextToImageHollows.SetPosYbackground(parserData.PosYBackground);
						this.dragTextToImageHollows.Init(parserData.Question, audioSpeech, parserData.GetHollowsItems(), parserData.GetBackground(), parserData.ID);
						posYpopup = this.dragTextToImageHollows.GetPositionPopup().y;
						break;

					case "dragImageToImage":
						dragToTargetOptions 		= parserData.GetDragToTargetOptions();						
						string[] pathImagesToDrag 	= dragToTargetOptions[DataEngine.DRAG_ITEMS];
						// Three draggable images get wide margins; any other count shrinks the
						// image template to 0.9 before the clones are made below.
						if(pathImagesToDrag.Length == THREE_ITEMS){
								this.dragImageToImage.SetMarginLeft(2.3f, 2.3f);	
						}
						else{								
								imageEngineTemplate.transform.localScale = new Vector3(0.9f,0.9f,0.9f);					
								this.dragImageToImage.SetMarginLeft(1f, 1f);
						}

						GameObject[] imagesToDragGO 	= GetTargetImages(pathImagesToDrag);
						GameObject[] imagesToTargetGO 	= GetTargetImages(dragToTargetOptions[DataEngine.TARGET_ITEMS]);							
						SetSpeechWord(dragImageToImage, parserData);						
						this.dragImageToImage.Init(parserData.Question, audioSpeech, imagesToDragGO, imagesToTargetGO, parserData.ID);
						posYpopup = this.dragImageToImage.GetPositionPopup().y;
						break;

					// Sets the finishing sound the same way SetSpeechWord does. Unlike
					// touchColsImages, this type always loads a background, without checking
					// HasBackground.
					case "dragImagesToImage":
						if(parserData.HasSpeechWord)
						{
							this.dragImagesToImage.SetSoundOnFinishedQuestion(Utilities.getAudioClip(parserData.SpeechWord));
						}

						GameObject[] imagesToDragGO2 		= GetTargetImages(parserData.GetPathDragImages());
						GameObject backgroundGameObject2 	= GameObject.Instantiate(this.sampleImageTemplate);
						backgroundGameObject2.GetComponent<Renderer> ().material.mainTexture = (Resources.Load(parserData.Background) as Texture);
						this.dragImagesToImage.Init(parserData.Question, audioSpeech, imagesToDragGO2, backgroundGameObject2, parserData.GetIdSuccess(), parserData.ID);
						posYpopup = this.dragImagesToImage.GetPositionPopup().y;
						break;

					case "touchRowsTexts":
							// Three rows stretch the popup to 1.05 in height; any other count
							// stretches it to 1.2 and tightens the top margin.
							if(parserData.GetItemsText().Count == THREE_ITEMS){
									this.selectTextEngineInRows.SetScalePopup(new Vector3(1f, 1.05f, 1f));
									this.selectTextEngineInRows.SetMarginTop(1.2f);									
							}
							else{
									this.selectTextEngineInRows.SetScalePopup(new Vector3(1f, 1.2f, 1f));
									this.selectTextEngineInRows.SetMarginTop(0.95f);
							}
							SetSpeechWord(selectTextEngineInRows, parserData);
							this.selectTextEngineInRows.Init(parserData.Question, audioSpeech, parserData.GetItemsText(), parserData.GetIdSuccess(), parserData.ID, null);
							posYpopup = this.selectTextEngineInRows.GetPositionPopup().y;
						break;

				}
				
				this.ShowImageCategory(true, posYpopup);
		}

		/// <summary>
		/// Passes the clip at SpeechWord to the engine only when the data has one; otherwise the
		/// engine is left as it was.
		/// </summary>
		private void SetSpeechWord(EngineCommon engine, DataEngine dataEngine){
				if(dataEngine.HasSpeechWord)
				{
					engine.SetSoundOnFinishedQuestion(Utilities.getAudioClip(dataEngine.SpeechWord));
				}
		}

		/// <summary>
		/// Event data holds the IS_SUCCESS and IS_CATEGORY_WON flags. It is kept in results so the
		/// next OnPlayerChoosed can skip the delay after a category win. A correct answer makes the
		/// avatar jump after 5 s for a category win, or after 1 s with a success sound for a plain
		/// hit. A fail plays a fail sound and, outside x2 bonus, sea and library, a bird animation.
		/// </summary>
		private void OnHideEngine(CEvent e)
		{				

				this.HideBgQuestion();

				Dictionary<string, bool> dataResult = (Dictionary<string, bool>)e.data;
				this.results = dataResult;

				this.accessoriesPopup.gameObject.SetActive(true);
				this.configTrivial.ChangeVolumeTheme(0.3f);
				this.btBack.gameObject.SetActive(true);
				this.ShowImageCategory(false);
				this.ecosystemManager.ShowBirds();

				if (dataResult[IS_SUCCESS]) {		
					VisibilityItems.ShowItems(this.itemsCongrats, true);
					// Cleared on success so the next player choice is not held back by an earlier
					// egg animation.
					this.isWaitingForAnim = false;						
					//! ACIERTO CATEGORIA	
					if(dataResult[IS_CATEGORY_WON])
					{	
						this.PlayAnimJump(5f);
					}
					else
					{
						//! ACIERTO RESPUESTA
						this.PlayAnimJump(1f);
						
						RandomSounds.PlaySuccess();
					}

				} else {
					// Fallo
					this.isAnimFail = true;
					// The avatar and the player's halo color id are what AnimBirdEgg receives.
					GameObject avatarCurrent = this.GetAvatar(this.playerCurrent.GetIdAvatar());
					RandomSounds.PlayFail();
					if(!this.model.GetIsX2Bonus() && !this.ecosystemManager.IsSea && !this.ecosystemManager.IsLibrary){
						// Only every third consecutive fail plays the egg animation, which blocks
						// the flow through isWaitingForAnim until OnAnimFailComplete; the counter
						// resets to -1 here and the increment below makes it 0.
						if(this.counterFails >= TOTAL_FAILS_SHOW_EGG_ANIM ){					
							this.isWaitingForAnim = true;
							this.ecosystemManager.AnimBirdEgg(avatarCurrent, this.playerCurrent.IdPositionColor);
							this.counterFails = -1;
						}
						else{
							// Animacion negativa
							this.isWaitingForAnim = false;
							this.ecosystemManager.AnimBirdTears();
						}
					}
					// Every fail is counted, including those in x2 bonus, sea or library. With
					// counts 0, 1 and 2, the first two fails get tears and the third gets the egg,
					// after which the count restarts at 0.
					this.counterFails++;
				}
		}

		

		/// <summary>
		/// Plays the pre-win sound and loads the final score level 2 s later.
		/// </summary>
		private void OnEndGame()
		{
				SoundUtilities.PlayClip2D(Utilities.getAudioClip("sounds/fx_tale/preWin"), Vector3.zero, 1f, "TempAudio", false);
				this.Invoke("GoToEndScene", 2f);
		}

		private void GoToEndScene()
		{
				FenteVioManager.Instance.NextLevelToLoad = FenteVioManager.Instance.Descriptor.LevelFinalScore;
				FenteVioManager.Instance.LoadNextLevel();
		}

		/// <summary>
		/// Event data says whether a player choice should follow. A pending progress list takes
		/// priority; only when none is pending does the choice restart here.
		/// </summary>
		private void OnAnimFailComplete(CEvent e)
		{
				bool isNeedGoToChoosePlayer = (bool)e.data;
				this.isWaitingForAnim = false;

				if(this.isShowProgress){
						this.ShowListProgress();						
				}
				else if(isNeedGoToChoosePlayer){						
						this.ChoosePlayerActions();
				}
		}

		/// <summary>
		/// Raises the avatar 1.5 units in 0.1 s after the delay, plays the jump sound as the rise
		/// ends, and drops back in 0.2 s. With y 2 and delay 1, it starts at 1.0 s, reaches 3.5 at
		/// 1.1 s and is back at 2 by 1.3 s.
		/// </summary>
		private void PlayAnimJump(float delay){
			this.avatarCurrent = this.GetAvatar(this.playerCurrent.GetIdAvatar());
			this.yDefaultAvatar = this.avatarCurrent.transform.position.y;
			this.Invoke("PlaySoundJump", delay + 0.1f);
			iTween.MoveTo(this.avatarCurrent, iTween.Hash("y", this.avatarCurrent.transform.position.y + 1.5f, "time", 0.1f, "delay", delay,
			"easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "CompleteUpJumpAvatar"));
		}

		private void PlaySoundJump(){
				SoundUtilities.PlayClip2D (Utilities.getAudioClip("sounds/fx_tale/jump"), Vector3.zero, 1f, "TempAudio", false);		
		}

		/// <summary>
		/// Goes back to the y stored in PlayAnimJump rather than subtracting 1.5.
		/// </summary>
		private void CompleteUpJumpAvatar(){
			iTween.MoveTo(this.avatarCurrent, iTween.Hash("y", this.yDefaultAvatar, "time", 0.2f, "easetype", iTween.EaseType.linear));
		}

		/// <summary>
		/// Event data is a Message. The name label is set from the model's current player, and the
		/// panel plays one feedback item with the message's text and clip.
		/// </summary>
		private void ShowMessage(CEvent e){
			Message messageCurrent = ((Message)e.data);
			this.namePlayer.Text = this.model.GetPlayerCurrent().GetPlayerName();
			this.pannelMessage.Init(new FeedbackItem[]{new FeedbackItem(messageCurrent.Text, Utilities.getAudioClip(messageCurrent.PathAudio))}, null);
			this.pannelMessage.Show(true);
		}

		/// <summary>
		/// Opens the accessory categories for the current player and fades the avatar's "shoes"
		/// child in.
		/// </summary>
		private void ShowSelectAccessory(){
			this.ecosystemManager.HideBirds();
			this.accessoriesPopup.ShowCategories(this.playerCurrent);
			VisibilityItems.ShowFade(this.GetAvatar(this.playerCurrent.GetIdAvatar()).transform.Find("shoes").gameObject);
		}

		/// <summary>
		/// Linear search by HaloItem.Id that returns the first match, or null when no halo has that
		/// id.
		/// </summary>
		private GameObject GetHalo(int idHaloToFind){
			GameObject halo = null;
			for(int i = 0; i < this.halos.Length; i++){
				int idHalo = this.halos[i].GetComponent<HaloItem>().Id;
				if(idHaloToFind == idHalo){
					halo = this.halos[i];
					break;
				}	
			}
			return halo;
		}

		/// <summary>
		/// Removes the first halo with that id from the remaining pool; if none matches, the pool
		/// is unchanged.
		/// </summary>
		private void RemoveHalo(int idHaloToRemove){
			for(int i = 0; i < this.halosCurrent.Count; i++){
				int idHalo = this.halosCurrent[i].GetComponent<HaloItem>().Id;
				if(idHaloToRemove == idHalo){
					this.halosCurrent.RemoveAt(i);					
					break;
				}
			}
		}
		/// <summary>
		/// Ends the flicker by hiding both flicker halos and fading in the real player's halo. It
		/// places the name label above the avatar: y = avatar y + half the renderer height + 1.2,
		/// so an avatar at y 1 and height 2 puts it at 3.2. It then enables the roulette collider,
		/// shows the message and notifies the model.
		/// </summary>
		private void AnimChoosePlayerCompleted(){
			
				GameObject avatarSelected = this.GetAvatar(this.playerCurrent.GetIdAvatar());		
				
				// Set before the halo fade starts so that CompleteFadeInHalo, on completion, shows
				// the name and removes the halo.
				this.isChoosePlayerFinished = true;

				VisibilityItems.HideFade(this.haloCurrentAnim, 0.1f);
				VisibilityItems.HideFade(this.haloLastAnim, 0.1f);
				this.haloCurrent = this.GetHalo(this.playerCurrent.IdPositionColor);
				this.PlaySoundSelectPlayer();
				VisibilityItems.ShowFade(this.haloCurrent, 0.1f);
				this.namePlayer.Text = this.playerCurrent.GetPlayerName();
				this.namePlayer.transform.position = new Vector3(avatarSelected.transform.position.x, avatarSelected.transform.position.y + avatarSelected.GetComponent<Renderer>().bounds.size.y / 2f + REST_Y_NAME_AVATAR, this.namePlayer.transform.position.z);				
				this.roullete.GetComponent<Collider>().enabled = true;
				this.ShowRoulleteMessage();

				this.model.FromViewChoosePlayerComplete();
		}

		 
		/// <summary>
		/// Runs once per choice because it clears its own flag. Removing the chosen player's halo
		/// means later choices in the round draw only from players not yet shown, until FillHalos
		/// refills the pool.
		/// </summary>
		private void CompleteFadeInHalo(){
				if(this.isChoosePlayerFinished){
					this.namePlayer.gameObject.SetActive(true);
					this.isChoosePlayerFinished = false;
					this.RemoveHalo(this.playerCurrent.IdPositionColor);
                }
		}


		/// <summary>
		/// Casts a ray from the touch point and matches the hit against the roulette, its arrow and
		/// the message box by collider name. A match shoots the roulette through the model and
		/// turns updateEnabled off until OnResetRoulleteComplete. Separately, a hit on the back
		/// button opens the confirmation popup.
		/// </summary>
		protected override void InteractiveControl( Vector3 position )
		{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(position);
				if (Physics.Raycast(ray, out hit))
				{
						if(this.roullete != null && hit.collider.name == this.roullete.GetComponent<Collider>().name || this.arrowRoullete != null && hit.collider.name == this.arrowRoullete.GetComponent<Collider>().name || this.roulleteMessage != null && hit.collider.name == this.roulleteMessage.GetComponent<Collider>().name && !this.isInit)
						{
								this.HideShowRoullete();													
								this.model.FromViewPlayerShoot();
								this.updateEnabled = false;															
						}
				}
				if(this.btBack != null && this.btBack.HitTest(position)){
					this.confirmationPopup.Show();
				}
		}

		/// <summary>
		/// Alternates the two roulette sounds and settles the arrow at scale 1.1. It then spins
		/// three turns plus the portion angle plus REST_TO_BACK over 1.9 s before
		/// CompleteFirstRotation settles it.
		/// </summary>
		private void GoMoveRoullete(){			
				isSoundRoulleteFirst = !isSoundRoulleteFirst;
				int idRoulleteSound = isSoundRoulleteFirst ? 1 : 2;
				SoundUtilities.PlayClip2D (Utilities.getAudioClip("sounds/fx_tale/roullete" + idRoulleteSound.ToString ()), Vector3.zero, 1f, "TempAudio", false);
				iTween.ScaleTo(this.arrowRoullete, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.3f, "loopType", iTween.LoopType.none, 
					"easetype", iTween.EaseType.linear));
				// For index 2: -1080 - 36.1 × 2 - 25 = -1177.2 degrees.
				float angleRandomPortionZ = THREE_SPINNING - (ANGLE_HALF_PORTION * this.randomOptionIndex) - REST_TO_BACK;				
				iTween.RotateTo(roullete, iTween.Hash("rotation", new Vector3(0, 0, angleRandomPortionZ), "easetype", iTween.EaseType.easeInOutSine, 
					"time", 1.9f, "oncompletetarget", this.gameObject, "oncomplete", "CompleteFirstRotation"));
		}

		/// <summary>
		/// Rotates back to the exact portion angle over 0.7 s, -72.2 degrees for index 2. The
		/// completion is sent to the model's object as OnCompleteRoullete.
		/// </summary>
		private void CompleteFirstRotation(){
				float angleRandomPortionZ = -(ANGLE_HALF_PORTION * this.randomOptionIndex);
				iTween.RotateTo(roullete, iTween.Hash("rotation", new Vector3(0, 0, angleRandomPortionZ), "easetype", iTween.EaseType.easeInOutSine, 
					"time", 0.7, "oncompletetarget", this.model.gameObject, "oncomplete", "OnCompleteRoullete"));				
		}

		/// <summary>
		/// Each avatar child carries its id as a string in IdGameObject; int.Parse throws
		/// FormatException on a non-numeric id. Returns null when no child matches.
		/// </summary>
		private GameObject GetAvatar(int idAvatar){
				int idAvatarChild;
				GameObject avatarSelected = null;
				foreach(Transform child in avatars.GetComponent<Transform>()){					
						idAvatarChild = int.Parse(child.gameObject.GetComponent<IdGameObject>().Id);
						if(idAvatarChild == idAvatar){
								avatarSelected = child.gameObject;				
								break;				
						}				
				}				
				return avatarSelected;
		}

		/// <summary>
		/// Makes one clone of the image template per path, with the texture loaded from Resources;
		/// each clone takes the template's current scale.
		/// </summary>
		private GameObject[] GetTargetImages(string[] paths){	
				GameObject[] images = new GameObject[paths.Length];
				for(int i = 0; i < paths.Length; i++){
					images[i] = Instantiate(this.imageEngineTemplate);
					images[i].GetComponent<Renderer>().material.mainTexture = (Resources.Load(paths[i]) as Texture);
				}
				return images;
		}

		/// <summary>
		/// Pairs drag text i with target text i. The target array must be at least as long as the
		/// drag texts, otherwise indexing throws.
		/// </summary>
		private GroupItem[] GetTextsInBoxItems(Dictionary<int, string[]> data)
		{
				string[] texts = data[DataEngine.DRAG_ITEMS];
				string[] targetTexts = data[DataEngine.TARGET_ITEMS];
				GroupItem[] targets = new GroupItem[texts.Length];
				for(int i = 0; i < texts.Length; i++)
				{
						targets[i] = new GroupItem(texts[i], targetTexts[i]);
				}
				return targets;
		}

		/// <summary>
		/// Lets the ecosystem manager switch, then shows snorkels and bubbles on every player's
		/// avatar when the new ecosystem is the sea. Runs at start and each time the progress popup
		/// closes.
		/// </summary>
		private void ChangeEcosystemManager(){
				this.ecosystemManager.Change();
				if (this.ecosystemManager.IsSea) {
						this.EnableBubbles();
				}
		}

		/// <summary>
		/// Enabling fades each snorkel in over 0.3 s; disabling hides it at once. Bubbles are
		/// simply switched on or off.
		/// </summary>
		private void EnableBubbles(bool enable=true){
				for (int p = 0; p < this.players.Count; p++) {
						GameObject avatar = this.GetAvatar (this.players [p].GetIdAvatar ());
						GameObject snorke = avatar.transform.Find("snorke").gameObject;	
						GameObject bubbles = snorke.transform.Find("bubbles").gameObject;	
						if(enable)	VisibilityItems.ShowFade(snorke, 0.3f);
						else VisibilityItems.HideFade(snorke, 0f);
						bubbles.SetActive(enable);											
				}
		}

		private void OnProgressFinished(){
			this.ChangeEcosystemManager ();			
		}

		/// <summary>
		/// Clears the pending flag first so OnAnimFailComplete does not show the list twice. It
		/// then destroys the birds, hides the back button and, in the sea, turns off both the
		/// manager's bubbles and the avatars'.
		/// </summary>
		private void ShowListProgress(){
				this.isShowProgress = false;						
				this.ecosystemManager.DestroyBirds ();
				this.btBack.gameObject.SetActive(false);
				this.progressPopupItems.Show ();
				if (this.ecosystemManager.IsSea) {
						this.ecosystemManager.EnableBubbles(false);
						this.EnableBubbles(false);
				}						
		}

		private void ShowBgQuestion(){				
				VisibilityItems.ShowAllFade(this.bgQuestion, false, 0.3f);
		}

		private void HideBgQuestion(){	
				VisibilityItems.HideAllFade(this.bgQuestion, false, 0.3f);
		}

		/// <summary>
		/// Removes every image clone left from the finished question, matched by the literal clone
		/// name "ImageTemplate(Clone)".
		/// </summary>
		private void DestroyClonesImages(){
				string nameImageTemplate = this.imageEngineTemplate.name + "(Clone)";
				GameObject[] allObjects = FindObjectsOfType(typeof(GameObject)).Select(g => g as GameObject).Where(g => g.name == "ImageTemplate(Clone)").ToArray();
				for (int i = 0; i < allObjects.Length; i++) {
					DestroyObject(allObjects[i]);
				}
		}

		/// <summary>
		/// Event data is the parser's error text, forwarded to the debug popup.
		/// </summary>
		private void onErrorXmlId(CEvent e)
		{
				string error = (string)e.data;
				this.ShowDebugError(error);
		}

		/// <summary>
		/// Works only while isDebug is set. Each error is added to the text already shown, then the
		/// popup fades in.
		/// </summary>
		private void ShowDebugError(string error)
		{
				EasyFontTextMesh textDebug = this.debugPopup.transform.FindChild("Text").GetComponent<EasyFontTextMesh>();
				if(isDebug){
						if(textDebug.Text == string.Empty){
								textDebug.Text = error;
						}
						else{
								textDebug.Text += error;
						}
						VisibilityItems.ShowAllFade(this.debugPopup, true, 0.3f);
				}
		}

		/// <summary>
		/// Rebuilds the avatar's accessories from the player's accessory id array. Zero entries are
		/// skipped; any other id is loaded from the prefabs folder, so id 7 loads
		/// "prefabs/Accessories/Accessory_7", and attached through PutAccessoryInAvatar.
		/// </summary>
		private void OnCompleteSelectAccessory(CEvent e){				
				int idSelected = (int)e.data;
				int[] accessoryList = this.playerCurrent.GetAvatar().GetAccessoriesIDArray();
				Debug.Log("OnCompleteSelectAccessory " + accessoryList);	
				for(int i = 0; i < accessoryList.Length; i++){
						Debug.Log("accessoryList[i] " + accessoryList[i]);
						if(accessoryList[i] != 0){
								GameObject accessoryCloneFind = GameObject.Find("Accessory_" + accessoryList[i].ToString() + "(Clone)");
								Debug.Log("ACCESORIO " + accessoryCloneFind);
								if(accessoryCloneFind != null && accessoryCloneFind.transform == null){
										GameObject.Destroy(accessoryCloneFind);															
										i--;
								}
								else{					
										Debug.Log("LO PONGO");
										GameObject accessory = (GameObject)GameObject.Instantiate(Resources.Load(ACCESSORIES_PATH + "Accessory_" + accessoryList[i].ToString()));						
										this.PutAccessoryInAvatar(accessory);
								}
						}
				}								
												
		}

		/// <summary>
		/// First destroys any existing accessory of the same AccessoryType, skipping the fixed
		/// shoes, eyes, mouth and snorke children; every other child must carry an Accessory
		/// component. Parenting with worldPositionStays false keeps the prefab's local transform
		/// before its own local position is applied. A "feet" accessory hides the shoes, and any
		/// other type shows them.
		/// </summary>
		private void PutAccessoryInAvatar(GameObject accessory){
				GameObject avatarSelected = this.GetAvatar(this.playerCurrent.GetIdAvatar());		
				GameObject shoes = (avatarSelected.transform.Find("shoes")).gameObject;
				foreach(Transform child in avatarSelected.transform){
					if(child.name != "shoes" && child.name != "eyes" && child.name != "mouth" && child.name != "snorke" && child.GetComponent<Accessory>().AccessoryType().Equals(accessory.GetComponent<Accessory>().AccessoryType())){
						Destroy(child.gameObject);
					}
				}
				accessory.transform.SetParent(avatarSelected.transform, false);
				Vector3 positionAccessory = accessory.GetComponent<Accessory> ().AccessoryLocalPosition ();
				accessory.transform.localPosition = new Vector3(positionAccessory.x, positionAccessory.y, positionAccessory.z);
				VisibilityItems.ShowFade(accessory, 0.3f);
				if(accessory.GetComponent<Accessory>().AccessoryType().Equals("feet")){
						VisibilityItems.HideFade(shoes, 0.3f);					
				}
				else{						
						VisibilityItems.ShowFade(shoes, 0.3f);
				}
		}
			
		private class TestClass
		{
			public int Categories;
			public int Percentage;
			public TestClass(int categories, int percentage){
				this.Categories = categories;
				this.Percentage = percentage;
			}
		}
}
