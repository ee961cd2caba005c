// Stand-in for FingerGestures' DragRecognizer: reads the mouse each frame. Once the left button,
// pressed, has moved MoveTolerance pixels from where it went down, the drag starts; from then on it
// sends "OnDrag" with the DragGesture (pointer position, state) to its own GameObject by SendMessage:
// Started, then InProgress each frame the button is held, then Ended on the frame it is released.
using UnityEngine;

public class DragRecognizer : MonoBehaviour
{
	public float MoveTolerance = 5f;

	private bool pressed;
	private Vector2 pressPosition;
	private DragGesture gesture;

	private void Update()
	{
		Vector2 position = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			this.pressed = true;
			this.pressPosition = position;
		}
		if (!this.pressed)
		{
			return;
		}
		if (Input.GetMouseButton(0))
		{
			if (this.gesture != null)
			{
				this.Raise(GestureRecognitionState.InProgress, position);
			}
			else if ((position - this.pressPosition).magnitude >= this.MoveTolerance)
			{
				this.gesture = new DragGesture();
				this.Raise(GestureRecognitionState.Started, position);
			}
		}
		else
		{
			this.pressed = false;
			if (this.gesture != null)
			{
				this.Raise(GestureRecognitionState.Ended, position);
				this.gesture = null;
			}
		}
	}

	private void Raise(GestureRecognitionState state, Vector2 position)
	{
		this.gesture.State = state;
		this.gesture.Position = position;
		this.gameObject.SendMessage("OnDrag", this.gesture, SendMessageOptions.DontRequireReceiver);
	}
}
