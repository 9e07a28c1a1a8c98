// Small working replacement for iTween: MoveTo carries an object along a named path's points over
// the given time, frame by frame; MoveUpdate eases it a step toward a point on each call.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] path;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.duration = System.Convert.ToSingle(args["time"]);
		target.transform.position = tween.path[0];
	}

	public static void MoveUpdate(GameObject target, Vector3 position, float time)
	{
		target.transform.position = Vector3.Lerp(target.transform.position, position, Time.deltaTime / time);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float along = Mathf.Clamp(elapsed / duration, 0, 1) * (path.Length - 1);
		int i = System.Math.Min((int)along, path.Length - 2);
		transform.position = path.Length == 1 ? path[0] : Vector3.Lerp(path[i], path[i + 1], along - i);
		if (elapsed >= duration) enabled = false;
	}
}

/// <summary>A named path of points placed in the scene.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in FindObjectsOfType(typeof(iTweenPath)))
			if (p.pathName == requestedName) return p.nodes.ToArray();
		return null;
	}
}
