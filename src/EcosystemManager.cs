/*
 * Picks a random ecosystem background pair for each round, spawns a large and a small bird for
 * most ecosystems, and plays the bird reaction to an answer. A wrong answer shows animated tears
 * and dispatches ON_ANIM_FAIL_COMPLETE with false after two seconds. A right answer flies the big
 * bird to the player's avatar, drops a random egg, and Update polls until the egg animation stops,
 * then dispatches the same event with true and sends the bird back. The bird's PlayMaker machines
 * are disabled during these tweens and restarted from the iTween completion callbacks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EcosystemManager:EventDispatcher
{
	//EVENTS
	public const string ON_ANIM_FAIL_COMPLETE = "OnAnimFailComplete";

	//CONSTANTS
	public const string BG_CHINA_DAY_LEFT = "textures/backgrounds/bg_china_izq";
	public const string BG_CHINA_DAY_RIGHT = "textures/backgrounds/bg_china_dch";
	public const string BG_BOAT_LEFT = "textures/backgrounds/bg_barco_izq";
	public const string BG_BOAT_RIGHT = "textures/backgrounds/bg_barco_dch";
	public const string BG_CANDY_LEFT = "textures/backgrounds/bg_cnd_izq";
	public const string BG_CANDY_RIGHT = "textures/backgrounds/bg_cnd_dch";
	public const string BG_DESERT_LEFT = "textures/backgrounds/bg_desierto_izq";
	public const string BG_DESERT_RIGHT = "textures/backgrounds/bg_desierto_dch";
	public const string BG_FOREST_LEFT = "textures/backgrounds/bg_bosque_izq";
	public const string BG_FOREST_RIGHT = "textures/backgrounds/bg_bosque_dch";
	public const string BG_STAGE_LEFT = "textures/backgrounds/bg_plato_izq";
	public const string BG_STAGE_RIGHT = "textures/backgrounds/bg_plato_dch";
	public const string BG_SEA_LEFT = "textures/backgrounds/bg_mar_izq";
	public const string BG_SEA_RIGHT = "textures/backgrounds/bg_mar_dch";
	public const string BG_LIBRARY_LEFT = "textures/backgrounds/bg_biblio_izq";
	public const string BG_LIBRARY_RIGHT = "textures/backgrounds/bg_biblio_dch";

	/// <summary>
	/// Ecosystem ids; they are compared with BirdItem.Id to choose a bird template and with
	/// ecosystemId for the sea and library checks.
	/// </summary>
	private const int CHINA = 0;
	private const int DESERT = 1;
	private const int MEDITERRANEAN = 2;
	private const int POLE = 3;
	private const int SAVANNAH = 4;
	private const int AMAZON = 5;
	private const int STAGE = 6;
	private const int SEA = 7;
	private const int LIBRARY = 8;

	//SETTINGS BIRDS
	private const int COLOR_RED_POSITION = 4;

	private const float X_BIG_BIRD = 1.95f;
	private const float Y_BIG_BIRD = 4.8f;

	//VARIABLES
	//BIRDS
	[SerializeField] private GameObject[] birds;
	/// <summary>
	/// Clones created in Change and destroyed in DestroyBirds; they stay null for the sea and
	/// library.
	/// </summary>
	private GameObject bigBird;
	private GameObject smallBird;
	/// <summary>
	/// Set when the egg starts falling; Update waits for it before watching the egg's animation.
	/// </summary>
	private bool checkEggFinished;
	private Vector3 posSmallBird;
	private Vector3 posBigBird;
	private PlayMakerFSM fsmBigBird;
	private PlayMakerFSM fsmSmallBird;
	//INDEX
	private const int INDEX_BIRD_BIG = 0;
	private const int INDEX_BIRD_SMALL = 1;

	//BACKGROUND
	[SerializeField] protected GameObject bgLeft;
	[SerializeField] protected GameObject bgRight;
	[SerializeField] protected GameObject snow;
	[SerializeField] protected GameObject rain;
	//BUBBLES
	[SerializeField] private PlayMakerFSM fsmBubblesLeft;
	[SerializeField] private PlayMakerFSM fsmBubblesRight;

	//ECOSYSTEMS
	private List<Ecosystem> ecosystems;
	/// <summary>
	/// List index of the previous pick; starting at 0 means the first Change never chooses index 0.
	/// </summary>
	private int lastId;
	//EGGS
	private GameObject[] allEggs;
	/// <summary>
	/// Parent of every egg; the whole container is moved under the chosen avatar.
	/// </summary>
	[SerializeField] private GameObject eggs;
	private GameObject egg;

	//PLAYERS
	private bool firstPlayerChoosed;
	/// <summary>
	/// When true, OnCompleteBackBigBird also hides the egg that just fell.
	/// </summary>
	private bool isFromEggAnim;

	//ANIMS
	private GameObject mucus;
	private GameObject tears;

	/// <summary>
	/// Holds an Ecosystem.Id, not a list index: the list places LIBRARY (8) at index 0.
	/// </summary>
	private int ecosystemId;

	void Start()
	{
		lastId = 0;
		//SETTINGS ECOSYSTEMS BIRDS
		ecosystems = new List<Ecosystem>();
		// The list order sets the indices RandomId draws from, independent of the ids.
		ecosystems.Add(new Ecosystem(LIBRARY,BG_LIBRARY_LEFT,BG_LIBRARY_RIGHT));
		ecosystems.Add(new Ecosystem(MEDITERRANEAN,BG_BOAT_LEFT,BG_BOAT_RIGHT));
		ecosystems.Add(new Ecosystem(POLE,BG_CANDY_LEFT,BG_CANDY_RIGHT));
		ecosystems.Add(new Ecosystem(SAVANNAH,BG_DESERT_LEFT,BG_DESERT_RIGHT));
		ecosystems.Add(new Ecosystem(AMAZON,BG_FOREST_LEFT,BG_FOREST_RIGHT));
		ecosystems.Add(new Ecosystem(STAGE,BG_STAGE_LEFT,BG_STAGE_RIGHT));
		ecosystems.Add(new Ecosystem(SEA,BG_SEA_LEFT,BG_SEA_RIGHT));
		ecosystems.Add(new Ecosystem(CHINA,BG_CHINA_DAY_LEFT,BG_CHINA_DAY_RIGHT));

		checkEggFinished = firstPlayerChoosed = false;


		// Every egg starts hidden; AnimBirdEgg later reveals only the one it picks.
		allEggs = Utilities.GetArrayFromParent (eggs);
		for (int i = 0; i < allEggs.Length; i++) 
		{
			VisibilityItems.HideItems(allEggs[i],false);
		}

		DisableParticles();
	}
	//--------------------------
	// CHANGE ECOSYSTEM AND BIRDS
	//--------------------------	
	#region CHANGE_ECOSYSTEM_AND_BIRDS
	public void Change()
	{
		// We use this while loop to avoid two consecutive repeatly backgrounds
		int id = RandomId();
		// Redraws until the index differs from the last round, so the same background never
		// appears twice in a row.
		while(id == lastId)
		{
			id = RandomId();
		}
		lastId = id;
		// Resources.Load yields null for a missing texture, and the cast to Texture keeps it null.
		bgLeft.GetComponent<Renderer>().material.mainTexture = Resources.Load(ecosystems[id].BgLeft) as Texture;
		bgRight.GetComponent<Renderer>().material.mainTexture = Resources.Load(ecosystems[id].BgRight) as Texture;
		ecosystemId = ecosystems[id].Id;
		if(ecosystems[id].HasRain)
		{	
			rain.SetActive(true);
		}else if(ecosystems[id].HasSnow)
		{
			snow.SetActive(true);
		}

		//CREATE BIRDS
		if(!IsSea && !IsLibrary)
		{
			// Both birds clone the same template, chosen by matching its BirdItem.Id to the
			// ecosystem id.
			bigBird = InstantiateGameObject(GetBirdTemplate(ecosystemId));
			tears = bigBird.transform.Find ("tears").gameObject;
			VisibilityItems.HideItems(tears, true);
			BirdItem bird = bigBird.GetComponent<BirdItem>();
			// Both start positions come from the big clone's BirdItem, read once here.
			bigBird.transform.position = bird.BigPositions;
			bigBird.transform.localScale = new Vector3(1f,1f,1f);
			// With two machines per bird, the big bird runs its first machine and the small bird
			// its second.
			SetEnabledBird(true);
			
			smallBird = InstantiateGameObject(GetBirdTemplate(ecosystemId));
			smallBird.transform.position = bird.SmallPositions;
			smallBird.transform.localScale = new Vector3(0.8f,0.8f,1f);
			VisibilityItems.HideItems(smallBird.transform.Find ("tears").gameObject, true);
			
			SetEnabledBird(false);
		}
		

		//ENABLE BUBBLES FSM
		if(IsSea)
		{
			// Bubbles restart only in the sea ecosystem and are switched off everywhere else.
			EnableBubbles(true);
		}else
		{
			EnableBubbles(false);
		}

	}
	
	public bool IsSea
	{
		get{return ecosystemId == SEA;}
	}
	
	public bool IsLibrary
	{
		get{return ecosystemId == LIBRARY;}
	}
	
	//SHOW BIRDS
	public void ShowBirds()
	{
		// Nothing happens in the sea or library, where no birds were spawned.
		if(smallBird != null && bigBird != null)
		{
			ShowAndHideFadeBirds (smallBird, true, 0.7f);
			ShowAndHideFadeBirds (bigBird, true, 0.7f);
		}
	}
	
	//HIDE BIRDS
	public void HideBirds()
	{
		if(smallBird != null && bigBird != null)
		{
			ShowAndHideFadeBirds (smallBird, false, 0.3f);
			ShowAndHideFadeBirds (bigBird, false, 0.3f);
		}
	}

	//DE|ACTIVATE FSMS BUBBLES
	#region FSM_BUBBLES
	public void EnableBubbles(bool enable)
	{
		if(enable)
		{
			ResetFsm(fsmBubblesLeft);
			ResetFsm(fsmBubblesRight);
		}else
		{
			fsmBubblesLeft.enabled = false;
			fsmBubblesRight.enabled = false;
		}
	}
	#endregion

	//SHOW|HIDE BIRD
	private void ShowAndHideFadeBirds(GameObject bird, bool isShow, float duration)
	{
		if(isShow)
		{
			// The wings are separate children named "rightWing" and "leftWing", so they fade
			// alongside the body.
			VisibilityItems.ShowFade(bird, duration);
			VisibilityItems.ShowFade(bird.transform.Find("rightWing").gameObject, duration);
			VisibilityItems.ShowFade(bird.transform.Find("leftWing").gameObject, duration);
		}else
		{
			VisibilityItems.HideFade(bird, duration);
			VisibilityItems.HideFade(bird.transform.Find("rightWing").gameObject, duration);
			VisibilityItems.HideFade(bird.transform.Find("leftWing").gameObject, duration);
		}
	}
	#endregion
	
	//--------------------------
	// PUBLIC BIRD MOVEMENT
	//--------------------------	
	#region PUBLIC_BIRD_MOVEMENT
	//ANIM AS FAIL
	public void AnimBirdTears()
	{
		// Tears exist only when a big bird was spawned in Change.
		if(tears != null)
		{
			VisibilityItems.ShowAllFade(tears, false, 0.3f);
			tears.GetComponent<Animation>().Play();
			// Called by name after two seconds, so renaming HideAnimTears breaks this call
			// silently.
			Invoke("HideAnimTears", 2f);
		}
	}
	
	private void HideAnimTears()
	{
		tears.GetComponent<Animation>().Stop();
		// false marks the end of a failure reaction, unlike the true sent from Update after an
		// egg.
		dispatch(ON_ANIM_FAIL_COMPLETE, false);
		VisibilityItems.HideAllFade(tears, false, 0.3f);
	}
	
	//ANIM AS SUCCESS
	public void AnimBirdEgg(GameObject avatar,int idAvatar)
	{
		if(bigBird != null)
		{
			isFromEggAnim = true;
			//ONLY FOR ONE ACTIVITY, FOR ADD TO BIGBIRD X 2 POSITION
			if(ConfigTrivial.Instance.PlayerList.Count == ConfigTrivial.MAX_PLAYERS && idAvatar == COLOR_RED_POSITION)
			{
				// Only with the maximum player count and avatar 4 does the small bird move aside
				// to x -11.05.
				firstPlayerChoosed = true;
				//SAVE THE POSITION OF SMALL BIRD
				posSmallBird = smallBird.transform.position;
				fsmSmallBird = smallBird.GetComponent<PlayMakerFSM>();
				//MOVE SMALLBIRD, FOR PUT TO BIGBIRD
				iTween.MoveTo(smallBird,iTween.Hash("x",-11.05f,"time", 2f,"easetype",iTween.EaseType.easeOutSine));
			}
			//CHOOSE EGG RANDOMLY
			egg = allEggs[UnityEngine.Random.Range(0, allEggs.Length)];
			

			mucus = egg.transform.Find("mucus").gameObject;
			VisibilityItems.ShowFade(mucus,0f);
			mucus.GetComponent<Renderer>().enabled = false;

			//SAVE THE PLAYMAKER AND DESACTIVATE TO MAKE THE MOVE
			fsmBigBird = bigBird.GetComponent<PlayMakerFSM>();
			// The machine is off for the flight and restarted in OnCompleteBackBigBird.
			fsmBigBird.enabled = false;
			//SAVE THE POSITION OF BIGBIRD
			posBigBird = bigBird.transform.position;
			// iTween calls OnCompleteBird by name on this object. The eggs container then sits
			// left of the avatar: avatar x 5, avatar width 2 and egg width 1 give x = 5 - 2 - 0.5
			// = 2.5.
			iTween.MoveTo(bigBird,iTween.Hash("x", avatar.transform.position.x,"time", 3f,"easetype",iTween.EaseType.easeOutSine,
			                                  "oncompletetarget", gameObject, "oncomplete", "OnCompleteBird"));

			//MOVE CONTAINER X CORDINATE EGG AND BIRD
			eggs.transform.position = new Vector3(avatar.transform.position.x - avatar.GetComponent<Renderer>().bounds.size.x - (egg.GetComponent<Renderer>().bounds.size.x/2),
			                                      eggs.transform.position.y,
			                                      eggs.transform.position.z);
		}
	}

	void Update()
	{
		// Polling runs only after an egg is picked and OnCompleteBird sets checkEggFinished.
		if(egg != null)
		{
			//IF CHECK FOR FALLING EGG, MAKE EFFECTS OF FALLING
			if(egg.GetComponent<Animation>().isPlaying == false && checkEggFinished == true)
			{
				VisibilityItems.HideFade(mucus, 0.3f);
				GoBackBigBird(true);
				// Clearing the flag makes the cleanup and dispatch run once per fall, not every
				// frame.
				checkEggFinished = false;
				dispatch(ON_ANIM_FAIL_COMPLETE, true);
			}
		}
	}

	//MOVE THE BIRD GO BACK
	private void GoBackBigBird(bool isFromEggAnim = false)
	{

		// Stored for OnCompleteBackBigBird, which runs when this tween ends.
		this.isFromEggAnim = isFromEggAnim;
		// Returns to the BirdItem start position instead of posBigBird.
		iTween.MoveTo(bigBird,iTween.Hash("position", bigBird.GetComponent<BirdItem>().BigPositions,"time", 3f,"easetype",iTween.EaseType.easeOutSine,
		                                  "oncompletetarget", gameObject, "oncomplete", "OnCompleteBackBigBird"));
	}

	private void ResetFsm(PlayMakerFSM fsm)
	{
		// Toggling enabled with RestartOnEnable on, then Stop and Start, makes the machine begin
		// again from its start state; the flag is then cleared.
		fsm.enabled = false;
		fsm.Fsm.RestartOnEnable = true;
		fsm.enabled = true;
		fsm.Fsm.Stop();
		fsm.Fsm.Start ();
		fsm.Fsm.RestartOnEnable = false;
	}

	#endregion
	//--------------------------
	// EVENT
	//--------------------------
	#region EVENT
	//CALLED AFTER EGG MUCUS MOVEMENT
	private void OnCompleteBackBigBird()
	{
		// ResetFsm below re-enables the first machine of the big bird, the one disabled before the
		// flight.
		if(isFromEggAnim)
		{
			VisibilityItems.HideItems(egg, false);
		}
		//BIGBIRD RESTART HIS MOVEMENT
		ResetFsm(bigBird.GetComponents<PlayMakerFSM>()[INDEX_BIRD_BIG]);

	}
	
	//CALLER AFTER THE BIRD IS MOVED TO THE EGG
	private void OnCompleteBird()
	{
		// Plays the falling sound at the origin when the big bird reaches the avatar.
		SoundUtilities.PlayClip2D(Utilities.getAudioClip("sounds/fx_tale/falling"), Vector3.zero, 1, "TempAudio",false);

		//SHOW MUCUS IN THE EGG
		VisibilityItems.ShowItems(egg,true);
		
		//PLAY ANIM FALLING
		egg.GetComponent<Animation>().Play();
		
		// Arms the polling in Update for the end of the egg animation.
		checkEggFinished = true;
	}
	#endregion

	//--------------------------
	// GETTER & SETTER
	//--------------------------
	public void DisableParticles()
	{
		//PARTICLES
		snow.SetActive(false);
		rain.SetActive(false);
	}
	
	public void DestroyBirds()
	{
		// Also stops snow and rain, so the next Change starts without particles.
		DisableParticles();
		Destroy(bigBird);
		Destroy(smallBird);
	}

	//ENABLED FMS
	private void SetEnabledBird(bool enableBig)
	{
		PlayMakerFSM[] fsm;
		if(enableBig)
		{
			fsm = bigBird.GetComponents<PlayMakerFSM>();
		}else
		{
			fsm = smallBird.GetComponents<PlayMakerFSM>();
		}

		enableFSM(fsm, enableBig);
	}
	
	//ENABLED BIRD
	private void enableFSM(PlayMakerFSM[] fsm, bool enable)
	{
		// Needs at least two machines on the bird: enable true turns on index 0 and off index 1,
		// false does the reverse.
		fsm[0].enabled = enable;
		fsm[1].enabled = !enable;
	}
	//GET BIRD
	private GameObject GetBirdTemplate(int id)
	{
		// Returns null if no template's BirdItem.Id matches.
		GameObject birdTemplate = null;
		
		for (int i = 0; i < birds.Length; i++) 
		{
			
			if(birds[i].GetComponent<BirdItem>().Id == id)
			{
				birdTemplate = birds[i];
				break;
			}
		}
		
		return birdTemplate;
	}
	
	private GameObject InstantiateGameObject(GameObject template)
	{
		return Instantiate(template);
	}

	private int RandomId()
	{
		// The int overload excludes the upper bound, giving 0 to Count - 1.
		return UnityEngine.Random.Range(0,ecosystems.Count);
	}

	//--------------------------
	// DATA STRUCTURE
	//--------------------------	
	private class Ecosystem
	{
		/// <summary>
		/// Data for one ecosystem: its id, the two background texture paths and its weather flags.
		/// </summary>
		public string BgLeft;
		public string BgRight;
		public bool HasRain;
		public bool HasSnow;
		public int Id;
		public Ecosystem(int id,string bgLeft,string bgRight,bool hasRain = false, bool hasSnow = false)
		{
			BgLeft = bgLeft;
			BgRight = bgRight;
			HasRain = hasRain;
			HasSnow = hasSnow;
			Id = id;
		}
	}
}
