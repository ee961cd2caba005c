/*
 * Runs the end-of-game results screen. Awake loads the End screen texts and sounds and starts a
 * pulsing gallery button. Start shows the GUI, and 0.3 s later ShowFinalScore fills a podium of up
 * to three players from ConfigTrivial's ranking, starts repeating confetti, and records the
 * winner's score if it enters the high score table. Touches arrive through InteractiveControl,
 * which sends back, gallery, save and home presses to the manager's level choice and fades the
 * screen out. Text, sound and ranking data come from the ConfigTrivial and FenteVioManager
 * singletons.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;
using System.Collections.Generic;

public class TrivialFinalScore : MenuCommon {
  /// <summary>
  /// Gallery button pulse: it fades in over 1.0 s after a 1.3 s delay, then fades out over 1.0 s,
  /// so one cycle takes about 3.3 s.
  /// </summary>
  private static readonly float DELAY_GALLERY_BUTTON = 1.3f;
  private static readonly float DURATION_GALLERY_BUTTON = 1.0f;
  private const float FADE_INIT = 2.0f;
  private const float FADE_AVATAR = 2.3f;
  private const string AVATARS_PATH = "prefabs/Avatars/";
  /// <summary>
  /// Folder of the podium character prefabs; ExtractPartyMember supplies the file name, so its
  /// strings must match the prefab names.
  /// </summary>
  private const string PARTY_PATH = "prefabs/Party/CharacterPrefabs/";

  [SerializeField]
  private GameObject btnHome;

  [SerializeField]
  private GameObject btnSave;

  [Space(10)]
  [Header("Textos")]
  [SerializeField]
  private EasyFontTextMesh btnHomeLbl;

  [SerializeField]
  private TextMesh textNewHighScore;

  [SerializeField]
  private TextMesh sealsFirst;

  [SerializeField]
  private TextMesh scoreFirst;

  [SerializeField]
  private TextMesh sealsSecond;

  [SerializeField]
  private TextMesh scoreSecond;

  [SerializeField]
  private TextMesh sealsThird;

  [SerializeField]
  private TextMesh scoreThird;

  [Header("Gallery")]
  [Space(10)]
  public GUITexture ButtonGallery;
  public GUITexture ButtonGalleryOn;
  public GUIText TextGallery;

  private SCFade FadeButtonGallery;

  [SerializeField]
  [Space(10)]
  private GameObject genuisSound;

  [SerializeField]
  private GameObject podio;

  public GameObject SeagullsPannel;
  public TextMesh StringFinalScore;
  public TextMesh StringLevelCompletedStar;
  public TextMesh StringTwoContinuedMatchesStar;
  public TextMesh StringFourContinuedMatchesStar;
  public TextMesh StringTotalScore;
  public PlayMakerFSM TextNewHighscore;
  public ParticleEmitter[] ScoreEffect;
  public Transform[] ConfettiPos;
  public Transform ConfettiObj;
  private AudioClip mConfettiSound;
  private AudioClip champ;
  private AudioClip win;
  [HideInInspector]
  public string ScoreString;
  [HideInInspector]
  public string Star01String;
  [HideInInspector]
  public string Star02String;
  [HideInInspector]
  public string Star03String;
  [HideInInspector]
  public string FinalScoreString;
  private ConfigTrivial configTrivial;
  /// <summary>
  /// End screen strings from StringsManager, filled in Awake before SetScreenText reads them.
  /// </summary>
  private Dictionary<string, string> screenText;
  private string nombre;
  /// <summary>
  /// Winner's score, set by LoadWinner and then checked against the high score table.
  /// </summary>
  private int score;
  /// <summary>
  /// Podium players in ranking order; second and third stay null when fewer players are ranked.
  /// </summary>
  private Player first;
  private Player second;
  private Player third;
  private GameObject firstAvatar;
  private GameObject secondAvatar;
  private GameObject thirdAvatar;

  // Use this for initialization
  private void Awake() {
    base.Awake();
    manager = FenteVioManager.Instance;

    // Leer textos
    configTrivial = ConfigTrivial.Instance;
    screenText = configTrivial.StringsManager.GetData(manager.GetLanguageStr(), "End");     
    // Must follow GetData. Every key it reads must exist in the End node, or the dictionary lookup
    // throws KeyNotFoundException.
    SetScreenText();
    // Ocultar controles
    mGUIElements.Add(GameObject.Find("BtnBack"));

    SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.MemoryFinalScore);

    //Preload sound
    mConfettiSound = Resources.Load("sounds/memory/confetti") as AudioClip;

    //Player Winner
    string language = manager.GetLanguageStr().ToLower();
    // The path is built from the lower-cased language, so each language needs its own
    // sounds/<language>/otros folder.
    champ = Resources.Load("sounds/" + language + "/otros/eres_campeon") as AudioClip;
 
    win = Resources.Load("sounds/memory/win") as AudioClip;
    configTrivial.ChangeVolumeTheme(0);
    // Theme music is muted while the winning sound plays; AudioWinCompleted raises it back to 0.3
    // when this component reports completed.
    AudioCompleted footSteps = base.gameObject.AddComponent<AudioCompleted>();
    footSteps.addEventListener("completed", AudioWinCompleted);

    configTrivial.ChangeVolumeTheme(0);
    footSteps.Play(Utilities.getAudioClip("sounds/fx_tale/winning"));

    // ButtonGalleryOn must carry an SCFade. The two listeners below make fade-in and fade-out
    // start each other, so the pulse keeps running while the screen exists.
    FadeButtonGallery = ButtonGalleryOn.GetComponent<SCFade>();
    FadeButtonGallery.addEventListener("completeFadeOut", CompleteGalleryFadeOut);
    FadeButtonGallery.addEventListener("completeFadeIn", CompleteGalleryFadeIn);

    FadeButtonGallery.StartDelayFadeIn(DURATION_GALLERY_BUTTON, DELAY_GALLERY_BUTTON);
  }

  private void AudioWinCompleted() {
    configTrivial.ChangeVolumeTheme(0.3f);
    Debug.Log("!!!!AUDIO WIN COMPLETED");
  }

  // Use this for initialization
  void Start() {
    // Gallery elements join mGUIElements here, so ShowGUIElements and later HideGUIElements treat
    // them together with the rest.
    mGUIElements.Add(ButtonGallery.gameObject);
    mGUIElements.Add(TextGallery.gameObject);
    mGUIElements.Add(ButtonGalleryOn.gameObject);

    ShowGUIElements();

    Invoke("ShowFinalScore", 0.3f);
  }

  /// <summary>
  /// Order matters: LoadWinner sets score, which CheckHighScores reads; CheckHighScores also stores
  /// the pending slot that SaveLastHighScore then writes.
  /// </summary>
  private void ShowFinalScore() {

    LoadWinner();
    ConfettiScoreEffect();

    if (configTrivial.Tscore.CheckHighScores(score)) {
      // Saves under the winner's name and avatar id. The NewRecord banner is started through its
      // PlayMaker FSM and added to mGUIElements so it hides with the rest.
      configTrivial.Tscore.SaveLastHighScore(configTrivial.Winner.GetPlayerName(), configTrivial.Winner.GetIdAvatar());
      TextNewHighscore.SendEvent("startAnim");
      mGUIElements.Add(TextNewHighscore.gameObject);
    }
  }

  /// <summary>
  /// Turns every ScoreEffect emitter on and detaches it from its parent, so it no longer follows
  /// that parent's transform.
  /// </summary>
  public void StartScoreEffect() {

    foreach (ParticleEmitter v in ScoreEffect) {
      v.emit = true;
      v.gameObject.transform.parent = null;
    }
  }

  /// <summary>
  /// Called before leaving for the leaderboard or home; the emitters stay detached at the scene
  /// root.
  /// </summary>
  public void StopScoreEffect() {

    foreach (ParticleEmitter v in ScoreEffect) {
      v.emit = false;
      v.gameObject.transform.parent = null;
    }
  }

  /// <summary>
  /// Starts one confetti pass and invokes itself again 5 s later, so passes repeat while the object
  /// lives.
  /// </summary>
  public void ConfettiScoreEffect() {
    StartCoroutine("Confetti");
    Invoke("ConfettiScoreEffect", 5f);
  }

  /// <summary>
  /// Spawns one ConfettiObj at each ConfettiPos, with a sound and a 0.4 s gap each. With 3
  /// positions a pass lasts about 1.2 s; passes only overlap beyond 12 positions, since 13 × 0.4 =
  /// 5.2 s.
  /// </summary>
  IEnumerator Confetti() {
    foreach (Transform lTrans in ConfettiPos) {
      Instantiate(ConfettiObj, lTrans.position, Quaternion.identity);
      AudioSource.PlayClipAtPoint(mConfettiSound, Vector3.zero);
      yield return new WaitForSeconds(0.4f);
    }

  }

  /// <summary>
  /// Back and gallery are found by GUI hit tests on the touch position, save and home by a raycast
  /// from the main camera into colliders.
  /// </summary>
  protected override void InteractiveControl(Vector3 position) {
    // Boton back
    if (CheckBackButtonTouched(position, manager.Descriptor.LevelHomeMenu)) {
      HideGUIElements();
      manager.LoadNextLevel();
    } else {
      // Boton gallery
      if (ButtonGallery != null && ButtonGallery.enabled && ButtonGallery.HitTest(position)) {
        manager.PlayButtonClickSound();
        manager.NextLevelToLoad = manager.Descriptor.LevelGallery;
        HideGUIElements();
      }
    }

    RaycastHit lRayHit;
    Ray lRay = Camera.main.ScreenPointToRay(position);

    if (Physics.Raycast(lRay, out lRayHit)) {

      //SAVE SCORE
      if (btnSave != null) {
        // Matched by collider name: picks the leaderboard level, stops the score particles, and
        // fades out the panel and both buttons.
        if (lRayHit.collider.name == btnSave.GetComponent<Collider>().name) {
          manager.NextLevelToLoad = manager.Descriptor.LevelLeaderboard;
          manager.PlayButtonClickSound();
          HideGUIElements();
          StopScoreEffect();
          VisibilityItems.HideAllFade(SeagullsPannel, true, FenteVioManager.FadeTransitionTime);
          VisibilityItems.HideAllFade(btnSave, true, FenteVioManager.FadeTransitionTime);
          VisibilityItems.HideAllFade(btnHome, true, FenteVioManager.FadeTransitionTime);
        }
      }
    }

    if (Physics.Raycast(lRay, out lRayHit)) {

      //GO TO HOME
      if (btnHome != null) {
        // Same fade-out as save, but the next level is the home menu.
        if (lRayHit.collider.name == btnHome.GetComponent<Collider>().name) {
          manager.NextLevelToLoad = manager.Descriptor.LevelHomeMenu;
          manager.PlayButtonClickSound();
          HideGUIElements();
          StopScoreEffect();
          VisibilityItems.HideAllFade(SeagullsPannel, true, FenteVioManager.FadeTransitionTime);
          VisibilityItems.HideAllFade(btnSave, true, FenteVioManager.FadeTransitionTime);
          VisibilityItems.HideAllFade(btnHome, true, FenteVioManager.FadeTransitionTime);

        }
      }
    }
  }

  private void CompleteGalleryFadeIn() {
    FadeButtonGallery.StartFadeOut(DURATION_GALLERY_BUTTON);
  }

  private void CompleteGalleryFadeOut() {
    FadeButtonGallery.StartDelayFadeIn(DURATION_GALLERY_BUTTON, DELAY_GALLERY_BUTTON);
  }

  /// <summary>
  /// Fills the podium from RankingPlayerList, taking at most its first three players; playerCont
  /// ends as the number placed, 1 to 3. At least one ranked player is needed, because first is used
  /// after the loop without a check.
  /// </summary>
  private void LoadWinner() {

    nombre = ConfigTrivial.Instance.Winner.GetPlayerName();
    score = ConfigTrivial.Instance.Winner.Score;
    int playerCont = 0;
    foreach (Player v in configTrivial.RankingPlayerList) {
      if (playerCont == 0) {
        first = v;
        // Appends to the label SetScreenText set: with Seals text S and 4 categories it reads "S:
        // 4", and a score of 75 shows as "75%".
        sealsFirst.text = sealsFirst.text + ": " + first.TotalCategories;
        scoreFirst.text = first.Score + "%"; 
        playerCont++;

      }else if (playerCont == 1) {
        second = v;
        sealsSecond.text = sealsSecond.text + ": " + second.TotalCategories;
        scoreSecond.text = second.Score + "%";
        playerCont++;
      }else if (playerCont == 2) {
        third = v;
        sealsThird.text = sealsThird.text + ": " + third.TotalCategories;
        scoreThird.text = third.Score + "%";
        playerCont++;
      }
      
    }

    // Each avatar is spawned, hidden at once, and parented to its podium anchor (First, Second,
    // Third) keeping its local values. It is then placed at local z -1 and faded in using
    // FADE_AVATAR.
    int id = first.GetAvatar().GetAvatarProfile();
    firstAvatar = (GameObject)Instantiate(Resources.Load(PARTY_PATH + ExtractPartyMember(id)));
    VisibilityItems.HideAllFade(firstAvatar, true);
    firstAvatar.transform.SetParent(GameObject.Find("First").transform, false);
    firstAvatar.transform.localPosition = new Vector3(0, 0, -1);
    VisibilityItems.ShowAllFade(firstAvatar, true, FADE_AVATAR);
   

    if (playerCont >= 2) {
      id = second.GetAvatar().GetAvatarProfile();
      secondAvatar = (GameObject)Instantiate(Resources.Load(PARTY_PATH + ExtractPartyMember(id)));
      VisibilityItems.HideAllFade(secondAvatar, true);
      secondAvatar.transform.SetParent(GameObject.Find("Second").transform, false);
      secondAvatar.transform.localPosition = new Vector3(0, 0, -1);
      VisibilityItems.ShowAllFade(secondAvatar, true, FADE_AVATAR);

    }

    if (playerCont >= 3) {
      id = third.GetAvatar().GetAvatarProfile();
      thirdAvatar = (GameObject)Instantiate(Resources.Load(PARTY_PATH + ExtractPartyMember(id)));
      VisibilityItems.HideAllFade(thirdAvatar, true);
      thirdAvatar.transform.SetParent(GameObject.Find("Third").transform, false);
      thirdAvatar.transform.localPosition = new Vector3(0, 0, -1);
      VisibilityItems.ShowAllFade(thirdAvatar, true, FADE_AVATAR);

    }

    // Save and home buttons, the seal and score labels of filled slots, and the podium fade in
    // together using FADE_INIT.
    VisibilityItems.ShowAllFade(btnSave, true, FADE_INIT);
    VisibilityItems.ShowAllFade(btnHome, true, FADE_INIT);
    VisibilityItems.ShowFade(sealsFirst.gameObject, FADE_INIT);
    if (playerCont >= 2) VisibilityItems.ShowFade(sealsSecond.gameObject, FADE_INIT);
    if (playerCont >= 3) VisibilityItems.ShowFade(sealsThird.gameObject, FADE_INIT);
    VisibilityItems.ShowFade(scoreFirst.gameObject, FADE_INIT);
    if (playerCont >= 2) VisibilityItems.ShowFade(scoreSecond.gameObject, FADE_INIT);
    if (playerCont >= 3) VisibilityItems.ShowFade(scoreThird.gameObject, FADE_INIT);
    VisibilityItems.ShowFade(podio, FADE_INIT);

    // The win clip plays at once; the champion voice starts 1 s later on a new AudioSource added
    // to genuisSound.
    AudioSource.PlayClipAtPoint(win, new Vector3(0, 1, -10));

    AudioSource audioOut = genuisSound.AddComponent<AudioSource>();
    audioOut.clip = champ;
    audioOut.PlayDelayed(1);
  }

  /// <summary>
  /// Maps ConfigTrivial avatar constants to prefab names; an id not listed gives an empty string,
  /// so the load path is the folder alone.
  /// </summary>
  private string ExtractPartyMember(int id) {
    string avatar = string.Empty;
    switch (id) {
      case ConfigTrivial.AVATAR_SIREN:
        avatar = "siren";
        break;
      case ConfigTrivial.AVATAR_GOOD_WITCH:
        avatar = "good witch";
        break;
      case ConfigTrivial.AVATAR_BEAR:
        avatar = "bear";
        break;
      case ConfigTrivial.AVATAR_VAMPIRE:
        avatar = "vampire";
        break;
      case ConfigTrivial.AVATAR_LIBRARIAN:
        avatar = "librarian";
        break;
      case ConfigTrivial.AVATAR_TRITON:
        avatar = "triton";
        break;
      case ConfigTrivial.AVATAR_PIRATE:
        avatar = "pirate";
        break;
      case ConfigTrivial.AVATAR_ROBOT:
        avatar = "Robot";
        break;
      case ConfigTrivial.AVATAR_MONSTER:
        avatar = "monster";
        break;
      case ConfigTrivial.AVATAR_MAGICIAN:
        avatar = "magician";
        break;
      case ConfigTrivial.AVATAR_FAIRY:
        avatar = "fairy";
        break;
      case ConfigTrivial.AVATAR_GHOST:
        avatar = "ghost";
        break;
    }

    return avatar;

  }

  /// <summary>
  /// Must run before LoadWinner, which appends counts to the seal labels set here; Awake keeps that
  /// order.
  /// </summary>
  private void SetScreenText() {
    sealsFirst.text = screenText["Seals"];
    sealsSecond.text = screenText["Seals"];
    sealsThird.text = screenText["Seals"];
    btnHomeLbl.Text = screenText["Home"];
    textNewHighScore.text = screenText["NewRecord"];
    TextGallery.text = screenText["Premium"];
    
  }
}
