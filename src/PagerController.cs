/*
 * Creates left and right arrow objects at Start, fades them in and places them symmetrically
 * around this object. Touches are raycast into the scene, and a hit on either arrow plays the
 * click sound and dispatches PRESSBUTTON with "left" or "right". Show, Hide and the per-arrow
 * methods hand fades of this object or one arrow to VisibilityItems.
 */
using UnityEngine;

public class PagerController : InteractiveComponentBase{
	
	[SerializeField]
	private GameObject arrowL;
	[SerializeField]
	private GameObject arrowR;
	[SerializeField]
	private float arrowsDistance;

	[SerializeField]
	private string arrowRName;
	[SerializeField]
	private string arrowLName;

	public const string PRESSBUTTON = "pressbutton";
	const string RIGHT = "right";
	const string LEFT ="left";
	int id;
	GameObject arrowLeft;
	Quaternion rotation;
	GameObject arrowRight;

	void Start()
	{
		arrowLeft = InstantiateGameObject(arrowL);
		arrowRight = InstantiateGameObject(arrowR);

		arrowLeft.name = arrowLName;
		arrowRight.name = arrowRName;

		arrowLeft.GetComponent<SCFade>().StartFadeIn(0.1f);
		arrowRight.GetComponent<SCFade>().StartFadeIn(0.1f);

		// arrowsDistance is mirrored: with 2 the arrows sit at x -2 and x 2, both at z -0.2.
		arrowLeft.transform.localPosition = new Vector3(-arrowsDistance,0,-0.2f);
		arrowRight.transform.localPosition = new Vector3(arrowsDistance,0,-0.2f);
	}
	
	public void Show(){
		VisibilityItems.ShowAllFade(gameObject, false, 0.3f, 0f);
	}
	
	public void Hide(){
		VisibilityItems.HideAllFade(gameObject, false, 0.3f,0f);
	}
	
	protected override void InteractiveControl (Vector3 position)
	{
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(position);
		
		Debug.Log("InteractiveControl");
			
		if(Physics.Raycast(ray, out hit)) {

			// Arrows are recognised by collider name, which is the name given in Start or later by
			// SetArrowsNames.
			if(arrowLeft != null && hit.collider.name == arrowLeft.GetComponent<Collider>().name) {
				manager.PlayButtonClickSound ();
				updateEnabled = false;
				dispatch(PRESSBUTTON, LEFT);
			}
			if(arrowRight != null && hit.collider.name == arrowRight.GetComponent<Collider>().name){			
				manager.PlayButtonClickSound ();
				updateEnabled = false;
				dispatch(PRESSBUTTON, RIGHT);
			}
		}
		updateEnabled = true;
	}

	public int Id {
		get{ return id;}
		set{ id = value;}
	}

	/// <summary>
	/// Start must have run first, since the arrow objects are created there.
	/// </summary>
	public void SetArrowsNames(string arrowLeftName, string arrowRightName) {
		arrowLeft.name = arrowLeftName;
		arrowRight.name = arrowRightName;
	}

	public void ShowArrowLeft() {
		VisibilityItems.ShowFade(arrowLeft, 0.3f,0f);
	}

	public void HideArrowLeft() {
		VisibilityItems.HideFade(arrowLeft, 0.3f, 0f);
	}

	public void ShowArrowRight() {
		VisibilityItems.ShowFade(arrowRight, 0.3f,0f);
	}
	
	public void HideArrowRight() {
		VisibilityItems.HideFade(arrowRight, 0.3f, 0f);
	}

}
