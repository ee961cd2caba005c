using UnityEngine;

/// <summary>
/// Interactive component base with basic properties of a component
/// </summary>
public abstract class InteractiveComponentBase : InteractiveController
{
	public const string CHANGED_POSITION = "changedPosition";

	private static readonly float Z_SIZE_COLLIDER = 2;

	/// <summary>
	/// Instantiates the game object.
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="defaultGameObject">Default game object.</param>
	protected GameObject InstantiateGameObject(GameObject defaultGameObject)
	{
		var g = Instantiate(defaultGameObject) as GameObject;
		g.transform.parent = transform;
		return g;
	}
	
	/// <summary>
	/// Makes a text mesh.
	/// </summary>
	/// <returns>The text mesh.</returns>
	/// <param name="tmCommmon">Tm commmon.</param>
	/// <param name="text">Text.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="hasCollider">If set to <c>true</c> has collider.</param>
	protected TextMesh MakeTextMesh(TextMesh tmCommmon, string text = "", int id = 0, bool hasCollider = false)
	{
		TextMesh tm = Instantiate(tmCommmon) as TextMesh;
		tm.text = text;
		tm.name = id.ToString();
		tm.transform.parent = transform;
		
		var c = tm.GetComponent<BoxCollider>();
		if (hasCollider)
		{
			c.size = new Vector3(tm.GetComponent<Renderer>().bounds.size.x, tm.GetComponent<Renderer>().bounds.size.y, Z_SIZE_COLLIDER);
			// The collider is shifted by half its size right and down, which matches a text
			// anchored at its upper-left corner.
			c.center = new Vector3(c.size.x / 2, -c.size.y / 2, c.center.z);
		}
		else
		{
			// Without a collider request, GetComponent may return null, so it is checked before
			// disabling.
			if (c != null)
			{
				c.enabled = false;
			}
		}

		return tm;
	}

	/// <summary>
	/// Sets the position.
	/// </summary>
	/// <param name="position">Position.</param>
	public virtual void SetPosition(Vector3 position)
	{
		transform.position = position;
		dispatch(CHANGED_POSITION);
	}

	/// <summary>
	/// Show this instance.
	/// </summary>
	public virtual void Show()
	{
		VisibilityItems.ShowAllFade(gameObject);
	}
	
	/// <summary>
	/// Hide this instance.
	/// </summary>
	protected void Hide()
	{
		// Fades every child too, not only this object.
		VisibilityItems.HideAllFade(gameObject);
	}
}
