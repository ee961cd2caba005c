/*
 * Holds settings set in the Unity inspector, an integer id and two positions, and exposes them
 * read-only to other code.
 */
using UnityEngine;

public class BirdItem : MonoBehaviour {


	[SerializeField]
	private int id;
	[SerializeField]
	private Vector3 bigPositions = new Vector3(6.8f, 4.8f, -0.5f);
	[SerializeField]
	private Vector3 smallPositions = new Vector3(-7.7f, 4.8f, -0.5f);
	
	public Vector3 BigPositions{ get{return bigPositions;}}
	public Vector3 SmallPositions{ get{return smallPositions;} }
	public int Id{get{return id;}}
	
}
