// Replacement for iTweenPath, iTween's helper that names a path of nodes in a scene: a behaviour the
// level holds, registered when added, whose nodes GetPath hands to iTween.MoveTo.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void Awake()
	{
		paths.Add(this);
	}

	public static Vector3[] GetPath(string requestedName)
	{
		paths.RemoveAll(path => !path);
		foreach (iTweenPath path in paths)
			if (path.pathName == requestedName)
				return path.nodes.ToArray();
		Debug.Log("no path named " + requestedName);
		return null;
	}
}
