/*
 * Each frame eases this object toward the target's x with iTween, fixed at y 0 and 12 units back
 * on z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	private float followDistance = 12.0f;

	void Update ()
	{
		iTween.MoveUpdate(gameObject,new Vector3(target.position.x, 0, -followDistance),0.8f);
	}
}
