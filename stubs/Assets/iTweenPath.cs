// Stand-in for iTweenPath (iTween's path component): a named list of world points. GetPath looks the
// name up, without case, among the live iTweenPath components and gives the points for iTween's
// "path" key (null and a log line when there is none, as iTweenPath does).
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in FindObjectsOfType<iTweenPath>())
		{
			if (path.pathName.ToLower() == requestedName.ToLower())
			{
				return path.nodes.ToArray();
			}
		}
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
