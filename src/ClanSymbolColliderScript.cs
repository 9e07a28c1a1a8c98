/*
 * Trigger script on the gong markers. When the player touches one, the clan number is parsed from
 * the object's name and the side reached is flagged in PlayerPrefs. The best clan for the current
 * player, level and difficulty is then updated, and the check point label is set.
 */
using UnityEngine;

public class ClanSymbolColliderScript : MonoBehaviour
{
	
	private GameObject player;
	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
	}
	
	void OnTriggerEnter(Collider carpilanNesne)
	{
		if(carpilanNesne.name.Contains("Player"))
		{
			// Takes the text after the first dash and drops "(Clone)", so "GongCircle-12(Clone)"
			// gives 12; a name without that pattern makes int.Parse throw.
			string gameObjectName = transform.gameObject.name.Substring(transform.gameObject.name.IndexOf("-") + 1);
			gameObjectName = gameObjectName.Replace("(Clone)", string.Empty);
			
			SetClanSettings(int.Parse(gameObjectName), transform.gameObject);
			SendClanTerritoryReachMessageToUser(transform.gameObject);
		}
	}
	
	void SetClanSettings(int c, GameObject go)
	{
		// The side is judged from the player's x, not the gong's: a positive x sets the "saga"
		// key, and zero or negative sets the "sola" key.
		if(player.transform.position.x > 0)
		{
			if(PlayerPrefs.GetInt("go_" + c + "_saga_unlocked", 0) == 0)
			{
				PlayerPrefs.SetInt("go_" + c + "_saga_unlocked", 1);
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("go_" + c + "_sola_unlocked", 0) == 0)
			{
				PlayerPrefs.SetInt("go_" + c + "_sola_unlocked", 1);
			}
		}
		
		SoundEffectManager.Instance.PlayGongSound();
		GameController.Instance.SaveBestClanSymbolIDByLevel_PlayerNameByID_Name(GameController.Instance.getPlayerName(),Application.loadedLevelName, GameController.Instance._difficulty, c);
	}
	
	void SendClanTerritoryReachMessageToUser(GameObject go)
	{
		// Names containing "-60" mark the farthest gong and get a different message.
		if(go.name.Contains("-60"))
		{     
			iGUICode_Stage1.getInstance().lblCheckPoint.label.text = "Reached Last Clan " + go.GetComponent<SpriteRenderer>().sprite.name + " ";
		}
		else
		{
			iGUICode_Stage1.getInstance().lblCheckPoint.label.text = "Reached " + go.GetComponent<SpriteRenderer>().sprite.name + " Clan";
		}
	}
}
