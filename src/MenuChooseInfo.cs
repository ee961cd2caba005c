/*
 * Drives the info menu, which has For Parents, Instructions and Credits buttons and their text
 * objects. Awake finds these by name and adds them to the shared fade list. Start shows the list.
 * A tap on any button sets the manager's next level and hides the list; the base class then loads
 * that level once the fade ends.
 */
using UnityEngine;

public class MenuChooseInfo : MenuCommon {

	private GUITexture BtnForParents;
	private GUITexture BtnInstructions;
	private GUITexture BtnCredits;

	private GameObject ForParentsText;
	private GameObject InstructionsText;
	private GameObject CreditsText;
	private GameObject BgLeft;
	private GameObject BgRight;

	void Awake()
	{
		// This Awake hides the base method rather than overriding it. The base call must run first
		// so that manager is set and any back button is already in mGUIElements.
		base.Awake();
        SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.ChooseInfo);
        BtnForParents = GameObject.Find("BtnForParents").GetComponent<GUITexture>();
		mGUIElements.Add(BtnForParents.gameObject);
		BtnInstructions = GameObject.Find("BtnInstructions").GetComponent<GUITexture>();
		mGUIElements.Add(BtnInstructions.gameObject);
		BtnCredits = GameObject.Find("BtnCredits").GetComponent<GUITexture>();
		mGUIElements.Add(BtnCredits.gameObject);
		ForParentsText = GameObject.Find("TextForParents");
		mGUIElements.Add(ForParentsText);
		InstructionsText = GameObject.Find("TextInstructions");
		mGUIElements.Add(InstructionsText);
		CreditsText = GameObject.Find("TextCredits");
		mGUIElements.Add(CreditsText);
	}

	void Start () {
		manager.SetButtonClickSound();
		ShowGUIElements();
	}

	protected override void InteractiveControl (Vector3 position) 
	{
		// The returned flag is not checked, so the buttons below are still hit-tested on the same
		// tap.
		CheckBackButtonTouched(position, manager.Descriptor.LevelHomeMenu);

		if (BtnForParents.HitTest(position))
		{
			manager.PlayButtonClickSound();
			// Turning off mEnabled stops Update from handling more taps while the fade and level
			// load are pending.
			mEnabled = false;
			manager.NextLevelToLoad = manager.Descriptor.LevelForParents;
            HideGUIElements();

		}
		else if(BtnInstructions.HitTest(position))
		{
			manager.PlayButtonClickSound();
			mEnabled = false;
            manager.NextLevelToLoad = manager.Descriptor.LevelInstructions;
			HideGUIElements();
		}
		else if(BtnCredits.HitTest(position))
		{
			manager.PlayButtonClickSound();
			mEnabled = false;
			manager.NextLevelToLoad = manager.Descriptor.LevelInfo;
			HideGUIElements();
		}
	}
}
