using UnityEngine;

/// <summary>
/// On each accessory prefab: its type ("head", "eyes", "hands" or "feet"; an avatar wears one of
/// each) and where it sits on the avatar, in the avatar's local space.
/// </summary>
public class Accessory : MonoBehaviour
{
	[SerializeField]
	private string type;
	[SerializeField]
	private Vector3 localPosition;

	public string AccessoryType()
	{
		return this.type;
	}

	public Vector3 AccessoryLocalPosition()
	{
		return this.localPosition;
	}
}
