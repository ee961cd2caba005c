// Stand-in for UnityEngine.ParticleEmitter (legacy particles): nothing is drawn; `emit` says
// whether it is emitting.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
