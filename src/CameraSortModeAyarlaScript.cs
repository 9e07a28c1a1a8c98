using UnityEngine;

public class CameraSortModeAyarlaScript : MonoBehaviour
{
	public Camera cam;

	// Use this for initialization
	void Start ()
	{
		// Transparent objects are sorted by depth along the view axis rather than by distance to
		// the camera.
		camera.transparencySortMode=  TransparencySortMode.Orthographic;
	}
}
