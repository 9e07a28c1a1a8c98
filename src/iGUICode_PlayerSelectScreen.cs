/*
 * One component serves both PlayerSelectScreen and LevelSelectScreen, and Start branches on the
 * loaded scene name. On the player screen, the index of the player slide panel is mapped to a
 * player name whose default health is shown. On the level screen, the active level panel index,
 * together with a pressed difficulty id, is turned by GameController into the scene to load next.
 * Prev and next buttons wrap the index around the panel's itemCount. Scene changes set nextScene
 * and load Loading, and the slide panel actions in iGUI_levelSelect reach this class through
 * getInstance.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_PlayerSelectScreen : MonoBehaviour
{
	[HideInInspector]public iGUI.iGUIRoot root1;
	[HideInInspector]public iGUI.iGUILabel labelPlayerSelect;
	[HideInInspector]public iGUI.iGUISlidePanel slidePanelPlayerSelect;
	[HideInInspector]public iGUI.iGUIPanel panelJin;
	[HideInInspector]public iGUI.iGUIPanel panelMugen;
	[HideInInspector]public iGUI.iGUIButton buttonGoLevel;
	[HideInInspector]public iGUI.iGUIButton buttonBack;
	[HideInInspector]public iGUI.iGUIButton btnPlayerSelectNext;
	[HideInInspector]public iGUI.iGUIButton btnPlayerSelectPrev;
	[HideInInspector]public iGUI.iGUILabel labelJin;
	[HideInInspector]public iGUI.iGUILabel labelMugen;
	[HideInInspector]public iGUI.iGUILabel lblPlayerInfo;
	[HideInInspector]public iGUI.iGUILabel lblHealth;
	[HideInInspector]public iGUI.iGUILabel labelLevelSelect;
	[HideInInspector]public iGUI.iGUISlidePanel slidePanelLevelSelect;
	[HideInInspector]public iGUI.iGUIPanel panelLevel1;
	[HideInInspector]public iGUI.iGUIPanel panelLevel2;
	[HideInInspector]public iGUI.iGUIButton buttonGoInLevel;
	[HideInInspector]public iGUI.iGUIButton buttonGoPlayerBack;
	[HideInInspector]public iGUI.iGUIButton btnLevelSelectNext;
	[HideInInspector]public iGUI.iGUIButton btnLevelSelectPrev;
	[HideInInspector]public iGUI.iGUILabel lblBestScore;
	[HideInInspector]public iGUI.iGUIImage imageLevel1;
	[HideInInspector]public iGUI.iGUIImage imageLevel2;
	[HideInInspector]public iGUI.iGUIImage imageLevel3;
	[HideInInspector]public iGUI.iGUIButton btnLevelEasy;
	[HideInInspector]public iGUI.iGUIButton btnLevelNormal;
	[HideInInspector]public iGUI.iGUIButton btnLevelHard;
	/// <summary>
	/// Public and static so that the slide panel actions can call the display methods through
	/// getInstance.
	/// </summary>
	public static iGUICode_PlayerSelectScreen instance;
	/// <summary>
	/// Easy, normal and hard pass 0, 1 and 2 to GoInLevel, which pairs the id with the active level
	/// panel.
	/// </summary>
	public void btnLevelEasy_Click(iGUI.iGUIButton caller)
	{
		GoInLevel(0);
	}

	public void btnLevelNormal_Click(iGUI.iGUIButton caller)
	{
		GoInLevel(1);
	}

	public void btnLevelHard_Click(iGUI.iGUIButton caller)
	{
		GoInLevel(2);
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
		if(Application.loadedLevelName == "LevelSelectScreen")
		{
			SoundEffectManager.Instance.StopMusicSound();
			// Reopens the panel that buttonGoInLevel_Click last saved, before the best score for
			// it is shown.
			slidePanelLevelSelect.setActivePanel(GameController.Instance.GetLastSelectedLevelID());
			DisplayBestScoreInLevelSelect();
		}
		if(Application.loadedLevelName == "PlayerSelectScreen")
		{
			SoundEffectManager.Instance.StopMusicSound();
			DisplayHealthInPlayerSelect();
			DisplayTotalCoinsInPlayerSelect();
		}
	}
	
	public static iGUICode_PlayerSelectScreen getInstance()
	{
		return instance;
	}


	public void buttonBack_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.nextScene = "MenuScreen";
		Application.LoadLevel("Loading");
	}

	public void DisplayBestScoreInLevelSelect()
	{
		// The best score is keyed by the current player name, the level name of the active panel
		// and the stored difficulty.
		lblBestScore.label.text =   "BEST KiLLS:  " + ScoreManager.Instance.getBestScoreByLevel_PlayerName(GameController.Instance.getPlayerName(), GameController.Instance.getLevelNameFromLevelPanel(slidePanelLevelSelect.activePanel),GameController.Instance._difficulty); 
	}

	public void DisplayHealthInPlayerSelect()
	{
		int activePlayerPanel = slidePanelPlayerSelect.activePanel;

		// The panel index, not the stored player name, decides which name is passed to the health
		// lookup.
		string activePlayerName = GameController.Instance.getSetPlayerNameFromPlayerPanel(activePlayerPanel); 

		int activePlayerDefaultHealth = HealthManager.Instance.getPlayerDefaultHealth(activePlayerName);

		lblHealth.label.text = "HEALTH : " + activePlayerDefaultHealth;
	}
	public void DisplayTotalCoinsInPlayerSelect()
	{
		lblPlayerInfo.label.text = " COINS :  " + ScoreManager.Instance.getTotalCoins();
	}

	/// <summary>
	/// Wraps backwards. For example, with 3 panels index 0 goes to 2, and index 2 goes to 1.
	/// </summary>
	public void btnPlayerSelectPrev_Click(iGUI.iGUIButton caller)
	{
	
		if(slidePanelPlayerSelect.activePanel!=0)
		{
			slidePanelPlayerSelect.setActivePanel(slidePanelPlayerSelect.activePanel-1);
		}
		
		else
		{
			slidePanelPlayerSelect.setActivePanel(getInstance().slidePanelPlayerSelect.itemCount-1);
		}


		// Health is refreshed after the panel changes, so the label matches the new index.
		DisplayHealthInPlayerSelect();
		PlayerDisableCheck();
	}

	public void btnPlayerSelectNext_Click(iGUI.iGUIButton caller)
	{

		// Wraps forwards. For example, with 2 panels index 1 goes back to 0.
		if(slidePanelPlayerSelect.activePanel!=getInstance().slidePanelPlayerSelect.itemCount-1)
		{
			slidePanelPlayerSelect.setActivePanel(slidePanelPlayerSelect.activePanel+1);
		}
		
		else
		{
			slidePanelPlayerSelect.setActivePanel(0);
		}


		DisplayHealthInPlayerSelect();
		PlayerDisableCheck();
	}

	/// <summary>
	/// Runs after each prev or next click. It disables the go-to-level button while
	/// GameController's player name is PlayerMugen and enables it otherwise.
	/// </summary>
	public void PlayerDisableCheck()
	{
		if(GameController.Instance.getPlayerName() == "PlayerMugen")
		{
			buttonGoLevel.setEnabled(false);
		}

		else
		{
			buttonGoLevel.setEnabled(true);
		}
	}

	public void btnLevelSelectNext_Click(iGUI.iGUIButton caller)
	{
		
		// Same forward wrap as the player panel, applied to the level panel.
		if(slidePanelLevelSelect.activePanel!=getInstance().slidePanelLevelSelect.itemCount-1)
		{
			slidePanelLevelSelect.setActivePanel(slidePanelLevelSelect.activePanel+1);
		}
		
		else
		{
			slidePanelLevelSelect.setActivePanel(0);
		}

		// Here the label is refreshed through ScoreManager.DisplayBestScore, whereas Start and the
		// slide action call DisplayBestScoreInLevelSelect.
		ScoreManager.Instance.DisplayBestScore();
	}


	public void btnLevelSelectPrev_Click(iGUI.iGUIButton caller)
	{
		if(slidePanelLevelSelect.activePanel!=0)
		{
			slidePanelLevelSelect.setActivePanel(slidePanelLevelSelect.activePanel-1);
		}
		
		else
		{
			slidePanelLevelSelect.setActivePanel(getInstance().slidePanelLevelSelect.itemCount-1);
		}

		ScoreManager.Instance.DisplayBestScore();
	}


	public void buttonGoLevel_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayEffectsSound();

		GameController.nextScene = "LevelSelectScreen";

		Application.LoadLevel("Loading");
	}

	public void buttonGoPlayerBack_Click(iGUI.iGUIButton caller)
	{
		SoundEffectManager.Instance.PlayEffectsSound();

		GameController.nextScene = "PlayerSelectScreen";

		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Only the active level panel picks the scene here; buttonGoInLevel_Click calls this after
	/// saving that panel index.
	/// </summary>
	private void GoInLevel()
	{
		SoundEffectManager.Instance.PlayDrawSwordSound();
		GameController.nextScene = GameController.Instance.getLevelNameFromLevelPanel(getInstance().slidePanelLevelSelect.activePanel);
		
		Application.LoadLevel("Loading");
	}
	

	private void GoInLevel(int pressedLevelID)
	{
		SoundEffectManager.Instance.PlayDrawSwordSound();
		// The difficulty id goes to getLevelNameFromLevelPanel along with the active level panel.
		GameController.nextScene = GameController.Instance.getLevelNameFromLevelPanel(getInstance().slidePanelLevelSelect.activePanel,pressedLevelID);

		Application.LoadLevel("Loading");
	}

	public void buttonGoInLevel_Click(iGUI.iGUIButton caller)
	{
		// Saved before leaving, so Start can reopen this panel on the next visit to
		// LevelSelectScreen.
		GameController.Instance.SaveLastSelectedLevelID(slidePanelLevelSelect.activePanel);
		GoInLevel();
	}
}
