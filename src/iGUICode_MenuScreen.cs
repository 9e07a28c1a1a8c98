/*
 * Handles the GUI callbacks of the menu and aftermath screens. Play and main-menu buttons set
 * GameController.nextScene and load the Loading scene. The options window loads and saves the
 * volumes and the swipe or joystick choice, and the quit, how-to-play and free-coins buttons open
 * panels or act. Options, quit and how-to-play each open only when the other two are closed. Awake
 * keeps one instance and destroys later duplicates.
 */
using UnityEngine;

public class iGUICode_MenuScreen : MonoBehaviour
{

    /// <summary>
    /// HideInInspector keeps these public widget fields out of the Inspector while still
    /// serializing them.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIPanel panel1;
    [HideInInspector]
    public iGUI.iGUIContainer container1;
    [HideInInspector]
    public iGUI.iGUIRoot root1;
    [HideInInspector]
    public iGUI.iGUIButton btnExit;
    [HideInInspector]
    public iGUI.iGUIButton btnOptions;
    [HideInInspector]
    public iGUI.iGUIButton btnPlay;
    [HideInInspector]
    public iGUI.iGUIWindow wndOptions;
    [HideInInspector]
    public iGUI.iGUIButton btnOptionsSave;
    [HideInInspector]
    public iGUI.iGUIFloatHorizontalSlider sliderMusicVolume;
    [HideInInspector]
    public iGUI.iGUIFloatHorizontalSlider sliderEffectsVolume;
    [HideInInspector]
    public iGUI.iGUIWindow wndQuit;
    [HideInInspector]
    public iGUI.iGUIButton btnNo;
    [HideInInspector]
    public iGUI.iGUIButton btnYes;
    [HideInInspector]
    public iGUI.iGUIButton btnGetFreeGamesOnExit;
    [HideInInspector]
    public iGUI.iGUILabel lblConclusion;
    [HideInInspector]
    public iGUI.iGUIButton btnMainMenu;
    [HideInInspector]
    public iGUI.iGUILabel lblCoins;
    [HideInInspector]
    public iGUI.iGUILabel lblHowToPlay;
    [HideInInspector]
    public iGUI.iGUIPanel pnlHowToPlay;
    [HideInInspector]
    public iGUI.iGUIButton btnHowToPlay;
    [HideInInspector]
    public iGUI.iGUIButton btnFreeCoins;
    [HideInInspector]
    public iGUI.iGUIButton btnHowToPlayBack;
    [HideInInspector]
    public iGUI.iGUISwitch switchGameControlDevice;

    private static iGUICode_MenuScreen instance;

    void Awake()
    {
        // A second copy destroys its whole GameObject and returns, so getInstance keeps returning
        // the first.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
    }
    public static iGUICode_MenuScreen getInstance()
    {
        return instance;
    }

    public void Start()
    {
        
        // The never-sleep setting is global and stays after leaving this scene. Music starts only
        // if it is not already playing, so coming back here does not restart it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (!SoundEffectManager.Instance.menuMusicAudioSource.isPlaying)
        {
            SoundEffectManager.Instance.PlayMenuMusicSound();  
        }

        switch (Application.loadedLevelName)
        {
            // On MenuScreen the free-coins button and the control switch are disabled;
            // AftermathScreen leaves them as the scene sets them.
            case "MenuScreen":
                btnFreeCoins.passive = false;
                btnFreeCoins.setEnabled(false);
                switchGameControlDevice.setEnabled(false);
                break;
            case "AftermathScreen":
                break;

        }

    }

    #region "Normal Button Callbacks"

    public void btnMain_Click(iGUI.iGUIButton caller)
    {
        caller.setScale(1.5f);
        StateManager.menuState = MenuState.LEVELRESTART_OLABILIR;
        // nextScene is set before LoadLevel so it is in place when the Loading scene starts.
        GameController.nextScene = "MenuScreen";
        SoundEffectManager.Instance.PlayEffectsSound();
        Application.LoadLevel("Loading");
    }

    public void btnPlay_Click(iGUI.iGUIButton caller)
    {
        caller.setScale(2f);
        SoundEffectManager.Instance.PlayEffectsSound();
        GameController.nextScene = "PlayerSelectScreen";
        Application.LoadLevel("Loading");
    }

    public void btnOptions_Click(iGUI.iGUIButton caller)
    {
        // The window opens only when quit and how-to-play are closed. Play and Exit stay passive
        // until save or the window's disable callback frees them.
        if (wndQuit.enabled == false && pnlHowToPlay.enabled == false)
        {
            btnExit.setScale(1f);
            wndQuit.setEnabled(false);
            SoundEffectManager.Instance.PlayButtonsSound();
            wndOptions.setEnabled(true);
            sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
            sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
            btnExit.passive = true;
            btnPlay.passive = true;
        }
    }

