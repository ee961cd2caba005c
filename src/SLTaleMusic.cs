using UnityEngine;

/// <summary>
/// On the tale music object ("UI_TaleMusic", beside its AudioSource): the volume the music plays at
/// in the menus.
/// </summary>
public class SLTaleMusic : MonoBehaviour
{
	public float menuVolume = 1f;
}
