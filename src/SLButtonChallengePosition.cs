/*
 * At start, places this object, its challenge frame and its custom avatar at the ray origin the
 * main camera gives for the screen's top-right corner, moved back by xOffset and yOffset, each
 * keeping its own z. The balloon goes further left by twice this object's renderer width and down
 * by half its height. This needs a GameObject named "Main Camera" with a Camera, and a Renderer on
 * this object.
 */
using UnityEngine;

public class SLButtonChallengePosition : MonoBehaviour {
	public float xOffset;
	public float yOffset;
	
	public GameObject challengeFrame;
	public GameObject customAvatar;
	public GameObject balloonMessage;
	// Use this for initialization
	void Start () {
		Camera cam = GameObject.Find ("Main Camera").GetComponent<Camera>();
		Ray r = cam.ScreenPointToRay (new Vector3 (Screen.width, Screen.height, 0.0f));
		
		float arXOff = r.origin.x - xOffset;
		float arYOff = r.origin.y - yOffset;
		
		transform.position = new Vector3 (arXOff, arYOff,	transform.position.z);	
		challengeFrame.transform.position = new Vector3 (arXOff, arYOff, challengeFrame.transform.position.z);
		customAvatar.transform.position = new Vector3 (arXOff, arYOff, customAvatar.transform.position.z);
		balloonMessage.transform.position = new Vector3 (arXOff - gameObject.GetComponent<Renderer>().bounds.size.x * 2, arYOff - gameObject.GetComponent<Renderer>().bounds.size.y/2, balloonMessage.transform.position.z) ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
