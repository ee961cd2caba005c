/*
 * Runs a sorting exercise in which each configured item becomes a draggable text and each distinct
 * group becomes a labelled target box. Init builds the targets first and then the texts, summing
 * their widths so each row can be centred, and lays out both rows with the texts shuffled.
 * InteractiveControl watches for a text whose collider overlaps a target. The right group stacks
 * the text under that target; the wrong group hides everything and reports failure. Once every
 * text is joined, CheckSuccess stops input handling, hides the items and dispatches SUCCESS.
 */
using UnityEngine;
using System.Collections.Generic;
using DragEngines;

public class DragTextInBoxEngine : EngineCommon {

	// Private class
	private class ItemData {
		public int Id;
		public TextItem TextDrag;
		public string Group;	
		public bool Joined;
		
		public ItemData(int id, TextItem textDrag, string group){
			TextDrag = textDrag;
			Group = group;
			Id = id;
			Joined = false;
		}
	}
	
	/// <summary>
	/// One drop box per distinct group, with its label shown beneath it. Count is how many texts
	/// are already joined to it, and it picks the next free row in its stack.
	/// </summary>
	private class ItemTarget {		
		public string Group;
		public GameObject Target;
		public TextMesh TextMeshTarget;
		public int Count;
		
		public ItemTarget(string group, GameObject target, TextMesh textMeshTarget){			
			Group = group;
			Target = target;
			TextMeshTarget = textMeshTarget;
			Count = 0;		
		}
	}
	
	/// <summary>
	/// Fade-in time and delay for every item that Init lays out. DELAY_ITEM also delays the colour
	/// transition of a correctly dropped text.
	/// </summary>
	private const float DURATION_ITEM = 0.5f;
	private const float DELAY_ITEM = 0.6f;
	private const float DELAY_DESTROY_MAGIC = 1f;
	
	[Header("-- Own Assets --")]	
	[SerializeField] private TextMesh textMeshDrag;
	[SerializeField] private TextMesh textMeshTarget;
	[SerializeField] private GameObject bgTarget;
	[SerializeField] private AudioClip soundRelease;
	
	[Header("-- Own Properties --")]	
	[SerializeField] private GroupItem[] dataItems;
	[SerializeField] private bool isCenterTextsX = true;	
	[SerializeField] private bool isCenterTargetsX = true;
	[SerializeField] private float marginLeftDragText = 0.5f;	
	[SerializeField] private float marginLeftTarget = 0.5f;
	[SerializeField] private float marginTopTextTarget = 0.3f;
		
	/// <summary>
	/// Place joined texts in rows below their target; see the stacking formula in
	/// InteractiveControl.
	/// </summary>
	[SerializeField] private float initPosYTextOnSuccess = 0.3f;
	[SerializeField] private float marginTopTextOnSuccess = 0.3f;
	[SerializeField] private float posYTextsOnSuccess = -1.5f;	
	[SerializeField] private Vector3 scaleTarget = new Vector3(1f, 1f, 1f);
	[SerializeField] private Vector3 positionText;
	[SerializeField] private Vector3 positionTarget;
	
	private static readonly float Z_SIZE_COLLIDER = 2f;
	private static readonly float INCREMENT_OVER = 0.09f;
	private List<ItemData> items;
	private List<ItemTarget> targets;
	/// <summary>
	/// Gates InteractiveControl. It is false while Init is building and again after success.
	/// </summary>
	private bool isInit;
	private bool checkHideCompleted;
	/// <summary>
	/// Total row widths, including the margins between items, used to centre each row.
	/// </summary>
	private float widthTexts;
	private float widthTargets;
	private int countTargets;
	
