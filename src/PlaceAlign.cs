using UnityEngine;

/*
	Place align
*/

public class PlaceAlign: MonoBehaviour 
{
	[SerializeField]
	private TypeAlign align;

	[SerializeField]
	private float relativePosX;

	[SerializeField]
	private float relativePosY;

	Vector3 lastPositionParent;

	/*
		Start
		---
		Connect to the listener and place the object
	*/
	private void Start()
	{
		// Requires a parent; if the parent has an InteractiveComponentBase, its "changedPosition"
		// event re-runs UpdatePosition.
		InteractiveComponentBase itemComponent = gameObject.transform.parent.gameObject.GetComponent<InteractiveComponentBase>();
		if(itemComponent != null)
		{
			itemComponent.addEventListener("changedPosition", new EventHandlerFunction(UpdatePosition));
		}

		// Stays "TopLeft" when align matches none of the cases below.
		string typeCamera = "TopLeft";
		switch(align)
		{
		case TypeAlign.TopLeft: typeCamera = "TopLeft";break;
		case TypeAlign.MiddleLeft: typeCamera = "MiddleLeft";break;
		case TypeAlign.BottomLeft: typeCamera = "BottomLeft";break;

		case TypeAlign.TopRight: typeCamera = "TopRight";break;
		case TypeAlign.MiddleRight: typeCamera = "MiddleRight";break;
		case TypeAlign.BottomRight: typeCamera = "BottomRight";break;
		}
		// Places the object at the camera anchor first; the relative offset is then added on top,
		// so the offsets are in world units from that anchor.
		gameObject.transform.position = MathUtilities.GetPosition(gameObject, typeCamera);
		gameObject.transform.position = new Vector3(gameObject.transform.position.x + relativePosX, gameObject.transform.position.y + relativePosY, gameObject.transform.position.z);

		// The parent position is stored after placement so the first UpdatePosition can compare
		// against it.
		lastPositionParent = gameObject.transform.parent.gameObject.transform.position;
	}

	/*
		Update position when the parent moved
		---
		Update the position when the parent object moved
	*/
	public void UpdatePosition()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		float newX;
		// The parent's move has carried the object with it; taking that move (new minus old) back
		// keeps the object at its place on screen. An axis on which the parent has not moved keeps
		// the object's current coordinate.
		if(parent.transform.position.x == lastPositionParent.x)
		{
			newX = gameObject.transform.position.x;
		}
		else
		{
			newX = gameObject.transform.position.x - (parent.transform.position.x - lastPositionParent.x);
		}
		float newY;
		if(parent.transform.position.y == lastPositionParent.y)
		{
			newY = gameObject.transform.position.y;
		}
		else
		{
			newY = gameObject.transform.position.y - (parent.transform.position.y - lastPositionParent.y);
		}
		// Only x and y are tracked; z is never compared or changed here.
		lastPositionParent.x = parent.transform.position.x;
		lastPositionParent.y = parent.transform.position.y;
		gameObject.transform.position = new Vector3(newX, newY, gameObject.transform.position.z);
	}
}
