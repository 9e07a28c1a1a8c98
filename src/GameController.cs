/*
 * Persistent singleton holding the game settings and per-level tuning that other scripts read
 * through its getters: player prefab name, difficulty, enemy and weapon counts, background size
 * and sound volumes. Menu calls pick the player and the level, which also applies the difficulty
 * values. Volumes, player name, level, control device and the best clan symbol per player, level
 * and difficulty are stored in PlayerPrefs.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public static GameController Instance;
	public static float PlayerIsCuttingDuration = 0.5f;
	public float 					levelActiveEnduranceTime;
	public bool						isLevelHasSpy = false;
	/// <summary>
	/// Static flag read by EnemyScript; sword hits only count while it is true.
	/// </summary>
	public static bool				isPlayerCutting = false;
	public string					_difficulty;
	public float  					bufferFromBackgroundBounds = 0f;
	private float 					minx;
	private float 					maxx;
	private float 					miny;
	private float 					maxy;
	public int						healthValueInCoinsOfPlayer = 500;
	public int						healthValueInCoinsMultiplier = 1;
	private string					levelName;
	public string					levelNameToAftermathScreen;
	public string					difficultyToAftermathScreen;
	public static string			nextScene;
	public bool						sceneRestarted;
	private int						lastSelectedLevelID;
	
	public int						bestClanSymbolId;
	public int						currentClanSymbolToAftermath;

	public int 						enemyCount 				= 2;
	public float 					enemySpawnWait 			= 4f;
	public float 					enemyStartWait 			= 1f;
	public int 						spyCount 				= 1;
	public float 					spySpawnWait 			= 5.0f;
	public float 					spyStartWait 			= 1.0f;
	public float 					spySpawnWidth			= 10.0f;
	public float					spyFootstepLength 		= 0.05f;
	private float 					playerFootstepLength 	= 0.045f;
	private int 					weaponCountToThrow 		= 2;
	private float 					weaponThrowInterval 	= 0.4f;
	public float 					bloodAlphaMiktari		= 0.3f;
	private float 					bgWidthLevelType1		= 7.0f;
	private float 					bgHeightLevelType1		= 2.25f;
	private float 					musicVolume 			= 0.5f;
	private float 					effectsVolume			= 0.5f;
	private string 					playerName 				= "PlayerJin";
	public bool						KEYBOARD_IN_USE			= true;
	private string					gameControlDevice		= "swipe";
	string[] 						difficulty				= {"Easy","Medium","Hard"};
	
	void Awake ()
	{
		// A second copy created when a scene reloads destroys itself, so the first instance and
		// its values survive.
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			Instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}
	
	public float getFootstepLength()
	{
		return playerFootstepLength;
	}
	
	public void setFootstepLength(float newFootstepLength)
	{
		playerFootstepLength = newFootstepLength;
	}

	public float getBgWidth()
	{
		return bgWidthLevelType1;
	}
	
	public void setBgWidth(float newBgWidth)
	{
		bgWidthLevelType1 = newBgWidth;
	}
	
	public float getBgHeight()
	{
		return bgHeightLevelType1;
	}
	
	public void setBgHeight(float newBgHeight)
	{
		bgHeightLevelType1 = newBgHeight;
	}
	
	public float getMusicVolume()
	{
		return musicVolume;
	}
	
	public float getEffectsVolume()
	{
		return effectsVolume;
	}
	
	public void setMusicVolume(float newVolume)
	{
		musicVolume = newVolume;
		// Pushes the value to both music sources at once; it is not stored until SaveSoundPrefs
		// runs.
		SoundEffectManager.Instance.musicAudioSource.volume = musicVolume;
		SoundEffectManager.Instance.menuMusicAudioSource.volume = musicVolume;
	}
	
	public void setEffectsVolume(float newVolume)
	{
		effectsVolume = newVolume;
		// All effect sources share one volume.
		SoundEffectManager.Instance.effectsAudioSource.volume = effectsVolume;
		SoundEffectManager.Instance.playerCutAudioSource.volume = effectsVolume;
		SoundEffectManager.Instance.enemyThrowAudioSource.volume = effectsVolume;
		SoundEffectManager.Instance.bloodSplashAudioSource.volume = effectsVolume;
		SoundEffectManager.Instance.playerMoveAudioSource.volume = effectsVolume;
		SoundEffectManager.Instance.moveAudioSource.volume = effectsVolume;
	}
	
	public void SaveSoundPrefs()
	{
		PlayerPrefs.SetFloat("musicVolume",musicVolume);
		PlayerPrefs.SetFloat("effectsVolume",effectsVolume);
	}

	// Use this for initialization
	void Start ()
	{
		// Loads the stored volumes, or 0.5 when none exist, into the fields only; the audio
		// sources change when the setters run.
		musicVolume = PlayerPrefs.GetFloat("musicVolume",0.5f);
		effectsVolume = PlayerPrefs.GetFloat("effectsVolume",0.5f);
	}
	
	public string getSetPlayerNameFromPlayerPanel(int activePan)
	{
		// Panel 0 selects "PlayerJin" and panel 1 "PlayerMugen"; any other value keeps the current
		// name, which is still saved.
		switch(activePan)
		{
		case 0:
			playerName = "PlayerJin";
			break;
		case 1:
			playerName = "PlayerMugen";
			break;
		}
		
		SavePlayerNamePrefs();
		return playerName;
	}
	
	public string getPlayerName()
	{
		return playerName;
	}
	
	public string getDifficulty(int index)
	{
		// Index 0, 1 or 2 gives Easy, Medium or Hard; any other index throws
		// IndexOutOfRangeException.
		return difficulty[index];
	}
	
	void setDifficultyToLevel(string dif)
	{
		// Only these three names change the values; any other string leaves the previous counts in
		// place. Hard doubles the enemies and spies and throws three weapons per burst.
		switch(dif)
		{
		case "Easy":
			enemyCount = 1;
			spyCount = 1;
			weaponCountToThrow = 1;
			isLevelHasSpy = true;
			break;
		case "Medium":
			enemyCount = 1;
			spyCount = 1;
			weaponCountToThrow = 2;
			isLevelHasSpy = true;
			break;
		case "Hard":
			enemyCount = 2;
			spyCount = 2;
			weaponCountToThrow = 3;
			isLevelHasSpy = true;
			break;
		}
	}
	
	public string getLevelNameFromLevelPanel(int activePanel, int pressedLevelButton)
	{
		// Buttons 0 to 2 map to Easy, Medium and Hard, and the difficulty is applied before the
		// level name is chosen.
		switch (pressedLevelButton)
		{
		case 0:
			_difficulty = getDifficulty(0);
			break;
		case 1:
			_difficulty = getDifficulty(1);
			break;
		case 2:
			_difficulty = getDifficulty(2);
			break;	
		default:
			_difficulty = getDifficulty(1); //not pressed any button then set as normal(default) difficulty
			break;
		}
		
		setDifficultyToLevel(_difficulty);
		
		// Panels 0 to 2 name the three levels; any other panel gives Training Room.
		switch(activePanel)
		{
		case 0:
			return levelName = "Training Room";
		case 1:
			return levelName = "Tea House";
		case 2:
			return levelName = "Ninja Swamp";
		default:
			return levelName = "Training Room";
		}
	}
	
	/// <summary>
	/// This gives the same panel-to-name mapping without changing difficulty, and keeps the name
	/// for getLevelName.
	/// </summary>
	public string getLevelNameFromLevelPanel(int activePanel)
	{
		switch(activePanel)
		{
		case 0:
			return levelName = "Training Room";
		case 1:
			return levelName = "Tea House";
		case 2:
			return levelName = "Ninja Swamp";
		default:
			return levelName = "Training Room";
		}
	}
	
	public string getLevelName()
	{
		return levelName;
	}
	
	public int getLevelEnemyCount()
	{
		return enemyCount;
	}
	
	public int getLevelWeaponCountToThrow()
	{
		return weaponCountToThrow;
	}
	
	public float getLevelWeaponThrowInterval()
	{
		return weaponThrowInterval;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SaveGameControlDevicePrefs(string deviceName)
	{
		PlayerPrefs.SetString("gameControlDevice",deviceName);
		gameControlDevice = deviceName;
	}
	
	public string GetGameControlDevicePrefs()
	{
		// Reads the stored device, falling back to "joystick" rather than the field's initial
		// "swipe".
		gameControlDevice = PlayerPrefs.GetString("gameControlDevice","joystick");
		return gameControlDevice;
	}
	
	public void SavePlayerNamePrefs()
	{
		PlayerPrefs.SetString("playerName",playerName);
	}
	
	public void SaveLevelNamePrefs()
	{
		PlayerPrefs.SetString("levelName",levelName);
	}
	
	public void SaveLastSelectedLevelID(int lastSelected)
	{
		PlayerPrefs.SetInt("lastSelectedLevelID", lastSelected);
		lastSelectedLevelID = lastSelected;
	}
	
	public int GetLastSelectedLevelID()
	{
		// Falls back to level 0 when nothing has been saved.
		lastSelectedLevelID = PlayerPrefs.GetInt("lastSelectedLevelID", 0);
		return lastSelectedLevelID;
	}
	
	public int getBestClanSymbolIdByLevel_PlayerNameByID_Name()
	{
		// The key joins the player, the loaded scene name and the difficulty, for example
		// "PlayerJin_" + scene + "_Hard" + "bestClanSymbol"; a value of 0 means no clan reached.
		bestClanSymbolId = PlayerPrefs.GetInt(getPlayerName() + "_" + Application.loadedLevelName + "_" + _difficulty + "bestClanSymbol",0);
		return bestClanSymbolId;
	}
	
	public void SaveBestClanSymbolIDByLevel_PlayerNameByID_Name(string playerName, string levelName, string difficulty, int id)
	{
		// The current best is read with the current player, scene and difficulty, while the write
		// below uses the arguments; ClanSymbolColliderScript passes those same three values.
		bestClanSymbolId = getBestClanSymbolIdByLevel_PlayerNameByID_Name();
		
		// Only a higher clan number replaces the record. With a best of 12, id 15 stores 15 and id
		// 10 stores nothing, but the aftermath value becomes the id in both cases.
		if(id > bestClanSymbolId)
		{
			PlayerPrefs.SetInt(playerName + "_" + levelName + "_" + difficulty + "bestClanSymbol",id);
			bestClanSymbolId = id;
			
		}
		currentClanSymbolToAftermath = id;
	}
}
