/*
 * Base for menus that fade their GUI elements in and out and switch levels through
 * FenteVioManager. Awake gets the manager, registers an optional BtnBack and creates the
 * background copies. Each frame, Update sends a finished tap or a mouse release to the subclass's
 * InteractiveControl. A handled press disables input, fades out every registered element and then
 * calls LoadNextLevel after the same fade time.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class MenuCommon : MonoBehaviour 
{
	public Transform BgCommon;
	public Transform Bg;
	protected GameObject mBg;
    protected GUITexture mBtBack;
    protected bool mEnabled = true;
    protected List<GameObject> mGUIElements = new List<GameObject>();

    protected FenteVioManager manager;

    protected abstract void InteractiveControl(Vector3 position);
	
	protected void Awake()
	{
		manager = FenteVioManager.Instance;
        // The back button is optional. Menus whose scene has no object named BtnBack leave mBtBack
        // null, so CheckBackButtonTouched always returns false.
        if (GameObject.Find("BtnBack") != null)
        {
        	mBtBack = GameObject.Find("BtnBack").GetComponent<GUITexture>();
        	mGUIElements.Add(mBtBack.gameObject);
        }
		if(BgCommon != null)
			Object.Instantiate(BgCommon);

		if(Bg != null)
		{
			mBg = Instantiate(Bg).gameObject;
			// The background is hidden at once and then faded in, so it never appears fully opaque
			// on its first frame.
			VisibilityItems.HideAllFade(mBg, false, 0f);
			VisibilityItems.ShowAllFade(mBg, false, FenteVioManager.FadeTransitionTime);
		}
	}

    protected virtual void Update()
    {
        if (manager != null && mEnabled)
        {
            // On touch devices, only the first touch counts, and only in the frame it ends.
            if (manager.IsTouchDevice && Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Ended)
                {
                    InteractiveControl(touch.position);
                }
            } 
            else if(!manager.IsTouchDevice && Input.GetMouseButtonUp(0))
            {
                InteractiveControl(Input.mousePosition);
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// Returns true when the back button consumed the tap and the load of idLevel has been
    /// scheduled.
    /// </summary>
    protected bool CheckBackButtonTouched(Vector3 position, string idLevel)
    {
    	if(mBtBack != null && mBtBack.HitTest(position))
    	{
			manager.PlayButtonClickSound();
			mEnabled = false;
			manager.NextLevelToLoad = idLevel;
			HideGUIElements();
            return true;
    	}
        return false;
    }

	protected void ShowGUIElements()
	{
		VisibilityItems.ShowItemsFade(mGUIElements.ToArray(), FenteVioManager.FadeTransitionTime);
	}
	
	protected void HideGUIElements()
	{
		VisibilityItems.HideItemsFade(mGUIElements.ToArray(), FenteVioManager.FadeTransitionTime);
		if(Bg != null)
			VisibilityItems.HideAllFade(mBg, false, FenteVioManager.FadeTransitionTime);
		// The delay equals the fade time, so the level loads only after the elements have faded
		// out.
		Invoke("LoadNextLevel", FenteVioManager.FadeTransitionTime);
	}
	
	protected void LoadNextLevel()
	{
		manager.LoadNextLevel();
	}
}
