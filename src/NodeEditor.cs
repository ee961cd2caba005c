/*
 * Draws a 0.5-radius sphere gizmo at the object, coloured by the inspector choice.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NodeEditor : MonoBehaviour 
{
	[SerializeField]
	private SelectColor currentColor;

	/* Standard methods */
	private void OnDrawGizmos()
	{
		Gizmos.color = SelectGizmoColor.GetColor (currentColor);
		Gizmos.DrawSphere(this.transform.position, 0.5f);
	}
}
