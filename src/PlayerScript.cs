using UnityEngine;


/// <summary>
/// Moves the player and turns it to face the direction of travel, and makes the camera follow it
/// along x.
/// </summary>
public class PlayerScript : MonoBehaviour 
{
	float randomZoom;
	float randomZoomMin;
	float randomZoomMax;
	
	Animator animPlayer;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		randomZoomMin = -0.5f;
		randomZoomMax = 0.5f;
		
		randomZoom = Camera.main.transform.position.z;	 
		animPlayer = GameObject.Find(GameController.Instance.getPlayerName()+"(Clone)").gameObject.GetComponent<Animator>();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
		// Lerp with deltaTime closes a fraction of the gap each frame, so the camera trails the
		// player. Camera y and z stay fixed.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z), Time.deltaTime);
	}
	
	/// <summary>
	/// Turns the player right.
	/// </summary>
	public void PlayerTurnRight()
	{
		transform.rotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Turns the player left.
	/// </summary>
	public void PlayerTurnLeft()
	{
		transform.rotation = Quaternion.identity;
		transform.Rotate(Vector3.up*180);
	}
	
	/// <summary>
	/// Players the walk.
	/// </summary>
	/// <param name='direction'>
	/// Direction.
	/// </param>
	public void PlayerWalk(float direction)
	{
		// Facing is reset on every step. The step length comes only from getFootstepLength.
		if(direction > 0)
		{
			transform.rotation = Quaternion.identity;
			transform.Translate(GameController.Instance.getFootstepLength(),0,0);
			
		}
		else
		{
			transform.rotation = Quaternion.identity;
			transform.Rotate(Vector3.up*180);
			transform.Translate(GameController.Instance.getFootstepLength(),0,0);
		}
	}
}
