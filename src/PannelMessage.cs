/*
 * Shows a feedback panel for a right or wrong answer. Start builds a quad textured with mBg and a
 * child copy of a particle effect. Show picks a random FeedbackItem, slides the panel by mMove
 * with iTween and plays its sounds. iTween's oncomplete callbacks then chain the steps by method
 * name: on success the particles run, stop, and call Hide; on failure Hide runs after
 * mShowingTime. Hide slides the panel by mMove again, and OnCompleteHide puts it back at mInitPos
 * and dispatches ON_COMPLETE_HIDE to listeners.
 */
using UnityEngine;
using System.Collections.Generic;       // Requerido para Listas

/// <summary>
/// PannelMessage. Anuncia si has acertado o has fallado, por medio de un panel que se muestra en pantalla.
/// </summary>
public class PannelMessage : EventDispatcher {

  /// <summary>
  /// Also the oncomplete method name that Hide passes to iTween, so it must keep matching the
  /// OnCompleteHide method's name.
  /// </summary>
  public const string ON_COMPLETE_HIDE = "OnCompleteHide";

  private static readonly int WORLD_PIXELS_PER_UNIT = 100;

  [SerializeField] 
  private Texture mBg;
  [SerializeField]
  private FeedbackItem[] mRightMessages;
  [SerializeField]
  private FeedbackItem[] mWrongMessages;
  [SerializeField]
  private Vector3 mInitPos;
  [SerializeField]
  private Vector3 mMove;
  [SerializeField]
  private Vector3 mLocalScale;
  [SerializeField]
  private float mSpeedShow;
  [SerializeField]
  private float mSpeedHide;
  [SerializeField]
  private float mShowingTime;
  [SerializeField]
  private AudioClip mSoundIn;
  [SerializeField]
  private AudioClip mSoundOut;
  [SerializeField]
  private AudioSource mMessageSound;
  [SerializeField]
  private TextMesh mMessageText;

//  PARTICLE
  [SerializeField]
  private Vector3 mParticlePositions;
  [SerializeField]
  private Transform mParticleEffect;
  [SerializeField]
  private AudioClip mSoundParticle;

  /// <summary>
  /// Filled in Start with the clone's root emitter, then each direct child's emitter;
  /// ParticleEffect switches all of them together.
  /// </summary>
  private List<ParticleEmitter> mParticleEmitters = new List<ParticleEmitter>();


  void Start() {
    // The source is activated so the instantiated copy starts active; it is deactivated again at
    // the end of Start.
    mParticleEffect.gameObject.SetActive(true);

    GameObject vGoParticle = (Instantiate(mParticleEffect) as Transform).gameObject;
    vGoParticle.transform.parent = this.gameObject.transform;
    vGoParticle.transform.localPosition = mParticlePositions;

    mParticleEmitters.Add(vGoParticle.GetComponent<ParticleEmitter>());

    foreach (Transform vChildTransform in vGoParticle.transform) {
      ParticleEmitter vParticle = vChildTransform.gameObject.GetComponent<ParticleEmitter>();
      mParticleEmitters.Add(vParticle);
      vParticle.emit = false;        // -->> set off the emit of the particle effect
    }

    SetToInitPos();

    // Aspect ratio de la imagen de fondo
    float halfWidth = (float)mBg.width/2 / WORLD_PIXELS_PER_UNIT;
    float halfHeight = (float)mBg.height/2 / WORLD_PIXELS_PER_UNIT;

    Mesh mesh = new Mesh();
    // Corners are top-right, bottom-right, top-left, bottom-left (indices 0 to 3), centred on the
    // object's origin; uv maps each one to the matching texture corner.
    Vector3[] vertices = new Vector3[] { 
      new Vector3(halfWidth, halfHeight, 0), 
      new Vector3(halfWidth, -halfHeight, 0), 
      new Vector3(-halfWidth, halfHeight, 0), 
      new Vector3(-halfWidth, -halfHeight, 0)
    };
    Vector2[] uv = new Vector2[]{ 
      new Vector2(1, 1), 
      new Vector2(1, 0), 
      new Vector2(0, 1), 
      new Vector2(0, 0) };
    
    // Two triangles share the edge between vertices 2 and 1; their winding decides which side of
    // the quad is drawn.
    int[] triangles = new int[] {
      0, 1, 2,
      2, 1, 3
    };
    mesh.vertices = vertices;
    mesh.uv = uv;
    mesh.triangles = triangles;
    mesh.RecalculateNormals();
    
    this.gameObject.AddComponent<MeshRenderer>();
    this.gameObject.AddComponent<MeshFilter>().mesh = mesh;
    this.gameObject.GetComponent <Renderer>().material.shader = Shader.Find("Particles/Alpha Blended");
    this.gameObject.GetComponent <Renderer>().material.mainTexture = mBg;
    // A zero mLocalScale is treated as unset and replaced by unit scale.
    this.gameObject.transform.localScale = (mLocalScale != Vector3.zero) ? mLocalScale : Vector3.one;
    this.gameObject.AddComponent<BoxCollider>();

    //Añadimos el componente 2D
    this.gameObject.AddComponent<Uni2DSprite>();
    this.gameObject.AddComponent<SCFade>();

    VisibilityItems.ShowFade(this.gameObject, 0);

    mParticleEffect.gameObject.SetActive(false);
  }

