// Stand-in for FingerGestures' DragGesture and GestureRecognitionState: the drag event that a
// DragRecognizer sends with its "OnDrag" message (Recognized is another name for Ended, as in
// FingerGestures).
using UnityEngine;

public enum GestureRecognitionState
{
	Ready,
	Started,
	InProgress,
	Failed,
	Ended,
	Recognized = Ended
}

public class DragGesture
{
	public Vector2 Position { get; set; }
	public GestureRecognitionState State { get; set; }
}
