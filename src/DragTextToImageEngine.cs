/*
 * Runs a matching exercise in which each word must be dragged onto the image with the same index.
 * Init checks that words and images pair up, builds one ItemData per pair, and lays out a row of
 * words and a row of images. Each row is shuffled separately and centred from its summed width.
 * InteractiveControl tests each unmatched image against every word: the paired word locks under
 * the image, which rises, and any other word hides the exercise and reports failure. CheckSuccess
 * hides everything and dispatches SUCCESS once every pair is joined.
 */
using UnityEngine;
using System.Collections.Generic;
using DragEngines;

public class DragTextToImageEngine : EngineCommon {

	// Private class
	private class ItemData {
		public int Id;
		public TextItem TextDrag;
		public GameObject Target;	
		public bool Joined;
		
		public ItemData(int id, TextItem textDrag, GameObject target){
			TextDrag = textDrag;
			Target = target;
			Id = id;
			Joined = false;
		}
	}
	
	/// <summary>
	/// Fade time and delay for the laid-out items. DELAY_ITEM also delays the colour change of a
	/// matched word.
	/// </summary>
	private const float DURATION_ITEM = 0.5f;
	private const float DELAY_ITEM = 0.6f;
	private const float DELAY_DESTROY_MAGIC = 1f;
	
	[Header("-- Own Assets --")]
	[SerializeField] private TextMesh textMeshDrag;
	[SerializeField] private AudioClip soundRelease;
	
	[Header("-- Own Properties --")]	
	[SerializeField] private string[] wordsDrag;
	[SerializeField] private GameObject[] imagesTarget;
	[SerializeField] private bool isCenterTextsX = true;	
	[SerializeField] private bool isCenterTargetsX = true;
	[SerializeField] private float marginLeftDragText = 0.5f;	
	[SerializeField] private float marginLeftTarget = 0.5f;	
	/// <summary>
	/// The distance a matched image rises, and the fixed y that matched words move to.
	/// </summary>
	[SerializeField] private float restYTargetOnSuccess = 1f;
	[SerializeField] private float posYTextsOnSuccess = -1.5f;	
	[SerializeField] private Vector3 positionText;
	[SerializeField] private Vector3 positionTarget;
	
	private static readonly float Z_SIZE_COLLIDER = 2f;
	private static readonly float INCREMENT_OVER = 0.09f;
	private List<ItemData> items;
	private bool isInit;
	private bool checkHideCompleted;
	private float widthTexts;
	private float widthTargets;
	
	// Funciones públicas ------------------------------------------------------------
	
	public void SetMarginLeft(float marginLeftDrag, float marginLeftTarget){
		this.marginLeftDragText = marginLeftDrag;
		this.marginLeftTarget = marginLeftTarget;
	}
	
