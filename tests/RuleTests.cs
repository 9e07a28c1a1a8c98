/*
 * Each test boots a fresh game through Play with its own prefs file, reaches the menu or a level,
 * then changes manager state directly or types commands and asserts on managers, GUI text, the
 * loaded scene or saved PlayerPrefs. Play.Start resets the static game and menu state first, and
 * the assembly turns off parallel runs, so tests that share the static singletons run one at a
 * time.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths the jobs rest on, and slips mended in play.</summary>
public class RuleTests
{
	[Fact]
	public void LevelAndDifficultyComeFromThePanelAndItsButton()
	{
		Menu();
		GameController game = GameController.Instance;
		// Each panel lookup also sets _difficulty and the counts, so the asserts after each call
		// check that call alone.
		Assert.Equal("Tea House", game.getLevelNameFromLevelPanel(1, 2));
		Assert.Equal("Hard", game._difficulty);
		Assert.Equal(2, game.getLevelEnemyCount());
		Assert.Equal(2, game.spyCount);
		Assert.Equal(3, game.getLevelWeaponCountToThrow());
		Assert.Equal("Ninja Swamp", game.getLevelNameFromLevelPanel(2, 7));
		Assert.Equal("Medium", game._difficulty);
		Assert.Equal(1, game.getLevelEnemyCount());
		Assert.Equal(2, game.getLevelWeaponCountToThrow());
		Assert.Equal("Training Room", game.getLevelNameFromLevelPanel(5, 0));
		Assert.Equal(1, game.getLevelWeaponCountToThrow());
	}

	[Fact]
	public void HardEnemyThrowsVolleysOfThreeThatHomeIn()
	{
		Level();
		Spawn("Enemy", 30, 5);
		Do("wait 5.5");
		// Weapons still in the scene plus health lost, taken as 5 minus Health, must total three.
		// A thrown weapon then counts once, whether it hit or is still flying.
		Assert.Equal(3, Object.FindObjectsOfType(typeof(WeaponScript)).Length + 5 - Health);
	}

	[Fact]
	public void SecondGameOverOffersNoHealthWhenCoinsFallShort()
	{
		Level();
		HealthManager.Instance.addPlayerCurrentHealthInGame(-5);
		// The first game over is bought off with the health button. The second, with 40 added to
		// the score, must show the shortage message and refuse the click.
		Do("wait 0.1", "click btnGameOverGetHealth", "wait 0.1");
		HealthManager.Instance.addPlayerCurrentHealthInGame(-3);
		ScoreManager.Instance.addCurrentScore(40);
		Do("wait 0.1");
		Assert.Equal("You Don't Have Enough Health to Fight !", Text("lblGameOverInformation"));
		Assert.Equal("btnGameOverGetHealth is disabled\n", Do("click btnGameOverGetHealth"));
		Do("click btnGameOverExitGame", "wait 0.1");
		Assert.Equal("AftermathScreen", Application.loadedLevelName);
	}

	[Fact]
	public void BestClanIsKeptOnlyWhenHigher()
	{
		Level();
		// The far position records clan 3 as best. The nearer one then sets the current clan to 1,
		// which must not overwrite the stored 3.
		Fighter.transform.position = new Vector3(149.91f, -2, 9);
		Do("wait 0.1");
		Fighter.transform.position = new Vector3(49.91f, -2, 9);
		Do("wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerJin_Training Room_HardbestClanSymbol"));
		Assert.Equal(1, GameController.Instance.currentClanSymbolToAftermath);
	}

	[Fact]
	public void CuttingWindowClosesAfterItsDuration()
	{
		Level();
		// Cutting is still on at 0.45 s and off by 0.55 s.
		Do("slash", "wait 0.45");
		Assert.True(GameController.isPlayerCutting);
		Do("wait 0.1");
		Assert.False(GameController.isPlayerCutting);
	}

	[Fact]
	public void UnknownFighterGetsTheDefaultHealthLastRead()
	{
		Menu();
		Assert.Equal(7, HealthManager.Instance.getPlayerDefaultHealth("PlayerMugen"));
		Assert.Equal(7, HealthManager.Instance.getPlayerDefaultHealth("Nobody"));
	}

	[Fact]
	public void HowToPlayStaysHiddenOnTheSecondLaunch()
	{
		Start(true);
		// Saving before the second Start, which reuses the same Prefs file, lets the reboot read a
		// launch count of 1.
		PlayerPrefs.SetInt("oyunaGirisSayisi", 1);
		PlayerPrefs.Save();
		Start(true, Prefs);
		Do("wait 3.5");
		Enter("btnLevelEasy");
		Assert.False(E("imgHowToPlay").enabled);
		Assert.Equal(GameState.PLAYING, StateManager.state);
	}

	[Fact]
	public void BestKillsAreComparedWithTheRecordOfTheirOwnDifficulty()
	{
		Level("btnLevelEasy");
		ScoreManager.Instance.addCurrentScore(5);
		// Leaving through pause and the main menu ends the easy run before the hard one starts.
		// Each best score must land under its own difficulty's key.
		Do("click btnPause", "click btnMainmenu", "wait 0.1");
		Enter("btnLevelHard");
		ScoreManager.Instance.addCurrentScore(3);
		Do("click btnPause");
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerJin_Training Room_EasybestScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerJin_Training Room_HardbestScore"));
	}

	[Fact]
	public void AftermathShowsABestClanOfOne()
	{
		Level();
		// This is the position that gave clan 1 in the best-clan test.
		Fighter.transform.position = new Vector3(49.91f, -2, 9);
		HealthManager.Instance.addPlayerCurrentHealthInGame(-5);
		Do("wait 0.1", "click btnGameOverExitGame", "wait 0.1");
		Assert.Equal("clan1", GameObject.Find("ImgBestClanSymbol").GetComponent<SpriteRenderer>().sprite.name);
	}
}
