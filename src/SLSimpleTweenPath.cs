/*
 * Moves a Uni2DSprite object along a named iTweenPath each time the dispatcher raises nameEvent,
 * optionally fading it out through SCFade along the way. Start records the starting position and
 * subscribes. GoAnim resets the sprite colour to opaque white, starts the move after delay and,
 * with hasFadeAlpha, schedules the fade for delayAlpha + delay seconds. When the move ends, the
 * object may return to the recorded position. With destroyObject set, it is destroyed at the end
 * of the move, or, when fading is on, on the fade's completeFadeOut event.
 */
using System;
using UnityEngine;

public class SLSimpleTweenPath : MonoBehaviour {
	public float time = 1.0f;
	public iTween.EaseType easeType = iTween.EaseType.easeOutQuint;
	
	public string nameEvent = "initTween";
	public string namePath = "firstPath";
	public bool destroyObject = true;
	
	public EventDispatcher dispatcherObject;
	
	public float delay = 0.0f;
	
	public bool hasFadeAlpha = false;
	public float timeAlpha = 0.3f;
	public float delayAlpha = 1.0f;
	
	public bool resetPosition = false;
	
	private SCFade mFade;
	
	private Vector3 mInitPos;
	
	void Start () {
		mInitPos = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		dispatcherObject.addEventListener(nameEvent,GoAnim);

	}
	
	public void GoAnim()
	{	
		Uni2DSprite sprite = gameObject.GetComponent<Uni2DSprite>();
		
		sprite.VertexColor = new Color(1,1,1,1);	
		
		iTween.MoveTo (gameObject,iTween.Hash ("path", iTweenPath.GetPath(namePath), "time", time, "delay", delay ,"easetype", easeType ,"oncomplete","finishedAnim","oncompletetarget" ,gameObject));	
	
		if(hasFadeAlpha)
			this.Invoke("startFadeOut",delayAlpha + delay);
	}	
	
	public void RemoveListeners()
	{
		dispatcherObject.removeEventListener(nameEvent,GoAnim);
		// mFade is set only once a fade has started, so before that there is no SCFade listener to
		// remove.
		if(mFade != null)
			mFade.removeEventListener("completeFadeOut",finishedFadeOut);
	}
	
	void startFadeOut()
	{
		mFade = gameObject.GetComponent<SCFade>();
		if(mFade == null)
			throw new UnityException("Para poder añadir el fade out del objeto se necesita añadir el script SCFade");
		
		mFade.addEventListener("completeFadeOut",finishedFadeOut);
		mFade.StartFadeOut(timeAlpha);
	}
	
	void finishedAnim()
	{
		if(destroyObject && !hasFadeAlpha){
			DestroyObject();
		}
		
		if(resetPosition) {
			gameObject.transform.position = mInitPos; 
		}
	}
	
	void finishedFadeOut()
	{
		if(destroyObject)
		{
			DestroyObject();
		}
	}
	
	void DestroyObject() {
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
