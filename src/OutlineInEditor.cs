/*
 * Draws the object's PolygonCollider2D as gizmo lines in the chosen colour, joining the last point
 * back to the first to close the shape; without that collider it draws the renderer's bounds as a
 * wire box.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OutlineInEditor : MonoBehaviour 
{
	[SerializeField]
	private SelectColor currentColor;

	private Vector2[] points;

	void OnDrawGizmos()
	{
		Gizmos.color = SelectGizmoColor.GetColor (currentColor);

		PolygonCollider2D collider = this.gameObject.GetComponent<PolygonCollider2D>();

		if(collider != null)
		{
			this.points = collider.points;

			for (int i = 0; i < points.Length; i++) 
			{
				if(i == points.Length - 1)
				{
					DrawLine(i, 0);
				}
				else
				{
					DrawLine(i, i+1);
				}
			}
		}
		else
		{
			Gizmos.DrawWireCube(GetComponent<Renderer>().bounds.center, GetComponent<Renderer>().bounds.size);
		}
	}

	private void DrawLine(int initIndex, int endIndex)
	{
		Gizmos.DrawLine(GetVector3(points[initIndex]), GetVector3(points[endIndex]));
	}

	/// <summary>
	/// Applies local scale and position only, ignoring rotation, and fixes z at 0.
	/// </summary>
	private Vector3 GetVector3(Vector2 point)
	{
		return new Vector3(point.x * transform.localScale.x + transform.position.x, 
		                   point.y * transform.localScale.y + transform.position.y,
		                   0);
	}
}
