/*
 * Read-only pair naming a draggable item and the target it belongs to.
 */
using UnityEngine;

public class DataDragToTarget  {

	string drag;
	string target;

	public DataDragToTarget(string drag, string target){
		this.drag = drag;
		this.target = target;
	}

	public string Target {
		get {return target;}
	}
	
	public string Drag {
		get{ return drag; }
	}

}
