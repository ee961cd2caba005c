/*
 * When the Messenger event named nameEvent fires, moves this object with iTween to the set
 * position. On completion it stops listening and, if destroyObject is set, destroys the object.
 */
using UnityEngine;

public class SLSimpleTween : MonoBehaviour {
	public float positionX = 1.0f;
	public float positionY = 1.0f;
	public float positionZ = 1.0f;
	
	public float time = 1.0f;
	public iTween.EaseType easeType = iTween.EaseType.easeOutQuint;
	
	public string nameEvent = "initAnim";
	public bool destroyObject = true;
	
	void Start () {
		
		Messenger.AddListener(nameEvent, GoAnim);
		
	}
	
	public void GoAnim()
	{	
		iTween.MoveTo (gameObject,iTween.Hash ("position", new Vector3 (positionX,positionY,positionZ) , "time", time, "easetype", easeType ,"oncomplete","FinishedAnim","oncompletetarget" ,gameObject));	
	
	}
	
	void FinishedAnim()
	{
		Messenger.RemoveListener(nameEvent,GoAnim);
		if(destroyObject)
			Destroy(this.gameObject);
	}
		
}
