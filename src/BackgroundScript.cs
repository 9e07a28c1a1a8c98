using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
	private GameObject player;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With t = deltaTime * 0.1 (about 0.0017 at 60 fps), the background lags well behind the
		// player's x. y and z stay fixed.
		transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x, transform.position.y, transform.position.z), Time.deltaTime * 0.1f);
	}
}
