// Stand-in for UnityEngine.Material: colour, main texture and shader. A renderer's own instance
// remembers its owner, so a clone of a renderer makes its own copy on first use of `material`.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;

		internal Renderer owner;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			this.name = source.name;
			this.color = source.color;
			this.mainTexture = source.mainTexture;
			this.shader = source.shader;
		}
	}
}
