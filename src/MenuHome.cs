using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class MenuHome : MenuCommon {
	
	/// <summary>
	/// The gallery highlight fades in after DELAY_GALLERY_BUTTON seconds, fades in and out over
	/// DURATION_GALLERY_BUTTON seconds, and repeats through the two completion handlers further
	/// down, so changing either value changes the rhythm of the whole loop.
	/// </summary>
	static readonly float	DELAY_GALLERY_BUTTON 	= 1.3f;
	static readonly float	DURATION_GALLERY_BUTTON = 1f;
	
	static readonly string	URL = "http://publisher.example/cuentos/";
	static readonly string	IMAGE = "http://publisher.example/wp-content/uploads/22.jpg";
	
	public GUITexture		BlackVeil;
    public GameObject       TitleImage;
    public GameObject       Free;
    public Texture          EnFrImage;
    public Texture          EsImage;
    public Collider			ButtonPlay;
    public GUITexture		ButtonLanguage;
    public GUITexture		ButtonSettings;
	public GUITexture		ButtonLeaderboard;
    public GUITexture		ButtonInfo;
    public GUITexture		ButtonGallery;
    public GUITexture		ButtonGalleryOn;
    public GUITexture		ButtonClosePopup;
    public GUITexture		ButtonExit;
	
    public GUITexture		BgSocial;
    public GUITexture		ButtonShareEmail;
    public GUITexture		ButtonShareReview;
    public GUITexture		PopupLanguage;
    public GUITexture       TickSelectorLanguage;
    public GUIText          TextGallery;
    public GUIElement[]     LanguageItems;
	
	/// <summary>
	/// Fade component on ButtonGalleryOn. Awake subscribes to its completion events, which drive
	/// the repeating highlight.
	/// </summary>
	private SCFade			FadeButtonGallery;
	/// <summary>
	/// isPopupLanguage and mIsPopUpSettings are modal flags. While either is true,
	/// InteractiveControl ignores the main menu buttons and routes input only to the open popup.
	/// </summary>
	private bool			isPopUpFb				= false;
	private bool			isPopupLanguage			= false;
	/// <summary>
	/// Filled in Start with every language option plus the popup background, so that all of them
	/// can be shown or hidden with one call.
	/// </summary>
	private List<GameObject> mLanguageItems			= new List<GameObject>();
    //------------- SETTINGS -------------
    public GUITexture       PopUpSettings;
    public GUITexture       ButtonMusic;
    public GUIText          TextMusic;
    public GUITexture       MusicOn;
    public GUITexture       ButtonSounds;
    public GUIText          TextSounds;
    public GUITexture       SoundsOn;
    public GUITexture       ButtonCloseSettings;
	/// <summary>
	/// Built once in Start and passed as one group to ShowItemsFade and HideItemsFade when the
	/// settings popup opens and closes.
	/// </summary>
	private GameObject[]	mPopUpSettingsElements;
    private bool			mIsPopUpSettings		= false;
    /// <summary>
    /// The shared menu music source, found by name in Awake. Clearing its clip is how music is
    /// switched off on this screen.
    /// </summary>
    private AudioSource		mMusic;

	/// <summary>
	/// Holds the "success" handler that the last share button registered, so the same delegate can
	/// be passed to removeEventListener once the parental check succeeds, fails or is closed.
	/// </summary>
	EventHandlerFunction function;

	ParentalControl parentalControl;
	
	// INITIALIZE
	protected new void Awake() {
		// base.Awake runs first because the code below uses manager, which comes from the base
		// class.
		base.Awake();

		SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.HomeMenu);

        // Spanish gets its own title texture, while French and English share EnFrImage. Each
        // language also loads its own button texture from Resources. A language without a case
        // keeps the scene's default textures.
        switch (manager.GetLanguage()) {
            case FenteVioManager.Language.Spanish:    TitleImage.GetComponent<Renderer>().material.mainTexture = EsImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangEs"); break;
            case FenteVioManager.Language.French:     TitleImage.GetComponent<Renderer>().material.mainTexture = EnFrImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangFr"); break;
			case FenteVioManager.Language.English:	TitleImage.GetComponent<Renderer>().material.mainTexture = EnFrImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangEn"); break;
        }

        // Records the home menu as the last loaded level.
        manager.LastLevelLoaded = manager.Descriptor.LevelHomeMenu;
		
		// ShareButtons
		ButtonShareEmail 	= GameObject.Find("ButtonShareEmail").GetComponent<GUITexture>();
		ButtonShareReview	= GameObject.Find("ButtonShareReview").GetComponent<GUITexture>();
		
		// FADE BUTTON GALLERY
		FadeButtonGallery = ButtonGalleryOn.GetComponent<SCFade>();
		// Passing zero for both numbers hides the dimming veil at once, so the menu starts without
		// it.
		VisibilityItems.HideFade (BlackVeil.gameObject, 0, 0);
        mMusic = GameObject.Find("UI_TaleMusic").GetComponent<AudioSource>();
		// The menu volume comes from the SLTaleMusic component on the same object as the music
		// source.
		mMusic.volume = mMusic.gameObject.GetComponent<SLTaleMusic>().menuVolume;

        // As this platform does not offer a native "close game" functionality, eliminate the exit button:
        if (manager.IsTouchDevice) { ButtonExit.enabled = false;
        } else { TextGallery.enabled = BgSocial.enabled = ButtonGalleryOn.enabled = ButtonGallery.enabled = ButtonShareEmail.enabled = ButtonShareReview.enabled = false ; }

        TextGallery.enabled = BgSocial.enabled = ButtonGalleryOn.enabled = ButtonGallery.enabled = ButtonShareEmail.enabled = ButtonShareReview.enabled = true;

        // The two handlers call each other's fades: fade-in completion starts a fade-out, and
        // fade-out completion starts another delayed fade-in. Starting the first delayed fade-in
        // begins this loop.
        FadeButtonGallery.addEventListener("completeFadeOut", CompleteGalleryFadeOut);
		FadeButtonGallery.addEventListener("completeFadeIn", CompleteGalleryFadeIn);
		FadeButtonGallery.StartDelayFadeIn(DURATION_GALLERY_BUTTON, DELAY_GALLERY_BUTTON);
        SetScreenText();

    }
    // START
    void Start() {
        // Sets up the button click sound at the start of Start, because every handler below plays
        // it.
        manager.SetButtonClickSound();
        FenteVioManager.Language mLanguage = manager.GetLanguage();
        for (int i = 0; i < LanguageItems.Length; i++) {
            // Only GUITexture entries can carry the tick. Other GUIElements in LanguageItems, such
            // as labels, are skipped, and each GUITexture needs a LanguageItem component.
            if (LanguageItems[i] is GUITexture)
            {
                GUITexture mGUITexture = (GUITexture)LanguageItems[i];
                if (mGUITexture.GetComponent<LanguageItem>().GetLanguage() == mLanguage)
                {
                    // The tick goes to the left of the current language item, one and a half tick
                    // widths before it, and is centred vertically on it. For example, with a 20x20
                    // tick and an item at x=100, y=50, height 40: x = 100-(20+10) = 70 and y =
                    // 50+20-10 = 60.
                    TickSelectorLanguage.pixelInset = new Rect(mGUITexture.pixelInset.x - (TickSelectorLanguage.pixelInset.width + TickSelectorLanguage.pixelInset.width * 0.5f),
                            (mGUITexture.pixelInset.y + (mGUITexture.pixelInset.height/2)) - (TickSelectorLanguage.pixelInset.height / 2),
                        TickSelectorLanguage.pixelInset.width,
                        TickSelectorLanguage.pixelInset.height);
                    break;
                }
            }
        }

        // These are fallbacks for references left empty in the inspector, found by object name.
        // ButtonLeaderboard is looked up under the name "ButtonRanking".
        if(ButtonPlay == null) { ButtonPlay = GameObject.Find("ButtonPlay").GetComponent<Collider>();}
        if(ButtonLanguage == null) { ButtonLanguage = GameObject.Find("ButtonLanguage").GetComponent<GUITexture>();}
        if(ButtonSettings == null) { ButtonSettings = GameObject.Find("ButtonSettings").GetComponent<GUITexture>();}
        if(ButtonLeaderboard == null) { ButtonLeaderboard = GameObject.Find("ButtonRanking").GetComponent<GUITexture>();}
		
		Debug.Log("********** TaleHomeMenu mIsTouchDevice: "+manager.IsTouchDevice);
        VisibilityItems.HideFade(PopupLanguage.gameObject,0,0);
        // Adds the option objects and the popup background to one list and hides the whole set
        // immediately, so the language popup starts closed.
        foreach (GUIElement mLang in LanguageItems)
        {
            mLanguageItems.Add(mLang.gameObject);
        }
        mLanguageItems.Add(PopupLanguage.gameObject);
        VisibilityItems.HideItemsFade(mLanguageItems.ToArray(), 0, 0);

		// mGUIElements comes from the base class. It lists everything that ShowGUIElements fades
		// in now and that HideGUIElements fades out before leaving for another level. Three
		// entries are found by name and may be null if the scene lacks them.
		mGUIElements.Add(Free);
        mGUIElements.Add(ButtonExit.gameObject);
        mGUIElements.Add(ButtonInfo.gameObject);
		mGUIElements.Add(ButtonGallery.gameObject);
        mGUIElements.Add(TextGallery.gameObject);
        mGUIElements.Add(ButtonGalleryOn.gameObject);
		mGUIElements.Add(ButtonLanguage.gameObject);
        mGUIElements.Add(ButtonPlay.gameObject);
        mGUIElements.Add(ButtonSettings.gameObject);
        mGUIElements.Add(GameObject.Find("TextSettings"));
        mGUIElements.Add(ButtonLeaderboard.gameObject);
        mGUIElements.Add(GameObject.Find("TextRanking"));
        mGUIElements.Add(GameObject.Find("BgImage"));
        mGUIElements.Add(TitleImage);
        mGUIElements.Add(BgSocial.gameObject);
        mGUIElements.Add(ButtonShareReview.gameObject);
        mGUIElements.Add(ButtonShareEmail.gameObject);
        ShowGUIElements();

        mPopUpSettingsElements = new GameObject[] { PopUpSettings.gameObject, 
                                                    ButtonMusic.gameObject,
                                                    TextMusic.gameObject,
                                                    MusicOn.gameObject,
                                                    ButtonSounds.gameObject,
                                                    TextSounds.gameObject, 
                                                    SoundsOn.gameObject,
                                                    ButtonCloseSettings.gameObject };

        // Sets the settings tick from the stored mode. When music is off, the clip is removed from
        // the shared source so nothing plays on this menu.
        switch (manager.Music) {
            case FenteVioManager.MusicMode.MusicOn: MusicOn.enabled = true; break;
            case FenteVioManager.MusicMode.MusicOff: MusicOn.enabled = false; mMusic.clip = null; break;
        }

        switch (manager.Sounds)
        {
            case FenteVioManager.SoundsMode.SoundsOn: SoundsOn.enabled = true; break;
            case FenteVioManager.SoundsMode.SoundsOff: SoundsOn.enabled = false; break;
        }

		// A failed or closed parental check both go to failParental, which restores the Play
		// button and drops any pending share handler.
		parentalControl   = GameObject.Find("SelectTextEngine").GetComponent<ParentalControl>();
		parentalControl.gameObject.GetComponent<SelectTextEngine>().addEventListener("failure", failParental);		
		parentalControl.gameObject.GetComponent<SelectTextEngine>().addEventListener("closed", failParental);	

		// OneSignal
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID","YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);

    }

    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
    }

	/// <summary>
	/// shareEmail and shareReview call the manager directly, without the parental check. The
	/// buttons instead use shareEmailNew and shareReviewNew, which run only after the check
	/// succeeds.
	/// </summary>
	void	shareEmail()	{
		manager.PerformShareEmail();
	}

	void	shareReview()	{
		manager.PerformReview();
	}

	void	shareTwitter()	{
	}
	
	// INTERACTIVE CONTROL
	protected override void InteractiveControl(Vector3 position) {
		// With no popup open, the main buttons are tested in order. Once a popup is open, only the
		// active popup's controls respond.
		if( ! mIsPopUpSettings && ! isPopupLanguage) {
			// PLAY BUTTON
            Ray ray = Camera.main.ScreenPointToRay(position);

            RaycastHit hit;

            // Play is a 3D collider, so it is hit-tested with a camera ray cast up to 100 units.
            // The other buttons use GUITexture.HitTest in screen pixels.
            if (ButtonPlay != null && ButtonPlay.Raycast(ray, out hit, 100.0f))
            {
                manager.PlayButtonClickSound();
                // Only the destination is stored here. Hiding the GUI and fading the particles are
                // started next, and the scene itself is not loaded in this method.
                manager.NextLevelToLoad = manager.Descriptor.LevelMenuConfigPlayers;
                HideGUIElements();
                FadeParticles();
            }


            // LANGUAGE BUTTON
            else if (ButtonLanguage != null && ButtonLanguage.HitTest(position)) {
                // The language popup opens over the same black veil that the settings popup uses,
                // and both fade in over 0.3 seconds.
                manager.PlayButtonClickSound();
				isPopupLanguage = true;
				VisibilityItems.ShowItemsFade(mLanguageItems.ToArray(), 0.3f, 0);
				VisibilityItems.ShowFade(BlackVeil.gameObject, 0.3f, 0);
            }

            // SETTINGS BUTTON
            if (ButtonSettings != null && ButtonSettings.HitTest(position)) {
                manager.PlayButtonClickSound();
                mIsPopUpSettings = true;
                VisibilityItems.ShowItemsFade(mPopUpSettingsElements, 0.3f, 0);
                VisibilityItems.ShowFade(BlackVeil.gameObject, 0.3f, 0);
            }

            // RANKING BUTTON
            else if (ButtonLeaderboard != null && ButtonLeaderboard.HitTest(position)) {
                manager.PlayButtonClickSound();
                manager.NextLevelToLoad = "Leaderboard";
                HideGUIElements();
                FadeParticles();
            }
			
			// INFO BUTTON
			else if(ButtonInfo != null && ButtonInfo.HitTest(position))	{
				manager.PlayButtonClickSound();
				manager.NextLevelToLoad = manager.Descriptor.LevelChooseInfo;
				HideGUIElements();
				FadeParticles();
			}

            // GALLERY BUTTON
            else if (ButtonGallery != null && ButtonGallery.enabled && ButtonGallery.HitTest(position)) {
                manager.PlayButtonClickSound();
                manager.NextLevelToLoad = manager.Descriptor.LevelGallery;
                HideGUIElements();
                FadeParticles();
            }
			
			// SHARE EMAIL BUTTON
			else if(ButtonShareEmail != null && ButtonShareEmail.enabled && ButtonShareEmail.HitTest(position))	{
				// Registers shareEmailNew for the parental check's "success" event and keeps the
				// delegate in function, so it can be removed later. Play is hidden while the check
				// is on screen and shown again by whichever handler ends the check.
				manager.PlayButtonClickSound();
				Debug.Log("Share email");
				function = new EventHandlerFunction(shareEmailNew);
				parentalControl.gameObject.GetComponent<SelectTextEngine>().addEventListener("success", function);			
				parentalControl.Show();	
				VisibilityItems.HideFade(ButtonPlay.gameObject, 0.3f, 0);
			}
			
			// SHARE REVIEW BUTTON
			else if(ButtonShareReview != null && ButtonShareReview.enabled && ButtonShareReview.HitTest(position))	{
				// This works the same way as the email branch, but success leads to
				// shareReviewNew.
				manager.PlayButtonClickSound();
				Debug.Log("Review");
				function = new EventHandlerFunction(shareReviewNew);
				parentalControl.gameObject.GetComponent<SelectTextEngine>().addEventListener("success", function);			
				parentalControl.Show();	
				VisibilityItems.HideFade(ButtonPlay.gameObject, 0.3f, 0);
			}
			
			// EXIT BUTTON
			else if(ButtonExit != null && ButtonExit.enabled && ButtonExit.HitTest(position))	{
				// This runs only when ButtonExit is enabled. Awake disables it on touch devices.
				Application.Quit();
			}
        }
		
		// POPUP LANGUAGE
        else if(isPopupLanguage) {

			// CLOSE LANGUAGE POPUP BUTTON
			if(ButtonClosePopup != null && ButtonClosePopup.HitTest(position))	{
				// Closing fades out every language option, the popup background and the veil, then
				// clears the flag so the main buttons respond again.
				manager.PlayButtonClickSound();
                if (isPopupLanguage){
					VisibilityItems.HideItemsFade(mLanguageItems.ToArray(), 0.3f, 0);
					VisibilityItems.HideFade(BlackVeil.gameObject, 0.3f, 0);
				}
				isPopupLanguage = false;
			}
			
			// CONFIRM POPUP LANGUAGE BUTTON						
			else	{
				// Any tap that misses the close button is tested against each language option. The
				// first hit applies that language and stops the loop, and taps that hit nothing
				// are ignored. The popup stays open after a choice.
				for (int i = 0; i < LanguageItems.Length; i++) {
					if (LanguageItems[i] is GUITexture)
					{
						GUITexture mGUITexture = (GUITexture)LanguageItems[i];
						if (mGUITexture.HitTest(position))
						{
							manager.PlayButtonClickSound();
							// The language is read back from the manager after SetLanguage, so the
							// textures below follow what was actually stored.
							mGUITexture.GetComponent<LanguageItem>().SetLanguage();
							switch (manager.GetLanguage())
                            {
                                case FenteVioManager.Language.Spanish: TitleImage.GetComponent<Renderer>().material.mainTexture = EsImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangEs"); break;
                                case FenteVioManager.Language.French:  TitleImage.GetComponent<Renderer>().material.mainTexture = EnFrImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangFr"); break;
								case FenteVioManager.Language.English: TitleImage.GetComponent<Renderer>().material.mainTexture = EnFrImage; ButtonLanguage.texture = (Texture)Resources.Load("textures/Home/ButtonLangEn"); break;
							}
							TickSelectorLanguage.pixelInset = new Rect(mGUITexture.pixelInset.x - (TickSelectorLanguage.pixelInset.width + TickSelectorLanguage.pixelInset.width * 0.5f),
									(mGUITexture.pixelInset.y + (mGUITexture.pixelInset.height/2)) - (TickSelectorLanguage.pixelInset.height / 2),
								TickSelectorLanguage.pixelInset.width,
								TickSelectorLanguage.pixelInset.height);
							// Refreshes the localized home menu text and the gallery label for the
							// new language.
							SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.HomeMenu);
                            SetScreenText();
                            break;
						}
					}
				}
			}
		}
        else if (mIsPopUpSettings) {
            // MUSIC BUTTON
            if ((ButtonMusic != null && ButtonMusic.HitTest(position)) ||
                (TextMusic != null && TextMusic.HitTest(position))) {
                // The music option responds to taps on its button or on its text label.
                manager.PlayButtonClickSound();
                SetMusic();
            }
            // SOUNDS BUTTON
            else if ((ButtonSounds != null && ButtonSounds.HitTest(position)) ||
                     (TextSounds != null && TextSounds.HitTest(position))) {
                SetSounds();
            }
            // CLOSE BUTTON
            else if (ButtonCloseSettings != null && ButtonCloseSettings.HitTest(position)) {
                // Closing reverses the opening: the settings group and the veil fade out over 0.3
                // seconds, and the flag is cleared.
                manager.PlayButtonClickSound();
                mIsPopUpSettings = false;
                VisibilityItems.HideItemsFade(mPopUpSettingsElements, 0.3f, 0);
                VisibilityItems.HideFade(BlackVeil.gameObject, 0.3f, 0);
            }
        }
	}
	
	/// <summary>
	/// Part of the endless gallery highlight loop. Each completed fade-in starts a fade-out, with
	/// no delay.
	/// </summary>
	void CompleteGalleryFadeIn() {
		FadeButtonGallery.StartFadeOut(DURATION_GALLERY_BUTTON);
	}

	/// <summary>
	/// Each completed fade-out starts the next fade-in after the delay, which closes the loop
	/// started in Awake.
	/// </summary>
	void CompleteGalleryFadeOut() {
		FadeButtonGallery.StartDelayFadeIn(DURATION_GALLERY_BUTTON, DELAY_GALLERY_BUTTON);
	}

    /// <summary>
    /// Toggles music and saves the new mode in the manager. Turning music on reloads the theme from
    /// Resources and plays it, because switching off cleared the clip.
    /// </summary>
    void SetMusic() {
        switch (manager.Music) {
            case FenteVioManager.MusicMode.MusicOn: 
                manager.Music = FenteVioManager.MusicMode.MusicOff; 
                MusicOn.enabled = false;
                mMusic.clip = null;		
                break;
            case FenteVioManager.MusicMode.MusicOff: 
                manager.Music = FenteVioManager.MusicMode.MusicOn; 
                mMusic.clip = Resources.Load("sounds/music_tale_theme") as AudioClip;
                mMusic.Play();
                MusicOn.enabled = true; 
                break;
        }
    }

    /// <summary>
    /// Toggles the sound effects mode and its tick. The click is played after the mode has changed.
    /// </summary>
    void SetSounds() {
        switch (manager.Sounds) {
            case FenteVioManager.SoundsMode.SoundsOn: manager.Sounds = FenteVioManager.SoundsMode.SoundsOff; SoundsOn.enabled = false; break;
            case FenteVioManager.SoundsMode.SoundsOff: manager.Sounds = FenteVioManager.SoundsMode.SoundsOn; SoundsOn.enabled = true; break;
        }
        manager.PlayButtonClickSound();
    }
	
	// FADE STAR PARTICLES
	public void FadeParticles()	{
		// Creates a copy of the base class's BgCommon at z = -2, hides it at once, then fades it
		// in over FenteVioManager.FadeTransitionTime. The copy is not kept or destroyed here.
		GameObject bgCommon = Instantiate(BgCommon, new Vector3(0, 0, -2), Quaternion.identity).gameObject;
		VisibilityItems.HideAllFade(bgCommon, false, 0, 0);
		VisibilityItems.ShowAllFade(bgCommon, false, FenteVioManager.FadeTransitionTime, 0);
	}
	
	private void FillRanking () {
		ConfigTrivial db = ConfigTrivial.Instance;
		
		int items = 0;
		for (int i = 0; i < 30; i++) {
			if (db.Tscore.GetHighScores () [i] != 0) {
				items++;
			}
		}
		
		string[] names = { "Bot1", "Bot2", "Bot3", "Bot4", "Bot5", "Bot6", "Bot7", "Bot8", "Bot9", "Bot10" };
		
		if (items <= 10) {
			for (int i = 0; i < 10; i++) {
				if (db.Tscore.CheckHighScores (15)) {
					db.Tscore.SaveLastHighScore (names [i], 8);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs after a successful parental check. It shows Play again, starts the share, then removes
	/// itself using the delegate stored in function, so a later success does not repeat the share.
	/// </summary>
	void shareEmailNew(){
		VisibilityItems.ShowFade(ButtonPlay.gameObject, 0.3f, 0);
		manager.PerformShareEmail();
		parentalControl.gameObject.GetComponent<SelectTextEngine>().removeEventListener("success", function);	
	}
	
	/// <summary>
	/// This is the same sequence as shareEmailNew, but for the review action.
	/// </summary>
	void shareReviewNew(){
		VisibilityItems.ShowFade(ButtonPlay.gameObject, 0.3f, 0);
		manager.PerformReview();
		parentalControl.gameObject.GetComponent<SelectTextEngine>().removeEventListener("success", function);	
	}

	/// <summary>
	/// Handles both "failure" and "closed". It restores Play and removes the pending success
	/// handler, so a cancelled share does not run on a later success.
	/// </summary>
	public	void	failParental()	{
		VisibilityItems.ShowFade(ButtonPlay.gameObject, 0.3f, 0);
		parentalControl.gameObject.GetComponent<SelectTextEngine>().removeEventListener("success", function);	
	}

    /// <summary>
    /// Reads the "Premium" entry from the "ConfigPlayers" strings for the current language. The
    /// Dictionary indexer throws KeyNotFoundException if that key is missing.
    /// </summary>
    void SetScreenText() {
        Debug.Log(">>>>>>>>>SetScreenText");
        ConfigTrivial db = ConfigTrivial.Instance;
        Dictionary<string, string> stringsDic = db.StringsManager.GetData(manager.GetLanguageStr(), "ConfigPlayers");
        TextGallery.text = stringsDic["Premium"];
    }


}