	// Funciones públicas ------------------------------------------------------------	
	public void Init(string questionText = "", AudioClip soundQuestion = null, GroupItem[] dataItems = null, int id = 0){
		TextItem itemTextDrag;
		TextMesh textMeshTarget;
		GameObject target;
		BoxCollider collider;
		Vector3 posTarget = new Vector3(0f, 0f, 0f);
		int i;		
		float posXItemText = 0f;
		float posXItemTarget = 0f;
		
		// Reset before makeTargets so that the first target of this run adds no margin to
		// widthTargets.
		this.countTargets = 0;
		
		// Arguments replace the serialized values only when given; a zero id keeps the current
		// one.
		if (dataItems != null) this.dataItems = dataItems;
		if (id != 0) this.id = id;			
		
		this.MakePopupItems();
		this.MakeQuestion(questionText, soundQuestion);
		
		// Items		
		this.items = new List<ItemData>();
		this.targets = new List<ItemTarget>();
		
		this.isInit = this.checkHideCompleted = false;
		this.widthTexts = this.widthTargets = 0f;
				
		this.makeTargets(); // first, because text is render on them
		
		for (i=0; i < this.dataItems.Length; i++){
			textMeshTarget = MakeTextMesh(this.textMeshDrag, this.dataItems[i].Value, i, true);			
			itemTextDrag = new TextItem(textMeshTarget, i);
			itemTextDrag.DragEnabled = true;					
			
			this.items.Add(new ItemData(i, itemTextDrag, this.dataItems[i].Group));
			
			// For example, widths 1.2 and 2.0 with marginLeftDragText 0.5 give widthTexts = 1.2 +
			// 0.5 + 2.0 = 3.7.
			widthTexts += textMeshTarget.GetComponent<Renderer>().bounds.size.x;
			if (i > 0) widthTexts += this.marginLeftDragText;
		}
		
		this.SetPositionsText();
		this.SetPositionsTarget();
	
		// Common
		this.CommonInit();
		
		this.isInit = true;
	}
	
	// Funciones privadas ------------------------------------------------------------	
	private void makeTargets(){
		bool created;
		GameObject target;
		
		for (int i=0; i<this.dataItems.Length; i++){			
			if (i == 0){
				this.AddTargetItem(this.dataItems[i].Group);
			} else {
				created = false;
				
				for (int j=0; j<this.targets.Count; j++){
					if (this.dataItems[i].Group == this.targets[j].Group) created = true;
				}
				
				if (!created) this.AddTargetItem(this.dataItems[i].Group);
			}	
		}
	}
	
	/// <summary>
	/// Creates the label and box for one group, parents the label to this engine and scales the
	/// box. It grows widthTargets by the box width, plus a margin for every target after the first.
	/// </summary>
	private void AddTargetItem(string group){
		TextMesh textMeshTarget = Instantiate(this.textMeshTarget);
		textMeshTarget.transform.parent = this.transform;
		GameObject target = this.InstantiateGameObject(this.bgTarget, true);
		target.transform.localScale = this.scaleTarget;
		textMeshTarget.text = group;
		this.targets.Add(new ItemTarget(group, target, textMeshTarget));
		this.widthTargets += target.GetComponent<Renderer>().bounds.size.x;
		if (this.countTargets > 0) this.widthTargets += this.marginLeftTarget;
		this.countTargets ++;
	}
	
	/// <summary>
	/// Shuffles the items, then places the texts left to right. The start x is the central x for
	/// widthTexts, or positionText.x when centring is off. Each next x is the previous x plus that
	/// text's rendered width plus marginLeftDragText, and y and z come from positionText.
	/// </summary>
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
	
	/// <summary>
	/// Lays out the targets in creation order the same way as the texts, then puts each label under
	/// its box. The label's x centres it on the box, taking the box position as its left edge. Its
	/// y is the box height plus marginTopTextTarget below the box, and its z is 0.1 lower than the
	/// box.
	/// </summary>
	private void SetPositionsTarget(){
		float posX = 0f;
		float posY = 0f;
		
		for (int i=0; i<this.targets.Count; i++){
			ItemTarget item = this.targets[i];
						
			if (i == 0){
				float centerX = (this.isCenterTargetsX) ? MathUtilities.GetCentralX(this.widthTargets) : this.positionTarget.x;
				posX = centerX;
				posY = centerX;
			}
			
			item.Target.transform.position = new Vector3(posX, this.positionTarget.y, this.positionTarget.z);
			posX = item.Target.transform.position.x + item.Target.GetComponent<Renderer>().bounds.size.x + this.marginLeftTarget;
			
			item.TextMeshTarget.transform.position = new Vector3(item.Target.transform.position.x + (item.Target.GetComponent<Renderer>().bounds.size.x/2) - (item.TextMeshTarget.GetComponent<Renderer>().bounds.size.x/2), item.Target.transform.position.y - item.Target.GetComponent<Renderer>().bounds.size.y - this.marginTopTextTarget, item.Target.transform.position.z - 0.1f);
			
			VisibilityItems.ShowFade(item.Target, DURATION_ITEM, DELAY_ITEM);
			VisibilityItems.ShowFade(item.TextMeshTarget.gameObject, DURATION_ITEM, DELAY_ITEM);
		}
	}

	
	// Funciones protegidas ------------------------------------------------------------	
	
