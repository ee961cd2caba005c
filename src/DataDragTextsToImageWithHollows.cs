/*
 * Read-only record pairing a draggable text with two positions for its hollow, the real one and a
 * false one, both fixed at construction.
 */
using UnityEngine;



public class DataDragTextsToImageWithHollows {

	string drag;
	Vector3 positionHollow;
	Vector3 falsePositionHollow;
	
	public DataDragTextsToImageWithHollows(string drag, Vector3 positionHollow, Vector3 falsePositionHollow){
	
		this.drag = drag;
		this.positionHollow=positionHollow;
		this.falsePositionHollow = falsePositionHollow;
	}

	public Vector3 PositionHollow {
		get {return positionHollow;}
	}
	
	public Vector3 FalsePositionHollow {
		get {return falsePositionHollow;}
	}
	public string Drag {
		get{ return drag; }
	}

}
