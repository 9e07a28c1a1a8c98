/*
 * Holds the spawned player's Animator and forwards direction values 0 to 3 to its "Direction"
 * integer parameter.
 */
using UnityEngine;

public class AnimationStateController : MonoBehaviour {
	public static AnimationStateController Instance;
	public Animator animPlayer;
	
	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start ()
	{
		try
		{
			// The player is looked up by its clone name; if it is absent, the exception is
			// swallowed and animPlayer keeps its inspector value.
			animPlayer = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)").gameObject.GetComponent<Animator>();
		}
		catch(System.NullReferenceException)
		{
		}
	}
	
	public void sendIntValueToPlayerAnimation(int value)
	{
		// Values outside 0 to 3 match no case and are ignored.
		switch(value)
		{
		case 0:
				animPlayer.SetInteger("Direction",value);
				break;
		case 1:
				animPlayer.SetInteger("Direction",value);
				break;
		case 2:
				animPlayer.SetInteger("Direction",value);
				break;
		case 3:
				animPlayer.SetInteger("Direction",value);
				break;
		}
	}
}