    public void btnOptionsSave_Click(iGUI.iGUIButton caller)
    {
        SoundEffectManager.Instance.PlayButtonsSound();
        GameController.Instance.setMusicVolume(sliderMusicVolume.value);
        GameController.Instance.setEffectsVolume(sliderEffectsVolume.value);
        GameController.Instance.SaveSoundPrefs();

        // Switch on is saved as "swipe" and off as "joystick"; SwipeController checks for "swipe"
        // in Start to decide whether to set WALK.
        if (switchGameControlDevice.value == true)
        {
            GameController.Instance.SaveGameControlDevicePrefs("swipe");
        }
        else
        {
            GameController.Instance.SaveGameControlDevicePrefs("joystick");
        }
        wndOptions.setEnabled(false);
        btnOptions.passive = false;

        btnPlay.passive = false;
        btnExit.passive = false;
    }

    public void btnExit_Click(iGUI.iGUIButton caller)
    {
        if (wndOptions.enabled == false && pnlHowToPlay.enabled == false)
        {
            SoundEffectManager.Instance.PlayButtonsSound();
            wndQuit.setEnabled(true);
            btnOptions.passive = true;
            btnPlay.passive = true;
        }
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

        // PlayerPrefs.Save writes the saved volumes and control choice to disk before the app
        // quits.
        PlayerPrefs.Save();

        Application.Quit();
    }
    public void btnGetFreeGamesOnExit_Click(iGUI.iGUIButton caller)
    {
        SoundEffectManager.Instance.PlayButtonsSound();
       
        PlayerPrefs.Save();
       
    }
    #endregion

    #region "Windows Callbacks"
    public void wndQuit_Enable(iGUI.iGUIWindow caller)
    {
        btnExit.setScale(1f);
        btnOptions.setScale(1f);
        btnGetFreeGamesOnExit.setEnabled(false);

    }

    public void wndQuit_Disable(iGUI.iGUIWindow caller)
    {
        btnExit.setScale(1f);
        btnOptions.setScale(1f);
    }

    public void wndOptions_Enable(iGUI.iGUIWindow caller)
    {
        SoundEffectManager.Instance.StopPlayerMoveSound();
        SoundEffectManager.Instance.StopSpyMoveSound();

        // Values are reloaded from GameController on every enable, so slider changes that were
        // never saved are dropped.
        sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
        sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());

        // A stored value other than "swipe" or "joystick" leaves the switch unchanged.
        switch (GameController.Instance.GetGameControlDevicePrefs())
        {
            case "swipe":
                switchGameControlDevice.setValue(true, false);
                break; 
            case "joystick":
                switchGameControlDevice.setValue(false, false);
                break;
        }
    }

    public void wndOptions_Disable(iGUI.iGUIWindow caller)
    {
        // Closing options by any path frees Play and Exit; Options itself is not touched here.
        btnPlay.passive = false;
        btnExit.passive = false;
    }

    #endregion

    #region "NEW BUTTONS FOR STAR 26 MENU SCREEN"

    public void btnHowToPlay_Click(iGUI.iGUIButton caller)
    {
        // getInstance() is this object when it is the surviving instance, so these checks read its
        // own windows.
        if (getInstance().wndOptions.enabled == false && getInstance().wndQuit.enabled == false)
        {
            // The text is rebuilt from empty each time, so repeated opens do not append a second
            // copy.
            lblHowToPlay.label.text = string.Empty;

            lblHowToPlay.label.text += "AS A RONIN SAMURAI; \n";
            lblHowToPlay.label.text += "STAY ALIVE AND EARN COINS: Avoid and cut the Ninjas, Shurikens and Shinobis. Your blood color is Red, others' is Black \n\n";
            lblHowToPlay.label.text += "SEARCH TERRITORY OF JAPAN CLANS': Go and search Clan Gongs\n\n";
            lblHowToPlay.label.text += "COINS AND HEALTH: You have default health. The more coins you get, the more health you have\n\n";
            lblHowToPlay.label.text += "CONTROLS: Move right or left. Press slash/cut button to cut\n\n";
            lblHowToPlay.label.text += "SWIPE MODE: On/Off, Swipe the finger right-left \n";
            lblHowToPlay.label.text += "LEVELS: Each level has three difficulty level. Easy, Normal, Hard\n\n";
            lblHowToPlay.label.text += "WARNING: Small red indicator of topleft that indicates Shinobi is coming towards you";

            
            pnlHowToPlay.setEnabled(true);
            SoundEffectManager.Instance.PlayButtonsSound();

        }
    }

    public void btnHowToPlayBack_Click(iGUI.iGUIButton caller)
    {

        pnlHowToPlay.setEnabled(false);
        SoundEffectManager.Instance.PlayButtonsSound();



    }

    public void btnFreeCoins_Click(iGUI.iGUIButton caller)
    {
        // The button is set passive before the coin call, and only Start on MenuScreen sets it
        // back, so it serves one click per load of the scene.
        btnFreeCoins.passive = true;
        SoundEffectManager.Instance.PlayButtonsSound();
        ScoreManager.Instance.CalculateCoins(GameController.Instance.getPlayerName(), 50, 50.0f);


    }
    #endregion

}
