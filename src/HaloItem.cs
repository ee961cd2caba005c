/*
 * Inspector-set id plus a chosen flag that other code reads and sets at runtime.
 */
using UnityEngine;

public class HaloItem : MonoBehaviour {

	[SerializeField]
	private int id;
	private bool isChoosed;

	public bool IsChoosed{ get{ return isChoosed; } set{ isChoosed = value; }}
	public int Id{ get { return id; } }
}
