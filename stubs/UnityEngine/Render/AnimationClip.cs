// Stand-in for UnityEngine.AnimationClip: a clip without curves; the scene sets its length in
// seconds (read-only in Unity, where the curves give it).
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
	}
}
