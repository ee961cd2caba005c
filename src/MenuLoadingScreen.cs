/*
 * Loads a scene asynchronously: the name comes from the manager's NextLevelToLoad, or the home
 * menu when that is empty. Start unloads unused assets first, and Update starts the load once, on
 * its first frame.
 */
using UnityEngine;

public class MenuLoadingScreen : MonoBehaviour {

	private AsyncOperation mAsyncLoad = null;
	private string levelToLoad;

	// Use this for initialization
	void Start () {
		mAsyncLoad = null;

		Resources.UnloadUnusedAssets ();

		levelToLoad = FenteVioManager.Instance.NextLevelToLoad;

		if (string.IsNullOrEmpty(levelToLoad))
			levelToLoad = FenteVioManager.Instance.Descriptor.LevelHomeMenu;
	}

	// Update is called once per frame
	void Update ()
	{
		// The null check keeps the asynchronous load from starting more than once.
		if (mAsyncLoad == null)
		{
			LoadASpecificLevel ();
		}
	}

	void LoadASpecificLevel ()
	{
		mAsyncLoad = Application.LoadLevelAsync(levelToLoad);
	}

}
