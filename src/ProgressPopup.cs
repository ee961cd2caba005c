/*
 * Shows a ranking popup with one row per player, taken from the configured ranking list. Rows are
 * rebuilt on each Show; after the first Show each row starts at the slot its player held last
 * time, and if the order changed the rows slide to their new slots 1.5 s later. The next button
 * hides everything, dispatches HIDE_POPUP_PROGRESS, and the rows are destroyed a second later.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProgressPopup : InteractiveComponentBase {

	public const string HIDE_POPUP_PROGRESS = "hidePopupProgress";

	[SerializeField]
	private GameObject buttonNext;
	[SerializeField]
	private GameObject titlePopup;
	[SerializeField]
	private GameObject playerProgressItem;
	[SerializeField]
	private GameObject popup;

	private ItemPlayerProgress[] itemsPlayerProgress;
	
	private List<Player> players;
	
	private bool isInit;
	private bool changePositions;
	private GameObject[] items;
	/// <summary>
	/// Slot each player's row held on the previous Show, keyed by avatar id.
	/// </summary>
	private LastPosition[] lastPositions;
	private Vector3 initPositions;

	// Use this for initialization
	void Start () {
		// Marks the first Show, which lays rows straight into their slots instead of starting them
		// from old ones.
		isInit = true;
	}
		
	public void Show(){
		// The popup sits at y 14.4 while MakeItems builds the rows, then is moved to y 0 below.
		transform.position = new Vector3(0,14.4f, -2);
		MakeItems();
		updateEnabled = true;
		SoundUtilities.PlayClip2D(Utilities.getAudioClip("sounds/fx_tale/magic"), Vector3.zero, 1f, "TempAudio", false);
		transform.position = new Vector3(0,0, -0.5f);
		VisibilityItems.ShowFade (buttonNext, 0.3f, 0);
		VisibilityItems.ShowFade (gameObject,0.3f, 0);
		VisibilityItems.ShowFade (titlePopup, 0.3f, 0);
		VisibilityItems.ShowFade (popup, 0.3f, 0);

		for(int i=0;i<itemsPlayerProgress.Length;i++)
			itemsPlayerProgress[i].Show(players[i]);

		// Slide only when there are several players, this is not the first Show, and MakeItems
		// found a changed order.
		if(players.Count > 1 && !isInit && changePositions) {
			Invoke("MoveItems",1.5f);	
		}			
		isInit = false;
	}

	void MakeItems() {

		ConfigTrivial config = ConfigTrivial.Instance;
		Dictionary<string,string> translations = config.StringsManager.GetData(manager.GetLanguageStr(), "PlayScreen");

		titlePopup.GetComponent<TextMesh>().text = translations["Progress"];

		players = ConfigTrivial.Instance.RankingPlayerList;
		initPositions = new Vector3(-0.35f,14.11f,-2);
		changePositions = false;
		
		if(isInit) {
			lastPositions = new LastPosition[players.Count];
		} 
		
		LastPosition[] auxPositions = new LastPosition[players.Count];
		itemsPlayerProgress = new ItemPlayerProgress[players.Count];
		items = new GameObject[players.Count];
		
		for(int i=0;i<players.Count;i++) {
			GameObject item = InstantiateGameObject(playerProgressItem);			
			ItemPlayerProgress playerProgress = item.GetComponent<ItemPlayerProgress>();
			playerProgress.SetPlayer(players[i]);
			Vector3 pos;						
			if(i == 0) {
				pos = initPositions;
			} else {
				// Rows step down 1.7 units: with initPositions.y at 14.11, the row at index 2 sits
				// at 10.71.
				pos = new Vector3(initPositions.x, initPositions.y - 1.7f* i, initPositions.z);
			}
			

			if(isInit || players.Count == 1) {
				item.transform.position = pos;
				lastPositions[i] = new LastPosition(players[i].GetIdAvatar(), pos);
			} else {				
				// Starts at the player's previous slot, or at the origin if that avatar id was not
				// recorded; the new slot goes to auxPositions.
				item.transform.position = GetLastPositionItem(players[i].GetIdAvatar());
				auxPositions[i] = new LastPosition(players[i].GetIdAvatar(), pos);
			}
			items[i] = item;
			itemsPlayerProgress [i] = playerProgress;
		
		}
		
		if(!isInit) {			
			if(players.Count > 1) {				
				changePositions = CheckChange(auxPositions);
			}
			lastPositions = auxPositions;
		}
	
	}
	
	/// <summary>
	/// Compares avatar ids slot by slot, so any reordering of the ranking counts as a change.
	/// </summary>
	bool CheckChange(LastPosition[] auxPositions) {
		bool change = false;

		for(int i=0;i <auxPositions.Length;i++) {
			if(auxPositions[i].Id != lastPositions[i].Id){
				change = true;				
			}
		}
		
		return change;
	}
	
	Vector3 GetLastPositionItem(int id) {
		Vector3 positionItem = Vector3.zero;
		for(int i=0;i<lastPositions.Length;i++) {
			if(id == lastPositions[i].Id) {
				positionItem = lastPositions[i].Position;
				break;
			}
		}
		return positionItem;
	}
	
	void MoveItems(){

		SoundUtilities.PlayClip2D(Utilities.getAudioClip("sounds/fx_tale/bell"), Vector3.zero, 1f, "TempAudio", false);
		
		for(int i=0;i< items.Length;i++) {
			// Target is each new slot shifted down by 14.11 + 0.01292221; the row at index 1, slot
			// y 12.41, goes to about -1.713.
			iTween.MoveTo(items[i],
			              iTween.Hash("position", new Vector3(lastPositions[i].Position.x, lastPositions[i].Position.y - 14.11f -0.01292221f, lastPositions[i].Position.z),"time",0.7f,
			             "easetype",iTween.EaseType.easeOutSine));
		}
	}
	
	void Hide(){
		
		VisibilityItems.HideFade (buttonNext, 0.3f, 0);
		VisibilityItems.HideFade (gameObject, 0.3f, 0);
		VisibilityItems.HideFade (popup,0.3f, 0);
		VisibilityItems.HideFade (titlePopup, 0.3f, 0);

		for(int i=0;i<itemsPlayerProgress.Length;i++)
			itemsPlayerProgress[i].Hide();

		// The delay lets the 0.3 s fades finish before the rows are destroyed; a slide still
		// waiting would move rows that are gone.
		CancelInvoke("MoveItems");
		Invoke("RemoveItems", 1f);
	}
	
	
	/// <summary>
	/// Destroys the rows created by MakeItems; Hide calls it one second later.
	/// </summary>
	void RemoveItems(){
		for(int i =0;i<itemsPlayerProgress.Length;i++)
			DestroyObject(itemsPlayerProgress[i].gameObject);
			
	}
	
	/// <summary>
	/// Only the next button reacts; hits on anything else are ignored.
	/// </summary>
	protected override void InteractiveControl (Vector3 position)
	{
		RaycastHit hit;		
		Ray ray = Camera.main.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray, out hit)){

			if(buttonNext != null && hit.collider.name == buttonNext.GetComponent<Collider>().name){
				Debug.Log("manager "+manager);
				manager.PlayButtonClickSound();
				updateEnabled = false;
				Hide();
				dispatch(HIDE_POPUP_PROGRESS);
			}	
		}
	}
	
	class LastPosition {
		public int Id;
		public Vector3 Position;
		
		public LastPosition(int id, Vector3 position) {
			Id = id;
			Position = position;
		}
	}

}
