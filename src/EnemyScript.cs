/*
 * Drives one enemy. Its alpha pulses every frame. On a timer it jumps to a random spot near the
 * player, plays a throw animation and throws a burst of weapons whose count and spacing come from
 * GameController. A sword hit during a player cut splashes blood, adds a point and plays sounds.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour
{
	public bool  isVisible = true;
	
	private float 	currentTime;
	private float period = 4.0f;
	private float nextActionTime;
	private float fadeDuration = 1.0f;
	private GameObject bloodSplash;
			
	private float minx;
	private float maxx;
	private float miny;
	private float maxy;
	
	private float bufferFromBackgroundBounds = 0f;
	private float bufferFromBackgroundBottom = 1.5f;

	private Animator anim;
	private Animator animPlayer;
	private GameObject player;
	
	void Start ()
	{
		anim = gameObject.GetComponent<Animator>();
		animPlayer = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)").gameObject.GetComponent<Animator>();
		bloodSplash = GameObject.Find("BloodSplash");
		// With the default background height of 2.25, the enemy's y range is -0.75 to 2.25, which
		// keeps it 1.5 above the bottom edge.
		miny = -1 * GameController.Instance.getBgHeight() + bufferFromBackgroundBottom;
		maxy = GameController.Instance.getBgHeight() - bufferFromBackgroundBounds;
		currentTime = 0f;
		// The first jump comes after 2 to 4 seconds, and later ones every 4 seconds.
		nextActionTime = Random.Range(2f,period);
	}
	
	void Update ()
	{
		currentTime += Time.deltaTime; 
		// PingPong over one second makes alpha rise from 0 to 1 and fall back, so the enemy keeps
		// fading in and out.
		float intensity = Mathf.PingPong (Time.time, fadeDuration) / fadeDuration;
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,intensity);
		
		if (currentTime > nextActionTime ) 
		{
	        // it's time to do something
			anim.SetBool("weaponThrown",true);
	        nextActionTime = currentTime + period; 
			
			player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
	      	// Repositions within 10 units of the player's x at z 9; the player is looked up again
	      	// on each jump.
	      	transform.position = new Vector3(Random.Range(player.transform.position.x - 10f,player.transform.position.x + 10f), Random.Range(miny, maxy), 9f);
			
			// The interval is drawn once per burst, for example 0.4 to 0.6 seconds with the
			// default of 0.4.
			StartCoroutine(ThrowWeapon(GameController.Instance.getLevelWeaponCountToThrow(),Random.Range(GameController.Instance.getLevelWeaponThrowInterval(),GameController.Instance.getLevelWeaponThrowInterval() + 0.2f)));
			
	    }
	}
	
	IEnumerator ThrowWeapon(int weaponCount, float weaponThrowInterval)
	{
		for (int i = 0; i < weaponCount; i++)
		{
			// Each weapon spawns wherever the enemy stands at the moment it is thrown.
			GameObject weapon = (GameObject) Instantiate(Resources.Load("Weapon"),transform.position,Quaternion.identity);
			SoundEffectManager.Instance.PlayEnemyThrowSound();
			Destroy(weapon,5f);
	      	yield return new WaitForSeconds(weaponThrowInterval);
			// The throw animation flag is cleared only after the wait that follows the last
			// weapon.
			if(i == weaponCount -1)
			{
				anim.SetBool("weaponThrown",false);
			}
			
		}
	}
	
	void OnTriggerEnter(Collider carpilanNesne)
	{
		// Hits count only while the static GameController.isPlayerCutting flag is set. "Sword1"
		// and "Sword2" set a horizontal incoming direction on StateManager, and names containing
		// "SwordUp" set a vertical one.
		if(carpilanNesne.name == "Sword1" && GameController.isPlayerCutting)
		{
			StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
			BloodIsSplashingEnemy();
			ScoreManager.Instance.addCurrentScore(1);
			SoundEffectManager.Instance.PlayHurtSound();
		}
		else if(carpilanNesne.name == "Sword2" && GameController.isPlayerCutting)
		{
			StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
			BloodIsSplashingEnemy();
			ScoreManager.Instance.addCurrentScore(1); //add 1 score point to user score each time an enemy stabbed
			SoundEffectManager.Instance.PlayHurtSound();
		}
		else if(carpilanNesne.name.Contains("SwordUp") && GameController.isPlayerCutting)
		{
			StateManager.weaponComingDirection = WeaponComingDirection.VERTICAL;
			BloodIsSplashingEnemy();
			ScoreManager.Instance.addCurrentScore(1);
			SoundEffectManager.Instance.PlayHurtSound();
		}
	}
	
	void BloodIsSplashingEnemy()
	{
		// The alpha, 0.6 by default, and the scale below are set on the scene's BloodSplash object
		// itself, which serves as the template; the scale set after Instantiate therefore applies
		// to the next splash, not this one.
		bloodSplash.transform.renderer.material.color = new Color(0, 0, 0, GameController.Instance.bloodAlphaMiktari + 0.3f);
		// Turns y by -180 and z by a random angle so that successive splashes differ.
		Quaternion rotation = Quaternion.Euler(0,-180,Random.Range(0f, 355f));
		
		Instantiate(bloodSplash,new Vector3(transform.position.x, 0,transform.position.z - 0.3f),rotation);
		
		Vector3 bloodLocalScale = new Vector3(Random.Range(1f, 3.5f), Random.Range(1.5f, 3.5f), Random.Range(1.5f, 3.5f));
		bloodSplash.transform.localScale = bloodLocalScale;
		
		bloodSplash.transform.position = new Vector3(transform.position.x,0,transform.position.z);
		SoundEffectManager.Instance.PlayBloodSplashSound();
	}
}
