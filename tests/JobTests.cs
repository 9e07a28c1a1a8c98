/*
 * Drives the game's scenes end to end through the helpers imported from Play. Start, Menu, Enter
 * and Level bring the game to a starting point, and Do plays text commands such as clicks, waits,
 * held keys, stick and swipe moves, slider settings and slide-panel changes. Each fact then reads
 * the result back through Unity-style lookups, the iGUI elements from E, label text from Text, the
 * shared Sound sources, PlayerPrefs and the game's singletons. Values that a scene reads are
 * written before the step that opens that scene. Do returns text, which is compared where a click
 * must be refused.
 */
using System.Linq;
using UnityEngine;
using iGUI;
using Xunit;
using static Play;

/// <summary>One test for each job in JOBS.md, through the scenes example/ builds.</summary>
public class JobTests
{
	[Fact]
	public void SplashFadesInThenTheLoadingSceneOpensTheMenu()
	{
		Start();
		Do("wait 0.5");
		// Game time moves only through Do's waits. At 0.5 s the splash is still loaded, its sound
		// is playing and its image's alpha is already past 0.1. After 2.6 s more, 3.1 s in all,
		// the loading scene has passed and the menu is open.
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.True(Sound.effectsAudioSource.isPlaying);
		Assert.True(GameObject.Find("img").GetComponent<Renderer>().material.color.a > 0.1f);
		Do("wait 2.6");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void MenuPlaysItsMusicAndBringsInTheKatana()
	{
		Menu();
		Assert.True(Sound.menuMusicAudioSource.isPlaying);
		Assert.False(Sound.musicAudioSource.isPlaying);
		Assert.True(Sound.bloodSplashAudioSource.isPlaying);
		Assert.Equal(Vector3.zero, GameObject.Find("katana").transform.position);
		Assert.False(E("btnFreeCoins").enabled);
		Assert.False(E("switchGameControlDevice").enabled);
	}

	[Fact]
	public void OptionsOpenWithTheStoredVolumesAndSaveThem()
	{
		Menu();
		Do("click btnOptions");
		Assert.True(E("wndOptions").enabled);
		// With no volume stored yet the slider shows 0.5. While the options window is open,
		// btnPlay refuses the click, and Do reports that as text.
		Assert.Equal(0.5f, ((iGUIFloatHorizontalSlider)E("sliderMusicVolume")).value);
		Assert.Equal("btnPlay is disabled\n", Do("click btnPlay"));
		Do("set sliderMusicVolume 0.8", "set sliderEffectsVolume 0.2", "click btnOptionsSave");
		Assert.Equal(0.8f, Sound.menuMusicAudioSource.volume);
		Assert.Equal(0.2f, Sound.effectsAudioSource.volume);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("musicVolume"));
		// The switch is left off here, so the save stores joystick as the control device.
		Assert.Equal("joystick", PlayerPrefs.GetString("gameControlDevice"));
		Assert.False(E("btnPlay").passive);

		Enter("btnLevelEasy");
		Do("click btnPause", "click btnOptions");
		Assert.Equal(0.8f, ((iGUIFloatHorizontalSlider)E("sliderMusicVolume")).value);
		((iGUISwitch)E("switchGameControlDevice")).value = true;
		// The switch value is set directly rather than by a click. The save then stores swipe,
		// swaps the joystick object for the swipe one and leaves the pause window open.
		Do("click btnOptionsSave");
		Assert.Equal("swipe", PlayerPrefs.GetString("gameControlDevice"));
		Assert.NotNull(GameObject.Find("_SwipePrefab"));
		Assert.Null(GameObject.Find("_JoystickPrefab"));
		Assert.True(E("wndPause").enabled);
	}

	[Fact]
	public void ExitAsksFirstAndYesSavesAndQuits()
	{
		Menu();
		Do("click btnExit");
		Assert.True(E("wndQuit").enabled);
		// While the quit window is open the options click has no effect, so only btnNo changes
		// anything.
		Do("click btnOptions", "click btnNo");
		Assert.False(E("wndOptions").enabled);
		Assert.False(E("wndQuit").enabled);
		Do("click btnExit", "click btnYes");
		Assert.True(Engine.quitRequested);
		// Yes requests a quit and writes the prefs file, which by then holds the launch counter.
		Assert.Contains("oyunaGirisSayisi", System.IO.File.ReadAllText(Prefs));
	}

