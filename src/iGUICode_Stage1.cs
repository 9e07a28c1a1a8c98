/*
 * Controls the in-level HUD: pause, options, restart, main menu and the game-over window. Start
 * finds the spawned player, then turns on either the joystick or the swipe input object according
 * to the saved control preference. Pausing sets Time.timeScale to 0 and the state to PAUSED;
 * resuming or buying health sets them back to 1 and PLAYING. When the game-over window opens, it
 * saves the best score, records the level name for AftermathScreen and switches to menu music.
 * Buying health spends coins and brings the level music back.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_Stage1 : MonoBehaviour
{
	public static iGUICode_Stage1 instance;


	[HideInInspector]public iGUI.iGUIRoot root1;
	[HideInInspector]public iGUI.iGUIButton btnPause;
	[HideInInspector]public iGUI.iGUIContainer containerGamepad;
	[HideInInspector]public iGUI.iGUIContainer containerLeft;
	[HideInInspector]public iGUI.iGUIButton btnLeft;
	[HideInInspector]public iGUI.iGUIButton btnRight;
	[HideInInspector]public iGUI.iGUIContainer containerRight;
	[HideInInspector]public iGUI.iGUIButton buttonSlash;
	[HideInInspector]public iGUI.iGUIButton buttonSpecial;
	[HideInInspector]public iGUI.iGUIWindow wndPause;
	[HideInInspector]public iGUI.iGUIWindow wndGameOver;
	[HideInInspector]public iGUI.iGUIButton btnResume;
	[HideInInspector]public iGUI.iGUIButton btnOptions;
	[HideInInspector]public iGUI.iGUIButton btnRestart;
	[HideInInspector]public iGUI.iGUIButton btnMainmenu;
	[HideInInspector]public iGUI.iGUIWindow wndOptions;
	[HideInInspector]public iGUI.iGUIButton btnOptionsSave;
	[HideInInspector]public iGUI.iGUIButton btnGameOverGetHealth;
	[HideInInspector]public iGUI.iGUIButton btnGameOverExitGame;
	[HideInInspector]public iGUI.iGUIFloatHorizontalSlider sliderMusicVolume;
	[HideInInspector]public iGUI.iGUIFloatHorizontalSlider sliderEffectsVolume;
	[HideInInspector]public iGUI.iGUISwitch switchGameControlDevice;
	[HideInInspector]public iGUI.iGUIImage imgHowToPlay;
	[HideInInspector]public iGUI.iGUILabel lblScore;
	[HideInInspector]public iGUI.iGUILabel lblActiveHealth;
	[HideInInspector]public iGUI.iGUILabel lblActiveEndurance;
	[HideInInspector]public iGUI.iGUILabel lblGameOverInformation;
	[HideInInspector]public iGUI.iGUILabel lblHazardComing;
	[HideInInspector]public iGUI.iGUILabel lblCheckPoint;
	[HideInInspector]public iGUI.iGUIImage BgSelectLevel;
	[HideInInspector]public iGUI.iGUIImage BgSelectLevelAlt;
	[HideInInspector]public iGUI.iGUIImage BgDojo;
	[HideInInspector]public iGUI.iGUIImage BgDojoAlt;

	private PlayerScript playerscript;
	/// <summary>
	/// Reset to false in Start each time the level loads.
	/// </summary>
	public bool btnGetHealthClicked;

	/// <summary>
	/// Found by name in Start, and afterwards switched so that exactly one of these and swipe is
	/// active.
	/// </summary>
	private GameObject joystick;
	private GameObject swipe;

	public static iGUICode_Stage1 getInstance()
	{
		return instance;
	}

	/// <summary>
	/// Keeps the first live instance; a later copy destroys its own GameObject.
	/// </summary>
	void Awake()
	{
		if ((instance != null) && (instance != this))
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this;
	}

	void Start()
	{
		// Unity names instantiated objects with a "(Clone)" suffix, so the name must match the
		// spawned player exactly or Find returns null.
		playerscript = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)").GetComponent<PlayerScript>();

		btnGetHealthClicked = false;

		// btnRestart_Click sets this to true before reloading; Start resets it once the level has
		// loaded.
		GameController.Instance.sceneRestarted = false;

		joystick = GameObject.Find("_JoystickPrefab");
		swipe = GameObject.Find("_SwipePrefab");

		// Any stored value other than "swipe" selects the joystick.
		if(GameController.Instance.GetGameControlDevicePrefs() == "swipe")
		{
			swipe.SetActive(true);
			joystick.SetActive(false);
		}
		else
		{
			joystick.SetActive(true);
			swipe.SetActive(false);
		}
			

		switchGameControlDevice.setEnabled(false);

	}

	public void imgHowToPlay_Click(iGUI.iGUIImage caller)
	{
		// Dismissing the how-to-play image sets the game state to PLAYING.
		imgHowToPlay.setEnabled(false);
		StateManager.state = GameState.PLAYING;
	}

	public void btnPause_Click(iGUI.iGUIButton caller)
	{
		wndPause.setEnabled(true);
		// The best score is saved on every pause, keyed by player, current scene name and
		// difficulty, so it is stored before any choice made from the pause menu.
		ScoreManager.Instance.SaveBestScorePrefsByLevel_PlayerName(GameController.Instance.getPlayerName(),Application.loadedLevelName,GameController.Instance._difficulty);
		// A timeScale of 0 freezes scaled time. btnResume_Click and btnGameOverGetHealth_Click set
		// it back to 1.
		Time.timeScale = 0;
		StateManager.state = GameState.PAUSED;
	}

	public void btnResume_Click(iGUI.iGUIButton caller)
	{
		wndPause.setEnabled(false);
		StateManager.state = GameState.PLAYING;
		Time.timeScale = 1;
	}

	public void btnOptions_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		wndPause.setEnabled(false);
		wndOptions.setEnabled(true);
	}

	public void btnOptionsSave_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.Instance.setMusicVolume(sliderMusicVolume.value);
		GameController.Instance.setEffectsVolume(sliderEffectsVolume.value);
		
		GameController.Instance.SaveSoundPrefs();
		// Switch on means swipe, the same mapping that wndOptions_Enable uses. The choice is saved
		// and applied at once, without reloading the scene.
		if(switchGameControlDevice.value == true)
		{
			GameController.Instance.SaveGameControlDevicePrefs("swipe");
			joystick.SetActive(false);
			swipe.SetActive(true);
		}
		else
		{
			GameController.Instance.SaveGameControlDevicePrefs("joystick");
			joystick.SetActive(true);
			swipe.SetActive(false);
		}
		// Goes back to the pause window, and time stays frozen because nothing here changes
		// timeScale.
		wndOptions.setEnabled(false);
		wndPause.setEnabled(true);

	}

	public void btnRestart_Click(iGUI.iGUIButton caller)
	{
		// Reloads the current scene through Loading and marks the restart with sceneRestarted =
		// true.
		GameController.nextScene = Application.loadedLevelName;
		GameController.Instance.sceneRestarted = true;
		SoundEffectManager.Instance.PlayButtonsSound();
		Application.LoadLevel("Loading");
	}
	
	public void btnMainmenu_Click(iGUI.iGUIButton caller)
	{
		ScoreManager.Instance.setTotalCoins(ScoreManager.Instance.getTotalCoins());
		StateManager.menuState = MenuState.LEVELRESTART_OLABILIR;
		SoundEffectManager.Instance.StopMusicSound();
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.nextScene = "MenuScreen";
		Application.LoadLevel("Loading");
	}

	public void wndPause_Enable(iGUI.iGUIWindow caller)
	{
		// Each time the pause window opens, the state is set to PAUSED and the player and spy move
		// sounds are stopped.
		StateManager.state = GameState.PAUSED;
		SoundEffectManager.Instance.StopPlayerMoveSound();
		SoundEffectManager.Instance.StopSpyMoveSound();
	}

	public void wndOptions_Enable(iGUI.iGUIWindow caller)
	{
		SoundEffectManager.Instance.StopPlayerMoveSound();
		SoundEffectManager.Instance.StopSpyMoveSound();
		sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
		sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
		// A stored value other than "swipe" or "joystick" leaves the switch as it was.
		switch (GameController.Instance.GetGameControlDevicePrefs())
		{
		case "swipe" : 
		{
			switchGameControlDevice.setValue(true,false);
			break;
		}
		case "joystick" : 
		{
			switchGameControlDevice.setValue(false,false);
			break;
		}
		}



	}

	public void wndGameOver_Enable(iGUI.iGUIWindow caller)
	{
		// Re-enabled on every game over, and btnGameOverGetHealth_Click disables it again after
		// one purchase.
		btnGameOverGetHealth.setEnabled(true);

		SoundEffectManager.Instance.PlayHurtPlayerSound();
		SoundEffectManager.Instance.StopPlayerMoveSound();
		SoundEffectManager.Instance.StopSpyMoveSound();
	
		ScoreManager.Instance.SaveBestScorePrefsByLevel_PlayerName(GameController.Instance.getPlayerName(),Application.loadedLevelName,GameController.Instance._difficulty);

		// Recorded here so that AftermathScreen's results and its re-fight button use the level
		// that just ended.
		GameController.Instance.levelNameToAftermathScreen = Application.loadedLevelName;

		if(SoundEffectManager.Instance.musicAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.StopMusicSound();
		}

		SoundEffectManager.Instance.PlayMenuMusicSound();

		btnPause.passive = true;

		

	}

	public void btnGameOverExitGame_Click(iGUI.iGUIButton caller)
	{

		GameController.nextScene = "AftermathScreen";
		Application.LoadLevel("Loading");

	}

	public void btnGameOverGetHealth_Click(iGUI.iGUIButton caller)
	{
		// Health rises by 3 and healthValueInCoinsMultiplier is incremented before removeCoins
		// runs, so any read of the multiplier inside removeCoins sees the raised value.
		HealthManager.Instance.addPlayerCurrentHealthInGame(3);
		GameController.Instance.healthValueInCoinsMultiplier++;
		ScoreManager.Instance.removeCoins(GameController.Instance.getPlayerName());

		btnPause.passive = false;
		wndGameOver.setEnabled(false);
		Time.timeScale = 1;
		StateManager.state = GameState.PLAYING;
		btnGameOverGetHealth.setEnabled(false);

		// Level music restarts only if it is silent, and the menu music started by
		// wndGameOver_Enable is stopped.
		if(!SoundEffectManager.Instance.musicAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.PlayMusicSound();
		}
		SoundEffectManager.Instance.StopMenuMusicSound();

	}
}
