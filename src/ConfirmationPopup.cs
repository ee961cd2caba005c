/*
 * Drives a confirmation popup whose title and button labels come from the "PlayScreen" localized
 * strings. Show places it and fades it in, then InteractiveControl raycasts each input position
 * against the two button colliders: accepting queues and loads the home menu level, cancelling
 * only closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfirmationPopup : InteractiveComponentBase
{
	[SerializeField] private TextMesh buttonAccept;
	[SerializeField] private TextMesh buttonCancel;
	[SerializeField] private TextMesh title;
	private Dictionary<string,string> localizeTexts;


	public ConfirmationPopup ()
	{
	}

	void Start()
	{
		// Keys "Confirmation", "Yes" and "No" must exist in the returned table, or the indexer
		// throws when the popup starts.
		localizeTexts = ConfigTrivial.Instance.StringsManager.GetData(manager.GetLanguageStr(), "PlayScreen");
		title.text = localizeTexts ["Confirmation"];
		buttonAccept.text = localizeTexts ["Yes"];
		buttonCancel.text = localizeTexts ["No"];
	}
	//--------------------------
	// PUBLIC METHODS
	//--------------------------
	public void Show()
	{
		gameObject.transform.position = new Vector3 (-0.3f, 1.1f, -4);
		VisibilityItems.ShowAllFade (gameObject, true, 0.3f);
		updateEnabled = true;
	}

	private void Hide()
	{
		VisibilityItems.HideAllFade (gameObject, true, 0.3f);
	}

	protected override void InteractiveControl(Vector3 position)
	{
		Ray ray = Camera.main.ScreenPointToRay (position);
		RaycastHit hit;

		// Buttons are matched by collider name, not by reference, so any other collider with the
		// same name also triggers them.
		if(Physics.Raycast(ray,out hit))
		{
			//ACCEPT
			if(buttonAccept != null && hit.collider.name == buttonAccept.GetComponent<Collider>().name)
			{
				manager.PlayButtonClickSound();
				Debug.Log("ACCEPT");
				FenteVioManager.Instance.NextLevelToLoad = FenteVioManager.Instance.Descriptor.LevelHomeMenu;
				FenteVioManager.Instance.LoadNextLevel();
				// Both branches clear updateEnabled before fading out, so no further input reaches
				// the popup until Show runs again.
				updateEnabled = false;
				Hide();
			}
			//CANCEL
			else if(buttonCancel != null && hit.collider.name == buttonCancel.GetComponent<Collider>().name)
			{
				manager.PlayButtonClickSound();
				updateEnabled = false;
				Hide();
			}
		}
	}

}
