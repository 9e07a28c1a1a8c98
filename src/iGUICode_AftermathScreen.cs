/*
 * Runs the results screen shown after a level ends, plus its menu buttons. Awake keeps one live
 * instance that getInstance returns. Start restarts menu music only if it is silent. Only when the
 * loaded scene is AftermathScreen does Start fill the results label from values GameController and
 * ScoreManager kept from the finished level, then set the clan emblem sprites. Every scene change
 * writes GameController.nextScene first and then loads the Loading scene. The options window marks
 * other buttons passive while it is open, and closing it clears those flags.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_AftermathScreen : MonoBehaviour
{
	[HideInInspector]public iGUI.iGUIPanel panel1;
	[HideInInspector]public iGUI.iGUIContainer container1;
	[HideInInspector]public iGUI.iGUIRoot root1;
	[HideInInspector]public iGUI.iGUIButton btnExit;
	/// <summary>
	/// Set to true only by btnExit_Click, just before the level stored in
	/// levelNameToAftermathScreen is loaded again through the Loading scene.
	/// </summary>
	public bool btnReFightPressed;
	[HideInInspector]public iGUI.iGUIButton btnOptions;
	[HideInInspector]public iGUI.iGUIButton btnPlay;
	[HideInInspector]public iGUI.iGUIWindow wndOptions;
	[HideInInspector]public iGUI.iGUIButton btnOptionsSave;
	[HideInInspector]public iGUI.iGUIFloatHorizontalSlider sliderMusicVolume;
	[HideInInspector]public iGUI.iGUIFloatHorizontalSlider sliderEffectsVolume;
	[HideInInspector]public iGUI.iGUIWindow wndQuit;
	[HideInInspector]public iGUI.iGUIButton btnNo;
	[HideInInspector]public iGUI.iGUIButton btnYes;
	[HideInInspector]public iGUI.iGUIButton btnGetFreeGamesOnExit;
	[HideInInspector]public iGUI.iGUILabel lblConclusion;
	[HideInInspector]public iGUI.iGUIButton btnMainMenu;
	[HideInInspector]public iGUI.iGUIPanel pnlDisable;
	[HideInInspector]public iGUI.iGUILabel lblCoins;
	[HideInInspector]public iGUI.iGUIImage imgCoins;

	/// <summary>
	/// Both emblem objects are looked up by name in Start, so PlaceClanSymbols only works after
	/// Start has found them in the scene.
	/// </summary>
	GameObject ImgCurrentClanSymbol;
	GameObject ImgBestClanSymbol;
	public Sprite[] sprites; //clan starts from 1, array starts from 0, so that we have to subtract 1 from Clan number when using below.
	/// <summary>
	/// Shown for the current emblem when its id is 0 or below; the best emblem has no such fallback
	/// and keeps the sprite from the scene.
	/// </summary>
	public Sprite spriteZero;

	private static iGUICode_AftermathScreen instance;
	/// <summary>
	/// Unity's != treats a destroyed object as null, so an instance left from an unloaded scene is
	/// replaced. A second live copy destroys its whole GameObject instead.
	/// </summary>
	private void Awake()
	{
		if ((instance != null) && (instance != this))
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this;
	}
	
	public static iGUICode_AftermathScreen getInstance()
	{
		return instance;
	}

	public void Start()
	{
		ImgCurrentClanSymbol = GameObject.Find("ImgCurrentClanSymbol");
		ImgBestClanSymbol = GameObject.Find("ImgBestClanSymbol");

		// Music that is already playing keeps going rather than restarting from the start.
		if(!SoundEffectManager.Instance.menuMusicAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.PlayMenuMusicSound();
		}
	


		// The MenuScreen case does nothing; the results and emblem work runs only for
		// AftermathScreen.
		switch(Application.loadedLevelName)
		{
			case("MenuScreen"):
			{
			break;

			}
		
			case("AftermathScreen"):
			{
			string aftermath_level_name = GameController.Instance.levelNameToAftermathScreen;
			string aftermath_difficulty = GameController.Instance._difficulty;

			// Cleared first because the next lines append with +=. For example, a time of 42, 17
			// kills and a best of 20 give "Time : 42\nKills     : 17\nBest Kills : 20".
			lblConclusion.label.text = string.Empty;

			lblConclusion.label.text += "Time : " + GameController.Instance.levelActiveEnduranceTime  + "\n";
			lblConclusion.label.text += "Kills     : " + ScoreManager.Instance.currentScoreToAftermath ;
			// The best score is keyed by player name, level name and difficulty; the level name is
			// the one the game-over window stored in levelNameToAftermathScreen.
			lblConclusion.label.text += "\nBest Kills : " + ScoreManager.Instance.getBestScoreByLevel_PlayerName(GameController.Instance.getPlayerName(), aftermath_level_name,aftermath_difficulty);

			lblCoins.label.text = "You Have " + ScoreManager.Instance.getTotalCoins() +" Coins !";

			// Passes the total read on the line above straight back to setTotalCoins.
			ScoreManager.Instance.setTotalCoins(ScoreManager.Instance.getTotalCoins());

			PlaceClanSymbols();

			break;
			}

		}

	}

	private void PlaceClanSymbols()
	{
		SpriteRenderer best_sr = ImgBestClanSymbol.GetComponent<SpriteRenderer>();

		// The best emblem changes only when its id is above 0; otherwise the sprite set in the
		// scene stays. For example, id 3 uses sprites[2].
		if(GameController.Instance.bestClanSymbolId > 0)
		{
			best_sr.sprite = sprites[GameController.Instance.bestClanSymbolId - 1];
		}

		SpriteRenderer current_sr = ImgCurrentClanSymbol.GetComponent<SpriteRenderer>();

		// Unlike the best emblem, the current emblem always gets a sprite. For example, id 2 uses
		// sprites[1] and id 0 uses spriteZero. Ids above sprites.Length would index past the
		// array.
		if(GameController.Instance.currentClanSymbolToAftermath > 0)
		{
			current_sr.sprite = sprites[GameController.Instance.currentClanSymbolToAftermath - 1];
		}
		else
		{
			current_sr.sprite = spriteZero;
		}
	}

	/// <summary>
	/// Same move to MenuScreen as btnMainMenu_Click, but StateManager.menuState is left as it is.
	/// </summary>
	public void btnMain_Click(iGUI.iGUIButton caller)
	{
		caller.setScale(1.3f);
		GameController.nextScene = "MenuScreen";
		SoundEffectManager.Instance.PlayEffectsSound();
		// nextScene is assigned before LoadLevel, so its value is already in place when the
		// Loading scene starts.
		Application.LoadLevel("Loading");
	}

	public void btnMainMenu_Click(iGUI.iGUIButton caller)
	{
		caller.setScale(1.3f);
		StateManager.menuState = MenuState.LEVELRESTART_OLABILIR;
		GameController.nextScene = "MenuScreen";
		SoundEffectManager.Instance.PlayEffectsSound();
		Application.LoadLevel("Loading");
	}

	public void btnPlay_Click(iGUI.iGUIButton caller)
	{
		caller.setScale(1.7f);
		SoundEffectManager.Instance.PlayEffectsSound();
		GameController.nextScene = "PlayerSelectScreen";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Opening options closes the quit window, loads both sliders from the stored volumes, and
	/// marks exit and play as passive until btnOptionsSave_Click clears them.
	/// </summary>
	public void btnOptions_Click(iGUI.iGUIButton caller)
	{
		btnExit.setScale(1);
		wndQuit.setEnabled(false);
		SoundEffectManager.Instance.PlayButtonsSound();
		wndOptions.setEnabled(true);
		sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
		sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
		btnExit.passive = true;
		btnPlay.passive = true;
	}
	
	/// <summary>
	/// The slider values become the new volumes and SaveSoundPrefs stores them. Closing the window
	/// then makes options, play and exit respond again.
	/// </summary>
	public void btnOptionsSave_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.Instance.setMusicVolume(sliderMusicVolume.value);
		GameController.Instance.setEffectsVolume(sliderEffectsVolume.value);

		GameController.Instance.SaveSoundPrefs();

		wndOptions.setEnabled(false);
		btnOptions.passive = false;
		btnPlay.passive = false;
		btnExit.passive = false;
	}


	/// <summary>
	/// Loads the level recorded when the game-over window opened again. sceneRestarted is set to
	/// false and the menu state to INTHEMENU.
	/// </summary>
	public void btnExit_Click(iGUI.iGUIButton caller)
	{
		GameController.nextScene = GameController.Instance.levelNameToAftermathScreen;
		GameController.Instance.sceneRestarted = false;
		StateManager.menuState = MenuState.INTHEMENU;
		btnReFightPressed = true;
		SoundEffectManager.Instance.PlayButtonsSound();
		Application.LoadLevel("Loading");
	}

	public void btnNo_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		wndQuit.setEnabled(false);
		btnOptions.passive = false;
		btnPlay.passive = false;
		btnExit.passive = false;
	}
	
	public void btnYes_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		
		// PlayerPrefs.Save writes pending preference changes to disk before Application.Quit ends
		// the app.
		PlayerPrefs.Save();
		Application.Quit();
	}

	/// <summary>
	/// Opening and closing the quit window both put exit and options back to scale 1.
	/// </summary>
	public void wndQuit_Enable(iGUI.iGUIWindow caller)
	{
		btnExit.setScale(1f);
		btnOptions.setScale(1f);
	}

	public void wndQuit_Disable(iGUI.iGUIWindow caller)
	{
		btnExit.setScale(1f);
		btnOptions.setScale(1f);
	}

	/// <summary>
	/// The sliders are reloaded from the stored volumes each time the window is enabled.
	/// </summary>
	public void wndOptions_Enable(iGUI.iGUIWindow caller)
	{
		sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
		sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
	}
}