	protected override void InteractiveControl(Ray ray){
		if (this.isInit){
			bool overlaps = false;
			
			// Tests every target against each not-yet-joined text using world-space collider
			// bounds. The first overlapping pair ends both loops, so one call handles at most one
			// drop.
			for (int i=0; i<this.targets.Count; i++){
				ItemTarget item = this.targets[i];
				
				for (int j=0; j<this.items.Count; j++){
					TextMesh textDrag = this.items[j].TextDrag.TextMesh;
					
					if (!this.items[j].Joined){	
						// Checkt if drag touch a target
						if (textDrag.GetComponent<Collider>().bounds.Intersects(item.Target.GetComponent<Collider>().bounds)){								
							overlaps = true;
							
							// For the right group, the text is locked by disabling its drag and is
							// given the next slot in the target's stack.
							if (this.items[j].Group == item.Group){	
								this.items[j].Joined = true;						
								textDrag.GetComponent<TBDragToMove>().enabled = false;
								Vector3 posEnd, posText;
								
								// Row n sits initPosYTextOnSuccess plus n rows below the target,
								// where a row is the label height plus marginTopTextOnSuccess. For
								// example, target y 0, init 0.3, label height 0.4, margin 0.3 and
								// Count 2 give y = 0 - 0.3 - 0.7 * 2 = -1.7.
								float y = item.Target.transform.position.y - this.initPosYTextOnSuccess - ((item.TextMeshTarget.GetComponent<Renderer>().bounds.size.y + this.marginTopTextOnSuccess) * item.Count);
								
								posEnd = new Vector3(item.Target.transform.position.x + (item.Target.GetComponent<Renderer>().bounds.size.x/2) - (textDrag.GetComponent<Renderer>().bounds.size.x/2), y, item.Target.transform.position.z - 0.1f);
								item.Count ++;
								
								// Sound	
								if(this.soundRelease != null){
									SoundUtilities.PlayClip2D(soundRelease, new Vector3(0f, 0f, 0f), 1f, "TempAudio", false);
								}
								
								// Check if exercise compled		
								if (!this.CheckSuccess()){
									textDrag.GetComponent<TransitionColor>().StartTransition(DELAY_ITEM);
									
									iTween.MoveTo(textDrag.gameObject, iTween.Hash(
										"position", posEnd,
										"time", 0.4f,										
										"easetype", iTween.EaseType.easeOutBack									
									));
									
									this.MakeMagicEffect(item.Target);	
								}
								
							// Event wrong!
							} else if (!this.items[j].Joined){
								this.Hide();
								this.Failure();
							}
							
							break;
						}
					}
				}
				
				if (overlaps) break;
			}
			
			// Botones de navegación
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				this.CheckButtonTouched(ray, hit);
			}				
		}
	}
	
	/// <summary>
	/// Fades out every text, label and box over 0.3 seconds, then runs CommonHide.
	/// </summary>
	protected override void Hide(){
		for (int i=0; i<this.items.Count; i++){
			VisibilityItems.HideFade(this.items[i].TextDrag.TextMesh.gameObject, 0.3f, 0f);
		}
		
		for (int j=0; j<this.targets.Count; j++){
			VisibilityItems.HideFade(this.targets[j].TextMeshTarget.gameObject, 0.3f, 0f);
			VisibilityItems.HideFade(this.targets[j].Target, 0.3f, 0f);
		}
		
		this.CommonHide();
	}
	
	/// <summary>
	/// Destroys the texts, labels and boxes that Init created and empties items before the shared
	/// cleanup.
	/// </summary>
	protected override void DestroyItems(){
		for (int i=0; i<this.items.Count; i++){
			Destroy(this.items[i].TextDrag.TextMesh.gameObject);
		}
	
		for (int j=0; j<this.targets.Count; j++){
			Destroy(this.targets[j].TextMeshTarget.gameObject);
			Destroy(this.targets[j].Target);
		}
		
		items.Clear();
		this.CommonDestroy();
	}
	
	private void DestroyMagic(){
		Destroy(this.currentMagic);
	}
	
	/// <summary>
	/// Success needs every text to be joined, so an empty items list counts as success. On success
	/// it clears isInit so that InteractiveControl stops, hides the items and dispatches SUCCESS.
	/// The caller uses the true result to skip the drop animation.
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
			this.isInit = false;
			this.Hide();
			this.dispatch(SUCCESS);
		}
		
		return success;
	}
	
	protected override void PushAction(string action = ""){			
				
	}
}
