/*
 * Runs one level. Start resets or keeps the score, adds default health, swaps menu music for level
 * music, spawns the player, starts enemy spawning and marks the game PLAYING. Update, while not
 * paused, spawns spy waves on a random timer and refreshes the score and health labels. At zero
 * health it freezes time, pauses every object, banks coins and offers to buy health.
 */
using UnityEngine;
using System.Collections;

public class LevelController : MonoBehaviour 
{
	string Second;
	string MiliSec;
	
	float currentTime;
	float nextActionTime;
	public float period;
	
	int currentHealth;
	int defaultHealth;
	
	GameObject player;
	
	int scr;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		AdvertiseManager.Instance.setLevelaGirisSayisi();
		
		GameController.Instance.healthValueInCoinsMultiplier = 0;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Both the restart-possible and fresh start states clear the score and clan symbol count;
		// any other state adds 0 and keeps the carried score.
		if(StateManager.menuState == MenuState.LEVELRESTART_OLABILIR)
		{
			ScoreManager.Instance.resetCurrentScore();
			GameController.Instance.currentClanSymbolToAftermath = 0;
		}
		else if(StateManager.menuState == MenuState.LEVELSTART)
		{
			ScoreManager.Instance.resetCurrentScore();
			GameController.Instance.currentClanSymbolToAftermath = 0;
		}
		else
		{
			ScoreManager.Instance.addCurrentScore(0);
		}
		
		
		defaultHealth = HealthManager.Instance.getPlayerDefaultHealth(GameController.Instance.getPlayerName());
		// HealthManager survives scene loads, so current health carries over; only a scene that
		// was not restarted adds the stored default, which is 5 for PlayerJin or 7 for PlayerMugen
		// if nothing was saved.
		if(!GameController.Instance.sceneRestarted)
		{
			HealthManager.Instance.addPlayerCurrentHealthInGame(defaultHealth);	
		}
		this.StopAllCoroutines();
		SoundEffectManager.Instance.StopMenuMusicSound();
		SoundEffectManager.Instance.PlayMusicSound();
		SpawnPlayer();
		#region Main Level Management Section
		StartCoroutine(SpawnEnemy());
		period = GameController.Instance.spySpawnWait;
		currentTime = 0f;
		// The first spy wave comes between period and period+2.5 seconds in; later waves use a
		// 2-second spread.
		nextActionTime = Random.Range(period, period+2.5f); 
	
		#endregion
		
		StateManager.state = GameState.PLAYING;
		
