// Stand-in for FingerGestures' TBDragToMove (toolbox: drag an object to move it). When the left mouse
// button goes down over this object's collider (the nearest collider a ray from Camera.main meets),
// the object follows the pointer in world space at its own depth from the camera, keeping the offset
// at which it was taken, until the button is released (it moves to the release point too).
using UnityEngine;

public class TBDragToMove : MonoBehaviour
{
	private Vector3 grabOffset;

	public bool Dragging { get; private set; }

	private void Update()
	{
		Camera camera = Camera.main;
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			this.Dragging = Physics.Raycast(ray, out hit) && hit.collider == this.GetComponent<Collider>();
			if (this.Dragging)
			{
				this.grabOffset = this.transform.position - this.PointerInWorld(camera);
			}
		}
		if (!this.Dragging)
		{
			return;
		}
		this.transform.position = this.PointerInWorld(camera) + this.grabOffset;
		if (!Input.GetMouseButton(0))
		{
			this.Dragging = false;
		}
	}

	private void OnDisable()
	{
		this.Dragging = false;
	}

	// The pointer's world point at this object's depth from the camera.
	private Vector3 PointerInWorld(Camera camera)
	{
		Vector3 pointer = Input.mousePosition;
		pointer.z = camera.WorldToScreenPoint(this.transform.position).z;
		return camera.ScreenToWorldPoint(pointer);
	}
}
