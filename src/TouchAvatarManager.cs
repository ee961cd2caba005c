/*
 * Reacts to touches on this object's child avatars: a hit plays the click sound, the avatar's own
 * sound and one of three random iTween animations (jump, grow, shiver). The isAnim flag lets only
 * one animation run at a time; each one ends in ResetIsAnim, reached through iTween callbacks or
 * Invoke. EnableTouch turns the whole response on or off.
 */
using UnityEngine;

public class TouchAvatarManager : InteractiveComponentBase {

	private bool enableAvatars;	
	private GameObject avatarCurrent;
	private float yDefaultAvatar;
	private float xDefaultAvatar;
	private bool isAnim;

	void Start() {		
		enableAvatars = true;
	}

	protected override void InteractiveControl (Vector3 position)
	{
		RaycastHit hit;		
		Ray ray = Camera.main.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray, out hit) && enableAvatars) {
			// Checks every direct child, matching the hit by collider name.
			foreach(Transform itemAvatar in gameObject.GetComponent<Transform>()) {
				GameObject itemAvatarHit = itemAvatar.gameObject;
				if(hit.collider.name == itemAvatarHit.GetComponent<Collider>().name){
					manager.PlayButtonClickSound ();
					// Random.Range with ints excludes 4, giving 1, 2 or 3. While an animation runs
					// the new one is skipped, but both sounds still play.
					SwichAnimation(Random.Range(1,4), itemAvatarHit);
					SoundUtilities.PlayClip2D(GetSoundAvatar(itemAvatarHit), Vector3.zero, 1f, "TempAudio", false);
					updateEnabled = false;
				}				
			}	
		}	
		updateEnabled = true;
	}

	void SwichAnimation(int option , GameObject avatar) {		
		switch(option) {			
			case 1: PlayAnimJump(0,avatar);break;
			case 2: PlayAnimScale(0,avatar);break;
			case 3: PlayAnimShiver(0,avatar);break;		
		}		
	}

	void PlayAnimJump(float delay, GameObject avatar) {
		if(!isAnim) {
			avatarCurrent = avatar;
			yDefaultAvatar = avatarCurrent.transform.position.y;
			// Rises 1.5 units in 0.1 s; the oncomplete method is called by name on this object, so
			// renaming CompleteUpJumpAvatar breaks the chain.
			iTween.MoveTo(avatarCurrent, iTween.Hash("y",avatarCurrent.transform.position.y + 1.5f, "time",0.1f, "delay",delay,"easetype",iTween.EaseType.linear, "oncompletetarget",gameObject, "oncomplete", "CompleteUpJumpAvatar"));		
			isAnim = true;
		}
	}

	void CompleteUpJumpAvatar(){
		iTween.MoveTo(avatarCurrent, iTween.Hash("y",yDefaultAvatar, "time",0.2f, "easetype",iTween.EaseType.linear,  "oncompletetarget",gameObject, "oncomplete", "ResetIsAnim"));
	}

	void PlayAnimScale(float delay, GameObject avatar) {
		if(!isAnim){
			avatarCurrent = avatar;
			// Grows x and y by 0.5; CompleteScaleAvatar then returns both to 1, not to the
			// starting scale.
			iTween.ScaleTo(avatarCurrent, iTween.Hash("x", avatarCurrent.transform.localScale.x + 0.5f,"y",avatarCurrent.transform.localScale.y + 0.5f,"delay", delay,"easetype",iTween.EaseType.easeOutElastic, "oncompletetarget",gameObject, "oncomplete", "CompleteScaleAvatar"));		
			isAnim = true;
		}

	}

	void CompleteScaleAvatar(){
		iTween.ScaleTo(avatarCurrent, iTween.Hash("x", 1f,"y",1f, "time",0.75f,"easetype",iTween.EaseType.easeOutElastic, "oncompletetarget",gameObject, "oncomplete", "ResetIsAnim"));

	}
	void PlayAnimShiver(float delay, GameObject avatar) {
		if(!isAnim) {
			avatarCurrent = avatar;
			xDefaultAvatar = avatarCurrent.transform.position.x;
			// Ping-pongs 0.2 units on x every 0.05 s with no end of its own; the Invoke after one
			// second ends it.
			iTween.MoveTo(avatarCurrent, iTween.Hash("x", avatarCurrent.transform.position.x + 0.2f, "time", 0.05f,"easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
			isAnim = true;
			Invoke("CompleteShiverAvatar", 1f);
		}

	}

	void CompleteShiverAvatar(){	
		// Stop ends the endless ping-pong before the avatar moves back to the stored x.
		iTween.Stop(avatarCurrent);
		iTween.MoveTo(avatarCurrent, iTween.Hash("x", xDefaultAvatar, "time", 0.2f,"easetype", iTween.EaseType.linear, "oncompletetarget",gameObject, "oncomplete", "ResetIsAnim"));
	}

	void ResetIsAnim() {
		isAnim = false;
	}

	public void EnableTouch(bool enable) {
		enableAvatars = enable;
	}


	AudioClip GetSoundAvatar(GameObject avatar) {
		string route = "sounds/fx_tale/avatar/";
		
		// The avatar's IdGameObject id must parse as an int; an id matching no case leaves only
		// the folder path.
		switch(int.Parse(avatar.GetComponent<IdGameObject>().Id)){
		case ConfigTrivial.AVATAR_ASTRONAUT: route+="touchAstronauta";break;
		case ConfigTrivial.AVATAR_FAIRY: route+="touchHada";break;
		case ConfigTrivial.AVATAR_GHOST: route+="touchFantasma";break;
		case ConfigTrivial.AVATAR_MAGICIAN: route+="touchMago";break;
		case ConfigTrivial.AVATAR_PIRATE: route+="touchPirata";break;
		case ConfigTrivial.AVATAR_ROBOT: route+="touchRobot";break;
		case ConfigTrivial.AVATAR_VAMPIRE: route+="touchVampiro";break;
		case ConfigTrivial.AVATAR_TRITON: route+="touchTriton";break;
		case ConfigTrivial.AVATAR_SIREN: route+="touchSirena";break;
		case ConfigTrivial.AVATAR_GOOD_WITCH: route+="touchBrujaBuena";break;
		case ConfigTrivial.AVATAR_BEAR: route+="touchOso";break;
		case ConfigTrivial.AVATAR_LIBRARIAN: route+="touchLibrera";break;
		}
		
		return Utilities.getAudioClip(route);	
	}

}
