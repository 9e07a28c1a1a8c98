/*
 * At level start, clears the saga and sola unlock flags in PlayerPrefs. It then lays the 60
 * "GongCircle-N" objects out in 50-unit steps to the right of the origin and places copies at the
 * mirrored spots to the left, all at the player's height and depth.
 */
using UnityEngine;

public class ClanSymbolsControllerScript : MonoBehaviour {
	
	private GameObject player;
	
	public GameObject go_disarisi,go_1,go_2,go_3,go_4,go_5,go_6,go_7,go_8,go_9,go_10,go_11,go_12,go_13,go_14,go_15,go_16,go_17,go_18,go_19,go_20,go_21,go_22,go_23,go_24,go_25,go_26,go_27,go_28,go_29,go_30,go_31,go_32,go_33,go_34,go_35,go_36,go_37,go_38,go_39,go_40,go_41,go_42,go_43,go_44,go_45,go_46,go_47,go_48,go_49,go_50,go_51,go_52,go_53,go_54,go_55,go_56,go_57,go_58,go_59,go_60;
	
	int gongMesafesi = 50;

	// Use this for initialization
	void Awake ()
	{
	
	}
	
		// Use this for initialization
	void Start ()
	{
		player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
		LockAllClanSymbolsOnStartUp();
		GonglariYerlestir(1);
		// The left pass copies the gongs after the right pass has given them a trigger collider
		// and ClanSymbolColliderScript, so the copies carry both; reversing the order would leave
		// the left gongs without triggers.
		GonglariYerlestir(-1);
	}
	
	void LockAllClanSymbolsOnStartUp()
	{
		for(int i = 1; i <= 61; i++)
		{
			PlayerPrefs.SetInt("go_" + i + "_saga_unlocked", 0);
			PlayerPrefs.SetInt("go_" + i + "_sola_unlocked", 0);
		}
	}
	
	public void GonglariYerlestir(int yonuSagSol)
	{
		float px;
		float py = player.transform.position.y;
		float pz = player.transform.position.z;
		Vector3 localPosition;
		
		for(int c = 1; c <= 60; c++)
		{
			GameObject go = GameObject.Find("GongCircle-" + c);
			if(yonuSagSol > 0)
			{
				// For c = 3, px is 150 and the gong sits at x 149.91, 0.78 below the player; its
				// left copy lands at x -150.09.
				px = gongMesafesi * c;
				localPosition = new Vector3(px -0.09f, py - 0.78f, pz);
				go.transform.position = localPosition;
				BoxCollider bc = (BoxCollider) go.AddComponent(typeof(BoxCollider));
				bc.isTrigger = true;
				go.AddComponent<ClanSymbolColliderScript>();
			}
			else
			{
				px = gongMesafesi * c * -1;
				localPosition = new Vector3(px -0.09f, py - 0.78f, pz);
				Instantiate(go,localPosition,Quaternion.identity);
			}
			
		}	
	}
}