	public void Init(string questionText = "", AudioClip soundQuestion = null, string[] wordsDrag = null, GameObject[] imagesTarget = null, int id = 0){
		TextItem itemTextDrag;
		TextMesh textMeshDrag;
		GameObject target;
		BoxCollider collider;
		Vector3 posTarget = new Vector3(0f, 0f, 0f);
		int i;		
		float posXItemText = 0f;
		float posXItemTarget = 0f;
		
		// Arguments replace the serialized arrays only when given; a zero id keeps the current
		// one.
		if (wordsDrag != null) this.wordsDrag = wordsDrag;
		if (imagesTarget != null) this.imagesTarget = imagesTarget;
		if (id != 0) this.id = id;			
		
		
		// Words and images are paired by index, so unequal lengths stop Init with an exception
		// before anything is created.
		if (this.wordsDrag.Length != this.imagesTarget.Length) throw new UnityException ("\n=====> HAY QUE INCLUIR EL MISMO NÚMERO DE PALABRAS A ARRASTRAR QUE IMÁGENES <=====");
		
		this.MakePopupItems();
		this.MakeQuestion(questionText, soundQuestion);
		
		// Items		
		this.items = new List<ItemData>();
		
		this.isInit = this.checkHideCompleted = false;
		this.widthTexts = this.widthTargets = 0f;
		
		for (i=0; i < this.wordsDrag.Length; i++){
			textMeshDrag = MakeTextMesh(this.textMeshDrag, this.wordsDrag[i], i, true);			
			itemTextDrag = new TextItem(textMeshDrag, i);
			itemTextDrag.DragEnabled = true;
			
			target = this.InstantiateGameObject(this.imagesTarget[i], true);
			
			// The drag script on image targets is disabled so that only the words can be moved.
			TBDragToMove scriptDrag = target.GetComponent<TBDragToMove>();
			if (scriptDrag != null){
				scriptDrag.enabled = false;
			}
			
			this.items.Add(new ItemData(i, itemTextDrag, target));
			this.widthTargets += this.items[i].Target.GetComponent<Renderer>().bounds.size.x;
			this.widthTexts += textMeshDrag.GetComponent<Renderer>().bounds.size.x;
			
			// Margins go only between items: three words of width 1 with margin 0.5 give
			// widthTexts = 1 + 0.5 + 1 + 0.5 + 1 = 4.
			if (i > 0) {
				this.widthTexts += this.marginLeftDragText;
				this.widthTargets += this.marginLeftTarget;
			}
		}
		
		this.SetPositionsText();
		this.SetPositionsTarget();
	
		// Common
		this.CommonInit();
		
		this.isInit = true;
	}
	
	// Funciones privadas ------------------------------------------------------------	
	
	private void SetPositionsText(){
		float posX = 0f;
		float posY = 0f;
		
		Utilities.ShuffleItems<ItemData>(items);
		
		for (int i=0; i<this.items.Count; i++){
			TextMesh textMesh = this.items[i].TextDrag.TextMesh;
			
			if (i == 0){
				float centerX = (this.isCenterTextsX) ? MathUtilities.GetCentralX(this.widthTexts) : this.positionText.x;
				posX = centerX;
				posY = centerX;
			}
			
			textMesh.transform.position = new Vector3(posX, this.positionText.y, this.positionText.z);
			posX = textMesh.transform.position.x + textMesh.GetComponent<Renderer>().bounds.size.x + this.marginLeftDragText;
			VisibilityItems.ShowFade(textMesh.gameObject, DURATION_ITEM, DELAY_ITEM);
		}
	}
	
	private void SetPositionsTarget(){
		float posX = 0f;
		float posY = 0f;
		
		// Shuffling again after the words are placed puts the image row in its own random order.
		Utilities.ShuffleItems<ItemData>(items);
		
		for (int i=0; i<this.items.Count; i++){
			ItemData item = this.items[i];
						
			if (i == 0){
				float centerX = (this.isCenterTargetsX) ? MathUtilities.GetCentralX(this.widthTargets) : this.positionTarget.x;
				posX = centerX;
				posY = centerX;
			}
			
			item.Target.transform.position = new Vector3(posX, this.positionTarget.y, this.positionTarget.z);
			posX = item.Target.transform.position.x + item.Target.GetComponent<Renderer>().bounds.size.x + this.marginLeftTarget;
			VisibilityItems.ShowFade(item.Target, DURATION_ITEM, DELAY_ITEM);
		}
	}

	
	// Funciones protegidas ------------------------------------------------------------	
	