  void Update() {

  }

  /// <summary>
  /// Passing no wrong array sets mWrongMessages to null, overwriting the serialized one, so a later
  /// Show(false) throws.
  /// </summary>
  public void Init(FeedbackItem[] right, FeedbackItem[] wrong = null) {
    mRightMessages = right;
    mWrongMessages = wrong;
  }

  private void SetToInitPos() {
    this.gameObject.transform.position = mInitPos;
  }

  /// <summary>
  /// Each array needs at least one item: integer Random.Range(0, Length) yields 0 to Length-1 (0, 1
  /// or 2 for three items), and 0 for an empty array, which then indexes out of range. The
  /// oncomplete name chosen here decides which completion path runs.
  /// </summary>
  public void Show(bool success = true) {
    int n = 0;
    string msg = string.Empty;
    if (success) {
      n = Random.Range(0, mRightMessages.Length);      // Para que aleatoriamente cambie el mensaje
      mMessageText.text = mRightMessages[n].Text;
      mMessageSound.clip = mRightMessages[n].Audio;
      iTween.MoveAdd(this.gameObject, iTween.Hash("x", mMove.x, "y", mMove.y, "z", mMove.z, "speed", mSpeedShow,
                                                  "easetype", iTween.EaseType.easeOutBack,
                                                  "oncompletetarget", this.gameObject,
                                                  "oncomplete", "ShowSuccessCompleted"));
    } 
    else {
      n = Random.Range(0, mWrongMessages.Length);
      mMessageText.text = mWrongMessages[n].Text;
      mMessageSound.clip = mWrongMessages[n].Audio;
      iTween.MoveAdd(this.gameObject, iTween.Hash("x", mMove.x, "y", mMove.y, "z", mMove.z, "speed", mSpeedShow,
                                                  "easetype", iTween.EaseType.easeOutBack,
                                                  "oncompletetarget", this.gameObject,
                                                  "oncomplete", "ShowFailCompleted"));
    }

    SoundUtilities.PlayClip2D(mSoundIn, Vector3.zero);          // Sonido del panel al aparecer
  }

  private void ShowSuccessCompleted() {
    
    SoundUtilities.PlayClip2D(mSoundParticle, Vector3.zero);    // Sonido del brillo
    // Schedules ParticleEffect with false 0.4 s before mShowingTime ends. That call then invokes
    // Hide 0.5 s later, so on success Hide starts about 0.1 s after mShowingTime.
    this.Invoke("ParticleEffect", false, mShowingTime - 0.4f);  // Apagar el efecto particulas un tiempo antes de desaparecer el cartel
    mMessageSound.Play();           // Sonido del mensaje del cartel

    mParticleEffect.gameObject.SetActive(true);

    ParticleEffect(true);
  }
  
  private void ShowFailCompleted() {
    // Failure has no particles, so it hides directly after mShowingTime.
    Invoke("Hide", mShowingTime);
    mMessageSound.Play();
  }

  public void Hide () {
    SoundUtilities.PlayClip2D(mSoundOut, Vector3.zero);          // Sonido del panel al desaparecer
    // Moves by mMove again from the shown spot, so the panel keeps going the same way instead of
    // returning; OnCompleteHide then snaps it back to mInitPos.
    iTween.MoveAdd(this.gameObject, iTween.Hash("x",mMove.x,"y",mMove.y,"z",mMove.z,"speed",mSpeedHide,
                                                "easetype",iTween.EaseType.easeOutQuint,
                                                "oncompletetarget",this.gameObject,
                                                "oncomplete",ON_COMPLETE_HIDE));
  }

  public void OnCompleteHide () {
    SetToInitPos();
    dispatch(ON_COMPLETE_HIDE);
  }

  /// <summary>
  /// Sets emit on every collected emitter. Turning them off also deactivates the source effect and
  /// schedules Hide, which is how the success path ends.
  /// </summary>
  public void ParticleEffect(bool emit) {
    foreach (ParticleEmitter vParticle in mParticleEmitters) {
      vParticle.emit = emit;                        // -->> set up or down the emit of the particles
    }

    if (emit == false) {
      mParticleEffect.gameObject.SetActive(false);
      Invoke("Hide", 0.5f);
    }
  }

}
