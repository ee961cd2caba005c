/*
 * Builds a gallery of up to six tale tiles from a remote JSON catalogue and sends a tapped tile's
 * store link through a parental check. Awake starts the JSON request. When the data arrives,
 * JsonLoaded fills mRemoteData and calls Init, which creates a background, image and text object
 * per tile, fills their layout slots and starts a coroutine that downloads each image in turn.
 * Once every image is in, the loading UI fades out and MakeButtons places and shows the tiles.
 * Touches are then hit-tested against tile backgrounds; the tiles hide while parental control is
 * shown and fade back in on its success or failure event.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class MenuGallery : MenuCommon {

	//Create objects in scene
	public GameObject CommonImage;
	public GameObject CommonBg;
	public GameObject CommonText;
	public GameObject[] LoadingItems;
	public GameObject TxtLoading;

	/// <summary>
	/// Parallel arrays with one entry per tile; index i here, in mDisplayData and in mRemoteData
	/// all refer to the same tale.
	/// </summary>
	private GameObject[] mImages,mBgs,mTexts;
	private ItemData[] mDisplayData;
	private List<ItemRemoteData> mRemoteData;
	private WWW mWWW;
	private UnityEngine.Rect mRectImageLeft1,mRectBgLeft1,mRectBgRight1,mRectImageRight1;
	private LoadURL mLoadUrl;
	/// <summary>
	/// Filled in download order, so its index matches the tile index that MakeButtons uses.
	/// </summary>
	private List<Texture2D> mTexturesLoaded;

	private bool mIsLoaded;
	/// <summary>
	/// Tile count from 0 to 6. It stays 0 until JsonLoaded runs, so the touch and restore loops do
	/// nothing before then.
	/// </summary>
	private int mTotalTale;
	/// <summary>
	/// Set on a tile tap and read by OpenStoreLink when parental control succeeds.
	/// </summary>
	private string mLinkStore;
	private ParentalControl parentalControl;


	//Index of books positions
	private static readonly int TOP_LEFT = 0;
	/// <summary>
	/// Slot indices double as tile indices: tale k from the JSON goes into slot k, which fills the
	/// top row left to right and then the bottom row.
	/// </summary>
	private static readonly int TOP_MIDDLE = 1;
	private static readonly int TOP_RIGHT = 2;
	private static readonly int BOTTOM_LEFT = 3;
	private static readonly int BOTTOM_MIDDLE = 4;
	private static readonly int BOTTOM_RIGHT = 5;


	//url data
	private static readonly string ID_TALE = "13";
	private static readonly string URL_DATA = "http://www.stories-catalog.example/news/stories.php?id=";

	//Postiions & positions
	private static readonly float WIDTH_TEXT = 216f;
	/// <summary>
	/// Heights and offsets are handed to SLScaleGUI as its heightInCmIpad2, xOffsetInCmIpad2 and
	/// yOffsetInCmIpad2 values. Each column shares one X set and each row shares one Y set.
	/// </summary>
	private static readonly float BG_SCALE = 5.1f; 
	private static readonly float IMG_SCALE = 3.75f;
	private static readonly float TXT_SCALE = 0.36f;
	private static readonly float BG_Y_TOP = -2.5f;
	private static readonly float IMG_Y_TOP= -1.35f;
	private static readonly float TXT_Y_TOP = -1.55f;
	private static readonly float BG_Y_BOTTOM = -6.3f;
	private static readonly float IMG_Y_BOTTOM = -5.13f;
	private static readonly float TXT_Y_BOTTOM = -5.35f;
	private static readonly float BG_X_LEFT = -9.20f; 
	private static readonly float IMG_X_LEFT = -8.95f; 
	private static readonly float TXT_X_LEFT = -8.95f;
	private static readonly float BG_X_MIDDLE = -2.75f;
	private static readonly float IMG_X_MIDDLE = -2.52f;
	private static readonly float TXT_X_MIDDLE = -2.52f;
	private static readonly float BG_X_RIGHT = 3.70f;
	private static readonly float IMG_X_RIGHT = 3.92f; 
	private static readonly float TXT_X_RIGHT = 3.92f;


	//Error Messages
	private static readonly string ERROR_MESSAGE_EN = "There is a fault in the network connection";
	private static readonly string ERROR_MESSAGE_ES = "Hay un fallo en la conexión a internet.";

	//event manager
	private void Awake() {

		// Get Parental Control and set events
		base.Awake ();
		// The success and failure listeners go on the SelectTextEngine component of the same
		// object that holds ParentalControl. Success opens the link and restores the tiles;
		// failure only restores them.
		parentalControl = GameObject.Find("SelectTextEngine").GetComponent<ParentalControl>();
		parentalControl.gameObject.GetComponent<SelectTextEngine> ().addEventListener ("success", OpenStoreLink);
		parentalControl.gameObject.GetComponent<SelectTextEngine> ().addEventListener ("failure", failParental);

		// Set specific language
		SCTextUI.Instance. SetLocalizedText( SCTextUI.TextProfile.Gallery);

		// The loading text fades in first. LoadError later replaces it with an error message, or
		// it fades out once all images have arrived.
		ShowItem (TxtLoading);

		mGUIElements.Add( GameObject.Find("TextTitleGallery")); 

		//load json
		Debug.Log ("\nurl: " + URL_DATA + ID_TALE +"&lang=" + GetLanguage ());
		mLoadUrl = gameObject.AddComponent<LoadURL> ();
		// The request URL ends with the numeric language profile from GetLanguage, so the
		// catalogue text is fetched in the player's language.
		mLoadUrl.Init (URL_DATA + ID_TALE +"&lang=" + GetLanguage ());
		mLoadUrl.addEventListener ("dataLoaded", JsonLoaded);
		mLoadUrl.addEventListener ("loadError", LoadError);
	}

	//initialize
	void Start () {
		ShowGUIElements ();
	}

	/// <summary>
	/// Must run only after JsonLoaded has set mTotalTale, since every array is sized from it. Texts
	/// start inactive so they stay hidden until MakeButtons has positioned them and set their
	/// description.
	/// </summary>
	private void Init() {

		//create new items dinamically
		mDisplayData = new ItemData[mTotalTale];
		mBgs = new GameObject[mTotalTale];
		mImages = new GameObject[mTotalTale];
		mTexts = new GameObject[mTotalTale];

		for ( int i = 0; i < mTotalTale; i++ ) {

			mBgs[i] = Instantiate(CommonBg);
			mImages[i] = Instantiate(CommonImage);
			mTexts[i] = Instantiate(CommonText);
			mTexts[i].SetActive(false);

			mTexts[i].AddComponent<SLScaleGUI>();
			mBgs[i].AddComponent<SLScaleGUI>();
			mImages[i].AddComponent<SLScaleGUI>();

			mImages[i].GetComponent<SLScaleGUI>().enabled = true;
			mDisplayData[i] = new ItemData ();

		}

		mIsLoaded = false;
		mTexturesLoaded = new List<Texture2D>();

		// Layout data must be filled before the coroutine starts, because MakeButtons reads it
		// after the last download.
		SetSizeAndPositions ();
		StartCoroutine(LoadImagesFromWeb());
	}

	private void JsonLoaded(CEvent e){
		// The event payload is the raw response text.
		string jsonDataString = (string)e.data;

		var mRawData = JSONNode.Parse( jsonDataString );

		mRemoteData = new List<ItemRemoteData>();
		// One tile is made per entry, up to the six places of the layout. An empty array gives
		// zero tiles: the loading UI hides and no buttons appear.
		mTotalTale = Mathf.Min(mRawData["tales"].Count, BOTTOM_RIGHT + 1);

		// Entries past the sixth are ignored, so k always stays within the arrays that Init will
		// size.
		for(int k=0; k < mTotalTale; k++){
		
			string image = (string)mRawData ["tales"] [k] ["image"];
			string description = (string)mRawData ["tales"] [k] ["description"];
			string linkStore = (string)mRawData ["tales"] [k] ["linkAppStore"];
			string linkGoogle = (string)mRawData ["tales"] [k] ["linkGooglePlay"];

			mRemoteData.Add(new ItemRemoteData(image, description,linkStore,linkGoogle));
		}

		Init ();
	}

	private void LoadError(){
		// Profiles 1 and 2 get the English message; any other profile gets the Spanish one.
		if ( GetLanguage() == 1 || GetLanguage() == 2 ) {
			TxtLoading.GetComponent<GUIText>().text = ERROR_MESSAGE_EN;
		} else {
			TxtLoading.GetComponent<GUIText>().text = ERROR_MESSAGE_ES;
		}
	}

	//set size and position of elements to display
	private void SetSizeAndPositions(){

		// Each block runs only if that slot has a tile. For example, with four tiles the three top
		// slots and BOTTOM_LEFT are filled, and the last two blocks are skipped.
		if ( IsValidIndex (TOP_LEFT) ) {
			//TOP_LEFT
			mDisplayData[TOP_LEFT].Txt.height = TXT_SCALE;
			mDisplayData[TOP_LEFT].Txt.xOffset = TXT_X_LEFT;
			mDisplayData[TOP_LEFT].Txt.yOffset = TXT_Y_TOP;

			mDisplayData[TOP_LEFT].Image.height = IMG_SCALE;
			mDisplayData[TOP_LEFT].Image.xOffset = IMG_X_LEFT;
			mDisplayData[TOP_LEFT].Image.yOffset = IMG_Y_TOP;

			mDisplayData[TOP_LEFT].Bg.height = BG_SCALE;
			mDisplayData[TOP_LEFT].Bg.xOffset = BG_X_LEFT;
			mDisplayData[TOP_LEFT].Bg.yOffset = BG_Y_TOP;
		}

		if ( IsValidIndex (TOP_MIDDLE) ) {
			//TOP_MIDDLE
			mDisplayData[TOP_MIDDLE].Txt.height = TXT_SCALE;
			mDisplayData[TOP_MIDDLE].Txt.xOffset = TXT_X_MIDDLE;
			mDisplayData[TOP_MIDDLE].Txt.yOffset = TXT_Y_TOP;

			mDisplayData[TOP_MIDDLE].Image.height = IMG_SCALE;
			mDisplayData[TOP_MIDDLE].Image.xOffset = IMG_X_MIDDLE;
			mDisplayData[TOP_MIDDLE].Image.yOffset = IMG_Y_TOP;

			mDisplayData[TOP_MIDDLE].Bg.height = BG_SCALE;
			mDisplayData[TOP_MIDDLE].Bg.xOffset = BG_X_MIDDLE;
			mDisplayData[TOP_MIDDLE].Bg.yOffset = BG_Y_TOP;
		}

		if ( IsValidIndex (TOP_RIGHT) ) {
			//TOP_RIGHT
			mDisplayData[TOP_RIGHT].Txt.height = TXT_SCALE;
			mDisplayData[TOP_RIGHT].Txt.xOffset = TXT_X_RIGHT;
			mDisplayData[TOP_RIGHT].Txt.yOffset = TXT_Y_TOP;

			mDisplayData[TOP_RIGHT].Image.height = IMG_SCALE;
			mDisplayData[TOP_RIGHT].Image.xOffset = IMG_X_RIGHT ;
			mDisplayData[TOP_RIGHT].Image.yOffset = IMG_Y_TOP;

			mDisplayData[TOP_RIGHT].Bg.height = BG_SCALE;
			mDisplayData[TOP_RIGHT].Bg.xOffset = BG_X_RIGHT;
			mDisplayData[TOP_RIGHT].Bg.yOffset = BG_Y_TOP;
		}


		if ( IsValidIndex (BOTTOM_LEFT) ) {
			//BOTTOM_LEFT
			mDisplayData[BOTTOM_LEFT].Txt.height = TXT_SCALE;
			mDisplayData[BOTTOM_LEFT].Txt.xOffset = TXT_X_LEFT;
			mDisplayData[BOTTOM_LEFT].Txt.yOffset = TXT_Y_BOTTOM;

			mDisplayData[BOTTOM_LEFT].Image.height = IMG_SCALE;
			mDisplayData[BOTTOM_LEFT].Image.xOffset = IMG_X_LEFT;
			mDisplayData[BOTTOM_LEFT].Image.yOffset = IMG_Y_BOTTOM;

			mDisplayData[BOTTOM_LEFT].Bg.height = BG_SCALE;
			mDisplayData[BOTTOM_LEFT].Bg.xOffset = BG_X_LEFT;
			mDisplayData[BOTTOM_LEFT].Bg.yOffset = BG_Y_BOTTOM;
		}

		if ( IsValidIndex (BOTTOM_MIDDLE) ) {
			//BOTTOM_MIDDLE
			mDisplayData[BOTTOM_MIDDLE].Txt.height = TXT_SCALE;
			mDisplayData[BOTTOM_MIDDLE].Txt.xOffset = TXT_X_MIDDLE;
			mDisplayData[BOTTOM_MIDDLE].Txt.yOffset = TXT_Y_BOTTOM;

			mDisplayData[BOTTOM_MIDDLE].Image.height = IMG_SCALE;
			mDisplayData[BOTTOM_MIDDLE].Image.xOffset = IMG_X_MIDDLE;
			mDisplayData[BOTTOM_MIDDLE].Image.yOffset = IMG_Y_BOTTOM;

			mDisplayData[BOTTOM_MIDDLE].Bg.height = BG_SCALE;
			mDisplayData[BOTTOM_MIDDLE].Bg.xOffset = BG_X_MIDDLE;
			mDisplayData[BOTTOM_MIDDLE].Bg.yOffset = BG_Y_BOTTOM;
		}

		if ( IsValidIndex (BOTTOM_RIGHT) ) {
			//BOTTOM_RIGHT
			mDisplayData[BOTTOM_RIGHT].Txt.height = TXT_SCALE;
			mDisplayData[BOTTOM_RIGHT].Txt.xOffset = TXT_X_RIGHT;
			mDisplayData[BOTTOM_RIGHT].Txt.yOffset = TXT_Y_BOTTOM;

			mDisplayData[BOTTOM_RIGHT].Image.height = IMG_SCALE;
			mDisplayData[BOTTOM_RIGHT].Image.xOffset = IMG_X_RIGHT;
			mDisplayData[BOTTOM_RIGHT].Image.yOffset = IMG_Y_BOTTOM;

			mDisplayData[BOTTOM_RIGHT].Bg.height = BG_SCALE;
			mDisplayData[BOTTOM_RIGHT].Bg.xOffset = BG_X_RIGHT;
			mDisplayData[BOTTOM_RIGHT].Bg.yOffset = BG_Y_BOTTOM;
		}

	}

	//valid if item exist
	private bool IsValidIndex(int index){

		// True for any index below the tile count. Callers pass only the fixed slot constants 0 to
		// 5.
		if ( index < mDisplayData.Length ) {
			return true;
		} else {
			return false;
		}
	}

	//get current language
	private int GetLanguage () {
		int lLanguageProfile;

		// Any language outside the three cases falls through the shared default label to the
		// English profile.
		switch( manager.GetLanguage() ) {
		case FenteVioManager.Language.English:
		default:
			lLanguageProfile = (int)MenuDescriptor.LanguageProfile.English;
			break;
		case FenteVioManager.Language.Spanish:
			lLanguageProfile = (int)MenuDescriptor.LanguageProfile.Spanish;
			break;
		case FenteVioManager.Language.French:
			lLanguageProfile = (int)MenuDescriptor.LanguageProfile.French;
			break;
		}

		return lLanguageProfile;
	}

	//close item
	private void ForceFadeOut(GameObject item) {
		item.GetComponent<SCFade>().StartFadeOut(0);
	}

	//show item quickly 
	private void ShowItem(GameObject item, float duration = 0.5f, float delay = 0.2f) {
		SetFade(true, item, duration, delay);
	}

	//hide item quickly 
	private void HideItem(GameObject item, float duration = 0.3f, float delay = 0.2f) {
		SetFade(false, item, duration, delay);
	}

	private void SetFade(bool isShow, GameObject item, float duration, float delay) {
		if (isShow) {
			item.GetComponent<SCFade> ().StartDelayFadeIn (duration, delay);
		} else {
			item.GetComponent<SCFade> ().StartDelayFadeOut (duration, delay);
		}
	}

	//load images
	private IEnumerator LoadImagesFromWeb(){

		// Images download one at a time: each request is yielded before the next one starts, so
		// textures land in mTexturesLoaded in tile order.
		int lCounter = 0;
		while  (lCounter < mRemoteData.Count) {
			mWWW = new WWW(mRemoteData[lCounter].image);
			yield return mWWW;

			mTexturesLoaded.Add( mWWW.texture);

			lCounter++;

		}

		// The loading UI fades out and its PlayMaker state machines stop only after every download
		// has finished.
		mIsLoaded = true;
		HideItem (TxtLoading);
		//Desactive and disappear interface loading
		foreach (GameObject item in LoadingItems) {
			item.GetComponent <PlayMakerFSM>().enabled = false;
			HideItem (item);
		
		}

		//build buttons
		MakeButtons ();

	}

	//show items to the user for select
	private void MakeButtons() {
		// Walks mRemoteData in order; lCounter keeps the matching index into the tile arrays, the
		// textures and the layout data.
		int lCounter = 0;


		foreach (ItemRemoteData remoteData in mRemoteData) {

			// Instanciating items from dindamically json data

			//Create textures
			mImages[lCounter].GetComponent<GUITexture>().texture = mTexturesLoaded[lCounter];
			SLScaleGUI lTmpText = mTexts[lCounter].GetComponent<SLScaleGUI>();
			lTmpText.heightInCmIpad2 = mDisplayData[lCounter].Txt.height;
			lTmpText.xOffsetInCmIpad2 = mDisplayData[lCounter].Txt.xOffset;
			lTmpText.yOffsetInCmIpad2 = mDisplayData[lCounter].Txt.yOffset;
			// Scaling is applied only after all three values are set.
			lTmpText.makeScaleAndPosition();
			mTexts[lCounter].SetActive(true);

			SLScaleGUI lTmpImg = mImages[lCounter].GetComponent<SLScaleGUI>();
			lTmpImg.heightInCmIpad2 = mDisplayData[lCounter].Image.height;
			lTmpImg.xOffsetInCmIpad2 = mDisplayData[lCounter].Image.xOffset;
			lTmpImg.yOffsetInCmIpad2 = mDisplayData[lCounter].Image.yOffset;
			lTmpImg.makeScaleAndPosition();

			SLScaleGUI lTmpBg = mBgs[lCounter].GetComponent<SLScaleGUI>();
			lTmpBg.heightInCmIpad2 = mDisplayData[lCounter].Bg.height;
			lTmpBg.xOffsetInCmIpad2 = mDisplayData[lCounter].Bg.xOffset;
			lTmpBg.yOffsetInCmIpad2 = mDisplayData[lCounter].Bg.yOffset;
			lTmpBg.makeScaleAndPosition();

			//Set remote description
			mTexts[lCounter].GetComponent<GUIText>().text = remoteData.description;
			// Text wraps to 80% of the image's pixel width; for example, a 200 px wide image gives
			// 160 px lines.
			float lMaxWidth = mImages[lCounter].GetComponent<GUITexture>().pixelInset.width;
			StringUtilities.WrappingGuiText( mTexts[lCounter].GetComponent<GUIText>(), lMaxWidth - ( lMaxWidth * 0.2f ));

			// All three parts fade in with ShowItem's defaults: 0.5 s after a 0.2 s delay.
			ShowItem(mBgs[lCounter]);
			ShowItem(mImages[lCounter]);
			ShowItem(mTexts[lCounter]);
			lCounter++;


		}

	}

	//get touch control
	protected override void InteractiveControl(Vector3 position) {

		//exit 
		if ( CheckBackButtonTouched( position, manager.Descriptor.LevelHomeMenu ) && mBgs != null ) {
			// Runs only when the back button check passes and tiles exist. mBgs is null until
			// Init, so a back tap during loading hides nothing here.
			foreach (GameObject lBg in mBgs) {
				VisibilityItems.HideFade (lBg, FenteVioManager.FadeTransitionTime, 0);
			}
			foreach (GameObject lImage in mImages) {
				VisibilityItems.HideFade (lImage, FenteVioManager.FadeTransitionTime, 0);
			}
			foreach (GameObject lText in mTexts) {
				VisibilityItems.HideFade (lText, FenteVioManager.FadeTransitionTime, 0);
			}
		}

		//wait until parent control finish
		if ( parentalControl.gameObject.transform.childCount == 0 ) {	

			//here button press
			for (int j = 0; j < mTotalTale; j++) {
				// Taps are tested against each tile's background. This loop runs only while the
				// parental control object has no children.
				if (mBgs [j].GetComponent<GUITexture> ().HitTest (position)) {
					// The second assignment leaves linkGooglePlay in mLinkStore, and that is the
					// URL OpenStoreLink opens.
					mLinkStore = mRemoteData[j].linkAppStore;
					mLinkStore = mRemoteData[j].linkGooglePlay;
		
					//open parent control
					parentalControl.Show();
					//close all buttons
					for ( int j2 = 0; j2 < mTotalTale; j2++ ) {
						// Every tile fades out over 0.3 s while parental control is on screen.
						VisibilityItems.HideFade (mBgs [j2], 0.30f, 0f);
						VisibilityItems.HideFade (mImages [j2], 0.30f, 0f);
						VisibilityItems.HideFade (mTexts [j2], 0.30f, 0f);
					}
				}
			}
		}
	}


	//open link
	private void OpenStoreLink() {
		// Runs on the parental control success event; the tiles then fade back in over 0.5 s after
		// a 0.75 s delay.
		Application.OpenURL (mLinkStore);
		for ( int i = 0; i < mTotalTale; i++ ) {
			VisibilityItems.ShowFade (mBgs [i], 0.5f, 0.75f);
			VisibilityItems.ShowFade (mImages [i], 0.5f, 0.75f);
			VisibilityItems.ShowFade (mTexts [i], 0.5f, 0.75f);
		}
	}

	//close parental control
	public void failParental() {
		//a little error was show but finnally user close parent control

		for ( int i = 0; i < mTotalTale; i++ ) {
			// On the failure event the tiles return at once, fading in over 0.3 s with no delay.
			VisibilityItems.ShowFade (mBgs [i], 0.30f, 0f);
			VisibilityItems.ShowFade (mImages [i], 0.30f, 0f);
			VisibilityItems.ShowFade (mTexts [i], 0.30f, 0f);
		}
	}


}
