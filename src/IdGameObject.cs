using UnityEngine;

/// <summary>
/// Gives a scene object an id set in the inspector, for example an avatar's number or a category's
/// name.
/// </summary>
public class IdGameObject : MonoBehaviour
{
	[SerializeField]
	private string id;

	public string Id
	{
		get { return this.id; }
	}
}
