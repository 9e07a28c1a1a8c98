using System.Linq;
using UnityEngine;
using iGUI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as example/ does, with prefs of its own, and types commands.</summary>
public static class Play
{
	public static string Prefs;

	public static void Start(bool touch = false, string prefs = null)
	{
		GameController.isPlayerCutting = false;
		StateManager.state = GameState.PLAYING;
		StateManager.menuState = MenuState.INTHEMENU;
		Prefs = prefs ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		Scenes.Boot(touch, Prefs);
	}

	public static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Program.Run));
	}

	public static void Menu(bool touch = false)
	{
		Start(touch);
		Do("wait 3.5");
	}

	/// <summary>From the menu to the level on the panel, by a difficulty button; no enemy or spy comes for a minute unless asked.</summary>
	public static void Level(string button = "btnLevelHard", bool calm = true, bool touch = false)
	{
		Menu(touch);
		if (calm) GameController.Instance.enemyStartWait = GameController.Instance.spySpawnWait = 60;
		Enter(button);
	}

	/// <summary>From the menu through player and level select into the level, by a difficulty button.</summary>
	public static void Enter(string button)
	{
		Do("click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1", "click " + button, "wait 0.1");
	}

	public static T Get<T>(string name = null) where T : Component
	{
		return Program.Find<T>(name);
	}

	public static iGUIElement E(string name) { return Get<iGUIElement>(name); }
	public static string Text(string name) { return E(name).label.text; }
	public static SoundEffectManager Sound { get { return SoundEffectManager.Instance; } }
	public static GameObject Fighter { get { return GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)"); } }
	public static int Health { get { return HealthManager.Instance.getCurrentHealthInGame(); } }
	public static int Kills { get { return ScoreManager.Instance.getCurrentScore(); } }

	public static GameObject Spawn(string prefab, float dx, float dy = 0)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab), Fighter.transform.position + new Vector3(dx, dy, 0), Quaternion.identity);
	}
}