	[Fact]
	public void HowToPlayOpensWithItsTextAndBackClosesIt()
	{
		Menu();
		Do("click btnHowToPlay");
		Assert.True(E("pnlHowToPlay").enabled);
		Assert.Contains("CONTROLS", Text("lblHowToPlay"));
		Do("click btnOptions", "click btnHowToPlayBack");
		Assert.False(E("wndOptions").enabled);
		Assert.False(E("pnlHowToPlay").enabled);
	}

	[Fact]
	public void PlayerSelectShowsCoinsAndHealthAndLocksMugen()
	{
		Menu();
		PlayerPrefs.SetInt("PlayerJin_coins", 120);
		Do("click btnPlay", "wait 0.1");
		Assert.Equal(" COINS :  120", Text("lblPlayerInfo"));
		Assert.Equal("HEALTH : 5", Text("lblHealth"));
		// Next moves to the second player, with health 7, whose Go button refuses the click. A
		// second Next wraps back to the first player, with health 5.
		Do("click btnPlayerSelectNext");
		Assert.Equal("HEALTH : 7", Text("lblHealth"));
		Assert.Equal("buttonGoLevel is disabled\n", Do("click buttonGoLevel"));
		Do("click btnPlayerSelectNext");
		Assert.Equal("HEALTH : 5", Text("lblHealth"));
		// Sliding to index 1 shows the same second player as Next did and plays the sword-draw
		// sound. Sliding back to 0 lets Go work again.
		Do("slide slidePanelPlayerSelect 1");
		Assert.Equal("HEALTH : 7", Text("lblHealth"));
		Assert.True(Sound.drawSwordAudioSource.isPlaying);
		Do("slide slidePanelPlayerSelect 0", "click buttonGoLevel", "wait 0.1");
		Assert.Equal("LevelSelectScreen", Application.loadedLevelName);
		Do("click buttonGoPlayerBack", "wait 0.1", "click buttonBack", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectWrapsShowsBestKillsAndReopensTheLastLevel()
	{
		Menu();
		GameController.Instance._difficulty = "Medium";
		PlayerPrefs.SetInt("PlayerJin_Tea House_MediumbestScore", 9);
		Do("click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1");
		// The first level shows 0, and Next moves to Tea House and shows the stored 9. Reaching
		// Tea House by sliding writes the same score in the other label format.
		Assert.Equal("BEST KiLLS:  0", Text("lblBestScore"));
		Do("click btnLevelSelectNext");
		Assert.Equal("Best Kills : 9", Text("lblBestScore"));
		// From index 1, the first Prev goes to 0 and the second wraps to 2, the last panel.
		Do("click btnLevelSelectPrev", "click btnLevelSelectPrev");
		Assert.Equal(2, ((iGUISlidePanel)E("slidePanelLevelSelect")).activePanel);
		Do("slide slidePanelLevelSelect 1");
		Assert.Equal("BEST KiLLS:  9", Text("lblBestScore"));
		Do("click buttonGoInLevel", "wait 0.1");
		Assert.Equal("Tea House", Application.loadedLevelName);
		// After a trip back to the menu and through the screens again, level select reopens on
		// index 1, the level played last.
		Do("click btnPause", "click btnMainmenu", "wait 0.1", "click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1");
		Assert.Equal(1, ((iGUISlidePanel)E("slidePanelLevelSelect")).activePanel);
		Do("click btnLevelEasy", "wait 0.1");
		Assert.Equal("Tea House", Application.loadedLevelName);
		Assert.Equal(1, GameController.Instance.getLevelWeaponCountToThrow());
	}

	[Fact]
	public void LevelStartSpawnsTheFighterThenEnemiesAndSpies()
	{
		Menu();
		GameController.Instance.spySpawnWidth = 40;
		Enter("btnLevelHard");
		// btnLevelHard from the menu opens Training Room and counts one level entry.
		Assert.Equal("Training Room", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levelaGirisSayisi"));
		Assert.Equal("KILLS: 0", Text("lblScore"));
		Assert.Equal("HEALTH: 5", Text("lblActiveHealth"));
		Assert.True(Sound.musicAudioSource.isPlaying);
		Assert.Equal(new Vector3(0.15f, -2, 9), Fighter.transform.position);
		// By 7.6 s there are two enemies and two spies. One enemy is within 10 units of the
		// fighter in x and no higher than 2.25, and either a weapon is present or one has already
		// cost health.
		Do("wait 7.6");
		EnemyScript[] enemies = Object.FindObjectsOfType(typeof(EnemyScript)).Cast<EnemyScript>().ToArray();
		Assert.Equal(2, enemies.Length);
		Assert.Contains(enemies, e => e.transform.position.y <= 2.25f && Mathf.Abs(e.transform.position.x - Fighter.transform.position.x) <= 10);
		Assert.True(Health < 5 || Object.FindObjectsOfType(typeof(WeaponScript)).Length > 0);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(SpyScript)).Length);
	}

	[Fact]
	public void TouchBuildShowsHowToPlayOnTheFirstLaunchUntilTapped()
	{
		// On a touch build's first launch the how-to-play image holds the game paused until it is
		// tapped.
		Level(touch: true);
		Assert.True(E("imgHowToPlay").enabled);
		Assert.Equal(GameState.PAUSED, StateManager.state);
		Do("click imgHowToPlay");
		Assert.False(E("imgHowToPlay").enabled);
		Assert.Equal(GameState.PLAYING, StateManager.state);
	}

	[Fact]
	public void ArrowKeysWalkTheFighterAndTheAnimatorFollows()
	{
		Level();
		Animator animator = Fighter.GetComponent<Animator>();
		// Starting at x 0.15, one second of RightArrow puts the fighter between 2.7 and 2.9, a
		// move of about 2.6 units.
		Do("hold RightArrow", "wait 1");
		Assert.InRange(Fighter.transform.position.x, 2.7f, 2.9f);
		Assert.Equal(1, animator.values["Direction"]);
		Do("release RightArrow", "wait 0.1");
		Assert.Equal(0, animator.values["Direction"]);
		// Two seconds back carry the fighter past its start. A rotation y of 1 means a 180-degree
		// turn about the up axis, since y is sin(90°).
		Do("hold LeftArrow", "wait 2");
		Assert.InRange(Fighter.transform.position.x, -2.6f, -2.5f);
		Assert.Equal(1, Fighter.transform.rotation.y, 3);
	}

	[Fact]
	public void TouchStickWalksTheFighterWithItsFootsteps()
	{
		Level(touch: true);
		Do("click imgHowToPlay", "stick right", "wait 1");
		Assert.True(Fighter.transform.position.x > 2);
		Assert.True(Sound.playerMoveAudioSource.isPlaying);
		Assert.Equal("playerMoveClips", Sound.playerMoveAudioSource.clip.name);
		Do("stick left", "wait 2");
		Assert.True(Fighter.transform.position.x < 0);
		Do("stick off", "wait 0.1");
		Assert.False(Sound.playerMoveAudioSource.isPlaying);
		Assert.Equal(0, Fighter.GetComponent<Animator>().values["Direction"]);
		Do("stick right", "wait 0.1");
		Assert.Equal(1, Fighter.GetComponent<Animator>().values["Direction"]);
	}

	[Fact]
	public void SwipeModeWalksByItselfAndASwipeTurnsAndSlashes()
	{
		Menu();
		PlayerPrefs.SetString("gameControlDevice", "swipe");
		GameController.Instance.enemyStartWait = GameController.Instance.spySpawnWait = 60;
		Enter("btnLevelEasy");
		// In swipe mode the fighter walks right with no input and passes x 2 within 0.9 s. A left
		// swipe then starts a cut with Direction 2, and 2 s later it walks left and has dropped
		// more than 2 units.
		Do("wait 0.9");
		float x = Fighter.transform.position.x;
		Assert.True(x > 2);
		Do("swipe left");
		Assert.True(GameController.isPlayerCutting);
		Assert.Equal(2, Fighter.GetComponent<Animator>().values["Direction"]);
		Do("wait 2");
		Assert.Equal(WalkDirection.LEFT, StateManager.walkDirection);
		Assert.True(Fighter.transform.position.x < x - 2);
	}

	[Fact]
	public void CameraBackgroundStageAndArrowsFollowTheFighter()
	{
		Level();
		GoPrevNextArrowsScript arrows = Get<GoPrevNextArrowsScript>();
		// After 3.5 s of walking right the next arrow is hidden and the camera and background have
		// moved to positive x. 3.7 s after release both arrows show again.
		Do("hold RightArrow", "wait 3.5");
		Assert.False(arrows.imgNext.active);
		Assert.InRange(Camera.main.transform.position.x, 1, 9);
		Assert.True(GameObject.Find("Background").transform.position.x > 0);
		Do("release RightArrow", "wait 3.7");
		Assert.True(arrows.imgNext.active && arrows.imgPrev.active);
		// Placing the fighter at x -25 moves Stage2 to -40 within one frame.
		Fighter.transform.position = new Vector3(-25, -2, 9);
		Do("wait 0.1");
		Assert.Equal(-40, GameObject.Find("Stage2").transform.position.x);
	}

	[Fact]
	public void WeaponThatReachesTheFighterCostsOneHealth()
	{
		Level();
		Spawn("Weapon", 2.5f);
		Do("wait 2");
		Assert.Equal(4, Health);
		Assert.Empty(Object.FindObjectsOfType(typeof(WeaponScript)));
		Assert.True(Sound.bloodSplashAudioSource.isPlaying);
	}

	[Fact]
	public void SlashKillsAWeaponAnEnemyAndASpyForOneKillEach()
	{
		Level();
		Spawn("Weapon", 2.5f);
		// The slash destroys the weapon for the first kill with a clash sound. The enemy and the
		// spy, each spawned just after a slash, add one kill each, and health stays at 5
		// throughout.
		Do("slash", "wait 1");
		Assert.Equal(1, Kills);
		Assert.True(Sound.weaponClashAudioSource.isPlaying);
		Assert.Empty(Object.FindObjectsOfType(typeof(WeaponScript)));
		Do("slash", "wait 0.1");
		Spawn("Enemy", 0.9f);
		Do("wait 0.1");
		Assert.Equal(2, Kills);
		Assert.True(Sound.hurtAudioSource.isPlaying);
		Do("slash", "wait 0.1");
		Spawn("Spy", -0.9f);
		Do("wait 0.1");
		Assert.Equal(3, Kills);
		Assert.Empty(Object.FindObjectsOfType(typeof(SpyScript)));
		Assert.Equal(5, Health);
	}

	[Fact]
	public void SpyWarnsWhileInRangeAndCostsHealthWhenItArrives()
	{
		Level();
		Spawn("Spy", -5);
		Do("wait 0.2");
		Assert.Equal("Warning !", Text("lblHazardComing"));
		Assert.True(Sound.moveAudioSource.isPlaying);
		Do("wait 2");
		Assert.Equal(4, Health);
		Assert.Equal("", Text("lblHazardComing"));
		Assert.False(Sound.moveAudioSource.isPlaying);
	}

	[Fact]
	public void ReachingAGongUnlocksItForThatSideAndNamesTheClan()
	{
		// Level() with no button plays on Hard, as the Hard keys read in these tests show.
		Level();
		Assert.Equal(120, Object.FindObjectsOfType(typeof(ClanSymbolColliderScript)).Length);
		Fighter.transform.position = new Vector3(49.91f, -2, 9);
		Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("go_1_saga_unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("go_1_sola_unlocked"));
		Assert.Equal("Reached clan1 Clan", Text("lblCheckPoint"));
		Assert.True(Sound.gongAudioSource.isPlaying);
		Fighter.transform.position = new Vector3(-3000.09f, -2, 9);
		Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("go_60_sola_unlocked"));
		Assert.Equal("Reached Last Clan clan60 ", Text("lblCheckPoint"));
		Assert.Equal(60, PlayerPrefs.GetInt("PlayerJin_Training Room_HardbestClanSymbol"));
	}

	[Fact]
	public void PauseFreezesTimeAndRestartKeepsTheHealth()
	{
		Level("btnLevelEasy");
		ScoreManager.Instance.addCurrentScore(4);
		// Pausing stops time and saves the Easy best score of 4 at once. Resume sets the time
		// scale back to 1.
		Do("click btnPause", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(E("wndPause").enabled);
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerJin_Training Room_EasybestScore"));
		Do("click btnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.PLAYING, StateManager.state);
		HealthManager.Instance.addPlayerCurrentHealthInGame(-2);
		Do("click btnPause", "click btnRestart", "wait 0.1");
		Assert.Equal("Training Room", Application.loadedLevelName);
		Assert.Equal(3, Health);
		Assert.Equal(1, Time.timeScale);
		Do("click btnPause", "click btnMainmenu", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.False(Sound.musicAudioSource.isPlaying);
		Assert.True(Sound.menuMusicAudioSource.isPlaying);
	}

	[Fact]
	public void GameOverBanksTheKillsAndSellsHealthForCoins()
	{
		Level();
		// At health 0 the seven kills bank as 70 coins, ten each, and the game-over window stops
		// time. Buying health then spends all 70 coins.
		ScoreManager.Instance.addCurrentScore(7);
		HealthManager.Instance.addPlayerCurrentHealthInGame(-5);
		Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(E("wndGameOver").enabled);
		Assert.Equal(70, PlayerPrefs.GetInt("PlayerJin_coins"));
		Assert.Equal(7, PlayerPrefs.GetInt("PlayerJin_Training Room_HardbestScore"));
		Assert.Contains("You Have 70 Coins", Text("lblGameOverInformation"));
		Do("click btnGameOverGetHealth", "wait 0.1");
		Assert.Equal(3, Health);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerJin_coins"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(E("wndGameOver").enabled);
		Assert.True(Sound.musicAudioSource.isPlaying);
	}

	[Fact]
	public void AftermathShowsTheRunAndReFightReplaysTheLevel()
	{
		Level("btnLevelNormal");
		ScoreManager.Instance.addCurrentScore(2);
		HealthManager.Instance.addPlayerCurrentHealthInGame(-5);
		Do("wait 0.1", "click btnGameOverExitGame", "wait 0.5");
		Assert.Equal("AftermathScreen", Application.loadedLevelName);
		// Exiting from game over opens the aftermath. There two kills give 20 coins at ten each,
		// and the time reads 0.
		Assert.Equal("Time : 0\nKills     : 2\nBest Kills : 2", Text("lblConclusion"));
		Assert.Equal("You Have 20 Coins !", Text("lblCoins"));
		Assert.Equal(new Vector3(-2, 1, 0), GameObject.Find("ImgCurrentClanSymbol").transform.position);
		Assert.Equal("spriteZero", GameObject.Find("ImgCurrentClanSymbol").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Sound.gongAudioSource.isPlaying);
		Do("click btnOptions", "set sliderEffectsVolume 0.3", "click btnOptionsSave");
		Assert.Equal(0.3f, Sound.playerCutAudioSource.volume);
		Do("click btnExit", "wait 0.1");
		Assert.Equal("Training Room", Application.loadedLevelName);
		// The level was entered with btnLevelNormal, and the replay keeps its difficulty name,
		// Medium.
		Assert.Equal("Medium", GameController.Instance._difficulty);
	}

	[Fact]
	public void EveryStartCountsALaunch()
	{
		Start();
		Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("oyunaGirisSayisi"));
		PlayerPrefs.Save();
		// Save writes the counter to the Prefs file and the second Start loads from that file, so
		// the count goes from 1 to 2.
		Start(prefs: Prefs);
		Do("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("oyunaGirisSayisi"));
	}

	[Fact]
	public void FreeCoinsStayDisabledOnTheMenuAndGiveFiveHundredOnce()
	{
		Menu();
		Assert.Equal("btnFreeCoins is disabled\n", Do("click btnFreeCoins"));
		iGUICode_MenuScreen menu = iGUICode_MenuScreen.getInstance();
		// Calling the handler directly skips the enabled check that the click goes through. The
		// handler grants 500 coins and makes the button passive, and a passive element takes no
		// input even when enabled.
		menu.btnFreeCoins_Click(menu.btnFreeCoins);
		Assert.Equal(500, ScoreManager.Instance.getTotalCoins());
		Assert.True(menu.btnFreeCoins.passive);
	}

	[Fact]
	public void SceneAuthorComponentsTurnFollowAndSortTheCamera()
	{
		Start();
		MouseLook look = new GameObject("look").AddComponent<MouseLook>();
		look.gameObject.AddComponent<Rigidbody>();
		CameraFollow follow = new GameObject("follow").AddComponent<CameraFollow>();
		follow.target = new GameObject("target").transform;
		follow.target.position = new Vector3(10, 5, 0);
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<CameraSortModeAyarlaScript>();
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 2);
		Do("wait 0.5");
		// After 0.5 s of mouse input the object has turned to 90 degrees about y and to 300 about
		// x. 300 is -60 as eulerAngles reports it, in the 0 to 360 range.
		Assert.InRange(look.transform.localEulerAngles.y, 89.9f, 90.1f);
		Assert.InRange(look.transform.localEulerAngles.x, 299.9f, 300.1f);
		Assert.True(look.rigidbody.freezeRotation);
		Assert.InRange(follow.transform.position.x, 3, 9.9f);
		Assert.Equal(0, follow.transform.position.y);
		Assert.Equal(TransparencySortMode.Orthographic, camera.transparencySortMode);
	}
}
