/*
 * Shows the stored high-score table as rows in a scroll view and returns to the home menu when the
 * home button is hit. Start reads the score list and builds rows from PlayerPrefs entries under
 * the "basic_" prefix, then fades the canvas and GUI in. A home tap sets the next level and fades
 * them out.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class MenuLeaderboard : MenuCommon
{
	private GUITexture mBtnHome;
	private Collider mBtnPlayAgain, mBtnQuit;

	private const string AVATAR_LIST_PATH = "textures/List/";
	private const int DISTANCE_Y_ROWS = 40;

	[SerializeField]
	private GameObject rowPrefab;
	[SerializeField]
	private FadeCanvas canvas;
	[SerializeField]
	private GameObject scroll;
	[SerializeField]
	private Sprite[] rowImages;
	[SerializeField]
	private GameObject btnHome;

	protected void Awake()
	{
		base.Awake();

		SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.Leaderboard);

		mGUIElements.Add(GameObject.Find("Leaderboard"));
		mGUIElements.Add(GameObject.Find("robot"));
		mGUIElements.Add(GameObject.Find("pirate"));
		mGUIElements.Add(GameObject.Find("bg"));
		mGUIElements.Add(btnHome);

	}

	protected void Start()
	{
		List<int> scores = ConfigTrivial.Instance.Tscore.GetHighScores();

		string level = "basic_";
		ShowRanking(level, scores);

		canvas.Show(0.5f);

		ShowGUIElements();
	}

	private void ShowRanking(string lLevel, List<int> lScores)
	{
		foreach(Transform child in scroll.transform)
		{
			// Old rows are destroyed first so that a repeated call does not stack rows.
			Destroy(child.gameObject);
		}

		GameObject go;
		float dis;
		int totalRows = 0;

		for(int i = 0; i < lScores.Count; i++)
		{
			// lScores only sets how many slots are checked. A row appears for slot i only if its
			// stored name is non-empty and its stored score is non-zero.
			if(!PlayerPrefs.GetString(lLevel + "name" + i).Equals(string.Empty) && !PlayerPrefs.GetInt(lLevel + "score" + i).Equals(0))
			{
				go = Instantiate(rowPrefab);
				go.GetComponent<Image>().sprite = rowImages[i % 2];

				// Rows are placed by slot, not by how many are shown: slot 2 goes to y = -80 and
				// reads "3.", even if slot 1 was skipped.
				dis = -(DISTANCE_Y_ROWS * i);

				go.transform.SetParent(scroll.transform, false);

				go.transform.GetChild(0).GetComponentInChildren<Text>().text = (i + 1) + ". " + PlayerPrefs.GetString(lLevel + "name" + i);
				go.transform.GetChild(1).GetComponentInChildren<Text>().text = PlayerPrefs.GetInt(lLevel + "score" + i).ToString() + "%";
				// The avatar sprite is loaded from Resources by the stored avatar number appended
				// to "AvatarSprite_".
				go.transform.GetChild(2).GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(AVATAR_LIST_PATH + "AvatarSprite_" + PlayerPrefs.GetInt(lLevel + "avatar" + i).ToString());

				go.GetComponent<RectTransform>().localPosition = new Vector3(0, dis, go.GetComponent<RectTransform>().position.z);

				totalRows = i + 1;
			}
		}

		// Content height reaches down to the last row shown, gaps included, e.g. a last row in slot
		// 4 gives 200.
		scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(scroll.GetComponent<RectTransform>().sizeDelta.x, totalRows * DISTANCE_Y_ROWS);
	}

	protected override void InteractiveControl(Vector3 position)
	{
		RaycastHit hit;
		Ray ray;

		// The ray uses the current mouse position, not the position argument.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(ray, out hit))
		{
			if(btnHome != null)
			{
				// The button is matched by collider name.
				if(hit.collider.name == btnHome.GetComponent<Collider>().name)
				{
					manager.NextLevelToLoad = manager.Descriptor.LevelHomeMenu;
					manager.PlayButtonClickSound();

					HideGUIElements();
					canvas.Hide(FenteVioManager.FadeTransitionTime);
				}
			}
		}
	}
}
