// Stand-in for UnityEngine.Shader: a named shader; Find gives one by name.
namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}
}