		if(!GameController.Instance.KEYBOARD_IN_USE)
		{
			ShowHowToPlayScreen();
		}
	}
	
	//The show how to play screen will shown 1, 11, 21 ...
	private void ShowHowToPlayScreen()
	{
		if(AdvertiseManager.Instance.getOyunaGirisSayisi()%10 == 1)
		{
			iGUICode_Stage1.getInstance().imgHowToPlay.setEnabled(true);
			StateManager.state = GameState.PAUSED;
		}	
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
		if(StateManager.state != GameState.PAUSED)
		{
			currentTime += Time.deltaTime;
			// With period 4 and currentTime 10.3, the next wave comes between 14.3 and 16.3;
			// currentTime advances only while not paused.
			if (currentTime > nextActionTime )
			{
				nextActionTime = currentTime + Random.Range(period, period+2f);
				SpawnSpy();
			}
			
			scr = ScoreManager.Instance.getCurrentScore();
			iGUICode_Stage1.getInstance().lblScore.label.text = "KILLS: "+scr;
			
			currentHealth = HealthManager.Instance.getCurrentHealthInGame();
			iGUICode_Stage1.getInstance().lblActiveHealth.label.text = "HEALTH: "+currentHealth;
			
			
			GameController.Instance.levelActiveEnduranceTime = Mathf.RoundToInt(Time.timeSinceLevelLoad);
			iGUICode_Stage1.getInstance().lblActiveEndurance.label.text = string.Empty;
			
			
			// Setting PAUSED makes this block run once per death, because the outer check then
			// skips Update until the state changes.
			if(currentHealth <= 0 && StateManager.state == GameState.PLAYING)
			{
				Time.timeScale = 0;
				iGUICode_Stage1.getInstance().wndGameOver.setEnabled(true);
				StateManager.state = GameState.PAUSED;
				
				GameObject[] objects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		      	foreach(GameObject go in objects){
					go.SendMessage("OnPauseGame", null, SendMessageOptions.DontRequireReceiver);
				}
				
				// CalculateCoins adds 10 per kill to the stored total and saves it: 120 stored
				// plus 7 kills gives 190.
				int coins = ScoreManager.Instance.CalculateCoins(GameController.Instance.getPlayerName(), scr, GameController.Instance.levelActiveEnduranceTime);
				int healthValueInCoins = GameController.Instance.healthValueInCoinsOfPlayer * GameController.Instance.healthValueInCoinsMultiplier;
				
				// While the multiplier is still the 0 set in Start, the threshold is 0 and any
				// non-negative coin total enables the buy-health button.
				if(coins >= healthValueInCoins)
				{
					int healthValue = HealthManager.Instance.getHealthValueInReturnOfScore(ScoreManager.Instance.getTotalCoins());	
					iGUICode_Stage1.getInstance().btnGameOverGetHealth.enabled = true;
					iGUICode_Stage1.getInstance().lblGameOverInformation.label.text = "Game is Over ! \n You Have "+ScoreManager.Instance.getTotalCoins()+" Coins. Do You Want to Buy Health and Continue ?'";
				}
				else
				{
					iGUICode_Stage1.getInstance().lblGameOverInformation.label.text = "You Don't Have Enough Health to Fight !";
					iGUICode_Stage1.getInstance().btnGameOverGetHealth.enabled = false;
				}
			}
		}	
	}
	
	#region PAUSE/RESUME METHODS
	/// <summary>
	/// Raises the pause game event.
	/// </summary>
	private void OnPauseGame()
	{
	    StateManager.state = GameState.PAUSED;
	}
		
	/// <summary>
	/// Raises the resume game event.
	/// </summary>
	private void OnResumeGame()
	{
		StateManager.state = GameState.PLAYING;
	}
	
	#endregion
	
	#region SpawnPlayer
	
	/// <summary>
	/// Spawns the player.
	/// </summary>
	void SpawnPlayer()
	{
		GameObject Player = (GameObject)Instantiate(Resources.Load(GameController.Instance.getPlayerName()));
		Player.transform.position = new Vector3(0.15f,-2f,9f);
	}
	
	#endregion
	
	#region SPAWN SPY
	/// <summary>
	/// Spawns the spy.
	/// </summary>
	void SpawnSpy()
	{
    	for(int i=0; i < GameController.Instance.spyCount; i++)
		{
			GameObject Spy = (GameObject)Instantiate(Resources.Load("Spy"));
			player = GameObject.Find(GameController.Instance.getPlayerName()+"(Clone)");
			
			// A spy lands either in a 3-unit band starting spySpawnWidth left of the player or 5
			// to spySpawnWidth units right of it, turned 180 degrees; with the player at x 0 and
			// width 10, that is -10 to -7 or 5 to 10.
			if(Random.value >= 0.5f)
			{
				Spy.transform.position = new Vector3(Random.Range((player.transform.position.x-GameController.Instance.spySpawnWidth),
																	player.transform.position.x-GameController.Instance.spySpawnWidth + 3f), Spy.transform.position.y, 9f);
			}
			else
			{
				Spy.transform.position = new Vector3(Random.Range(player.transform.position.x + 5, player.transform.position.x + GameController.Instance.spySpawnWidth), Spy.transform.position.y, 9f);
				Spy.transform.rotation = Quaternion.identity;
				Spy.transform.Rotate(Vector3.up*180);
			}
			Destroy(Spy, 25f);
		}	
	}
	
	#endregion
	

	#region SPAWN ENEMY
	/// <summary>
	/// Spawns the enemy.
	/// </summary>
	/// <returns>
	/// The enemy.
	/// </returns>
	IEnumerator SpawnEnemy()
	{
		yield return new WaitForSeconds(GameController.Instance.enemyStartWait);
		
		for(int i=0; i < GameController.Instance.getLevelEnemyCount(); i++)
		{
			Instantiate(Resources.Load("Enemy"));
			
			// Gaps vary by up to one second either side of enemySpawnWait, so 3 gives 2 to 4
			// seconds; the enemy count is read again on each pass.
			yield return new WaitForSeconds(Random.Range(GameController.Instance.enemySpawnWait-1f,GameController.Instance.enemySpawnWait+ 1f));
		}
	}
	
	#endregion
}