	protected override void InteractiveControl(Ray ray){
		if (this.items != null){
			bool overlaps = false;
			
			// Tests each unmatched image against every word by world-space collider bounds. The
			// first overlap ends both loops, so a call handles at most one drop.
			for (int i=0; i<this.items.Count; i++){
				if (!this.items[i].Joined){
					GameObject target = this.items[i].Target;
				
					for (int j=0; j<this.items.Count; j++){
						TextMesh textDrag = this.items[j].TextDrag.TextMesh;
					
						// Checkt if drag touch a target
						if (textDrag.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds)){								
							overlaps = true;
							
							// Ids match only for the word paired with this image.
							if (this.items[i].Id == this.items[j].Id){	
								this.items[i].Joined = true;						
								textDrag.GetComponent<TBDragToMove>().enabled = false;
								
								// The word moves to posYTextsOnSuccess, centred on the image's x
								// span with the image position taken as its left edge, and the
								// image rises by restYTargetOnSuccess. For example, an image at
								// (2, 1, 0) of width 2 with a word of width 1, posY -1.5 and rise
								// 1 sends the word to (2.5, -1.5, -0.1) and the image to (2, 2,
								// 0).
								Vector3 posText = new Vector3(target.transform.position.x + (target.GetComponent<Renderer>().bounds.size.x/2) - (textDrag.GetComponent<Renderer>().bounds.size.x/2), this.posYTextsOnSuccess, target.transform.position.z - 0.1f);
								Vector3 posTarget = new Vector3(target.transform.position.x, target.transform.position.y + this.restYTargetOnSuccess, target.transform.position.z);
								
								// Sound	
								if(this.soundRelease != null){
									SoundUtilities.PlayClip2D(soundRelease, new Vector3(0f, 0f, 0f), 1f, "TempAudio", false);
								}
								
								// Check if exercise compled		
								if (!this.CheckSuccess()){
									textDrag.GetComponent<TransitionColor>().StartTransition(DELAY_ITEM);
									
									iTween.MoveTo(textDrag.gameObject, iTween.Hash(
										"position", posText,
										"time", 0.4f,										
										"easetype", iTween.EaseType.easeOutBack									
									));
									
									iTween.MoveTo(target, iTween.Hash(
										"position", posTarget,
										"time", 0.4f,										
										"easetype", iTween.EaseType.easeOutBack									
									));
									
									this.MakeMagicEffect(this.items[i].Target);	
								}
								
							// Event wrong!
							} else if (!this.items[i].Joined){
								this.Hide();
								this.Failure();
							}
							
							break;
						}
					}
					
					if (overlaps) break;
				}
			}
			
			// Botones de navegación
			RaycastHit hit;
			// Navigation buttons are checked on each call, after the drop test.
			if (Physics.Raycast(ray, out hit)){
				this.CheckButtonTouched(ray, hit);
			}				
		}
	}
	
	/// <summary>
	/// Fades out every word and image over 0.3 seconds, then runs CommonHide.
	/// </summary>
	protected override void Hide(){
		for (int i=0; i<this.items.Count; i++){
			VisibilityItems.HideFade(this.items[i].TextDrag.TextMesh.gameObject, 0.3f, 0f);
			VisibilityItems.HideFade(this.items[i].Target, 0.3f, 0f);
		}
		this.CommonHide();
	}
	
	/// <summary>
	/// Destroys each word and image object, then empties items before the shared cleanup.
	/// </summary>
	protected override void DestroyItems(){
		for (int i=0; i<this.items.Count; i++){
			Destroy(this.items[i].TextDrag.TextMesh.gameObject);
			Destroy(this.items[i].Target);
		}
		
		items.Clear();
		this.CommonDestroy();
	}
	
	private void DestroyMagic(){
		Destroy(this.currentMagic);
	}
	
	/// <summary>
	/// Every pair must be joined, so an empty list counts as success. On success it hides the
	/// items, dispatches SUCCESS and returns true so that the caller skips the drop animation.
	/// </summary>
	private bool CheckSuccess(){
		bool success = true;
		
		for(int i=0; i<items.Count; i++){
			if (!this.items[i].Joined){
				success = false;
				break;
			}
		}
		
		if (success){
			this.Hide();
			this.dispatch(SUCCESS);
		}
		
		return success;
	}
	
	protected override void PushAction(string action = ""){			
				
	}
}
