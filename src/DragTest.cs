/*
 * Fades in the popup and its close button on Init and fades them out on Hide, each over 0.3
 * seconds with no delay. Touch input is only passed on to the navigation buttons, and the other
 * overrides and helpers do nothing.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class DragTest : EngineCommon {
	
	// Funciones públicas ------------------------------------------------------------
	public void Init(string[] wordsDrag = null, GameObject[] imagesTarget = null, int id = 0){
		this.MakePopupItems();
		
		// The null checks let Init and Hide run when either object is absent.
		if (popup != null){
			VisibilityItems.ShowFade(popup, 0.3f, 0f);	
		}
		
		if (closeButton != null){
			VisibilityItems.ShowFade(closeButton, 0.3f, 0f);	
		}
	}
	
	// Funciones privadas ------------------------------------------------------------
	
	private void SetPositionsText(){
		
	}
	
	private void SetPositionsTarget(){
		
	}
	
	// Funciones protegidas ------------------------------------------------------------
	
	protected override void InteractiveControl(Ray ray){
		RaycastHit hit;
		// Only a ray that hits a collider goes on to the button check.
		if (Physics.Raycast(ray, out hit)){
			this.CheckButtonTouched(ray, hit);
		}
	}
	
	protected override void Hide(){
		if (popup != null){			
			VisibilityItems.HideFade(popup, 0.3f, 0f);	
		}
		
		if (closeButton != null){			
			VisibilityItems.HideFade(closeButton, 0.3f, 0f);	
		}
	}
	
	protected override void DestroyItems(){
	}
	
	private void DestroyMagic(){
		
	}
	
	private bool CheckSuccess(){
		bool success = false;
		
		return success;
	}
	
	protected override void PushAction(string action = ""){			
				
	}
}
