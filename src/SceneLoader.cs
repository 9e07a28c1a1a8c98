using UnityEngine;


/// <summary>
/// Loading-scene bridge. It restores time scale, which game over sets to 0, then loads whatever
/// nextScene names.
/// </summary>
public class SceneLoader : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1.0f;
		
		Application.LoadLevel(GameController.nextScene);
	
	}
}
