// The host's part, which Unity's editor and player do for the real game: each scene's objects by
// the names the game loads, the prefabs for Resources.Load, and blank, named placeholders for art
// and sound. Widgets, audio sources and clips come from the fields that name them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using iGUI;

public static class Scenes
{
	/// <summary>
	/// Each of these names maps to the same Level builder, so all three levels start with the same
	/// objects.
	/// </summary>
	public static readonly string[] Levels = { "Training Room", "Tea House", "Ninja Swamp" };
	/// <summary>
	/// Splash reads this to set GameController.KEYBOARD_IN_USE, so a touch build starts with the
	/// keyboard off.
	/// </summary>
	static bool touchBuild;

	/// <summary>A new start of the game, at its first scene, with the prefs kept in that file.</summary>
	public static void Boot(bool touch, string prefsFile)
	{
		touchBuild = touch;
		// Reset comes first because it destroys every object and clears the prefabs; the scene
		// table itself is not cleared, and the entries below overwrite it on each Boot.
		Engine.Reset();
		PlayerPrefs.Load(prefsFile);
		Engine.scenes["Splash"] = Splash;
		Engine.scenes["Loading"] = Loading;
		Engine.scenes["MenuScreen"] = Menu;
		Engine.scenes["PlayerSelectScreen"] = PlayerSelect;
		Engine.scenes["LevelSelectScreen"] = LevelSelect;
		Engine.scenes["AftermathScreen"] = Aftermath;
		foreach (string level in Levels) Engine.scenes[level] = Level;
		// Prefabs must come after Engine.Reset, which would otherwise empty Engine.prefabs again.
		Prefabs();
		// Loading runs the Splash builder at once; the objects' Start methods run on the first
		// Engine.Step.
		Engine.Load("Splash");
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// A null parent leaves the object at the top level; Prefabs relies on this for its root boxes.
	/// </summary>
	static GameObject Child(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	static GameObject Picture(string name, string spriteName)
	{
		SpriteRenderer r = Add<SpriteRenderer>(name);
		// The sprite carries only a name; nothing is drawn.
		r.sprite = new Sprite { name = spriteName };
		return r.gameObject;
	}

	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size)
	{
		GameObject go = Child(name, parent, position);
		BoxCollider box = go.AddComponent<BoxCollider>();
		// A trigger box lets Engine.Triggers send OnTriggerEnter when it overlaps another box.
		box.isTrigger = true;
		box.size = size;
		return go;
	}

	static void Path(string name, Vector3 from, Vector3 to)
	{
		iTweenPath path = Add<iTweenPath>(name);
		// The path is named twice, once as the object's name and once as pathName.
		path.pathName = name;
		path.nodes.Add(from);
		path.nodes.Add(to);
	}

	/// <summary>The windows and panels that hold other elements, each before the fields it holds.</summary>
	static readonly string[][] Holders = {
		new[] { "wndOptions", "btnOptionsSave", "sliderMusicVolume", "sliderEffectsVolume", "switchGameControlDevice" },
		new[] { "wndQuit", "btnNo", "btnYes", "btnGetFreeGamesOnExit" },
		new[] { "pnlHowToPlay", "lblHowToPlay", "btnHowToPlayBack" },
		new[] { "wndPause", "btnResume", "btnOptions", "btnRestart", "btnMainmenu" },
		new[] { "wndGameOver", "lblGameOverInformation", "btnGameOverGetHealth", "btnGameOverExitGame" },
	};

	/// <summary>A screen's code-behind beside its iGUIRoot, with an element for each field that holds one,
	/// or only for the fields from first to last where the scene holds no more.</summary>
	static T Screen<T>(string first = null, string last = null) where T : MonoBehaviour
	{
		// The root and the code-behind share one object, and every element becomes its child.
		GameObject go = new GameObject(typeof(T).Name);
		iGUIRoot root = go.AddComponent<iGUIRoot>();
		T code = go.AddComponent<T>();
		Dictionary<string, iGUIElement> elements = new Dictionary<string, iGUIElement>();
		// With no first, elements are made from the first field on; a null last matches no field
		// name, so they continue to the end.
		bool held = first == null;
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			object value = null;
			// held turns on at the field named first and off after the field named last, so only
			// the fields between them, in the order GetFields returns, get elements.
			if (f.Name == first) held = true;
			// The iGUIRoot field is filled whether or not held is on.
			if (f.FieldType == typeof(iGUIRoot)) value = root;
			else if (held && typeof(iGUIElement).IsAssignableFrom(f.FieldType))
			{
				iGUIElement e = (iGUIElement)Child(f.Name, go.transform, Vector3.zero).AddComponent(f.FieldType);
				// Windows, pnlHowToPlay and imgHowToPlay start disabled and every other element
				// starts enabled, so Show lists no window as open until the game enables one.
				e.enabled = !(e is iGUIWindow || f.Name == "pnlHowToPlay" || f.Name == "imgHowToPlay");
				// Elements are kept by field name for the reparenting below; an element field
				// outside first..last stays null.
				value = elements[f.Name] = e;
			}
			else if (f.FieldType == typeof(Sprite)) value = new Sprite { name = f.Name };
			else if (f.FieldType == typeof(Sprite[]))
			{
				// Sixty sprites named clan1 to clan60, the same count as the GongCircle pictures
				// that Level makes.
				Sprite[] clans = new Sprite[60];
				for (int c = 0; c < clans.Length; c++) clans[c] = new Sprite { name = "clan" + (c + 1) };
				value = clans;
			}
			if (value != null) f.SetValue(code, value);
			if (f.Name == last) held = false;
		}
		foreach (string[] holder in Holders)
			for (int i = 1; i < holder.Length && elements.ContainsKey(holder[0]); i++)
				if (elements.ContainsKey(holder[i])) elements[holder[i]].transform.parent = elements[holder[0]].transform;
		return code;
	}

	static void Splash()
	{
		Add<GameController>("GameController").KEYBOARD_IN_USE = !touchBuild;
		SoundEffectManager sounds = Add<SoundEffectManager>("SoundEffectManager");
		foreach (FieldInfo f in typeof(SoundEffectManager).GetFields())
		{
			// Each public AudioSource field gets its own child source, named after the field.
			if (f.FieldType == typeof(AudioSource)) f.SetValue(sounds, Child(f.Name, sounds.transform, Vector3.zero).AddComponent<AudioSource>());
			// Each clip array holds a single clip one second long, so a sound that does not loop
			// shows as playing for one second of real time.
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(sounds, new[] { new AudioClip(f.Name, 1) });
		}
		Add<HealthManager>("HealthManager");
		Add<ScoreManager>("ScoreManager");
		Add<AdvertiseManager>("AdvertiseManager");
		Screen<iGUICode_SplashScreen>();
		Add<SplashToMenu>("SplashToMenu").img = Picture("img", "splash");
	}

	static void Loading()
	{
		Add<SceneLoader>("SceneLoader");
		Screen<iGUICode_Loading>();
	}

	static void Menu()
	{
		Screen<iGUICode_MenuScreen>();
		Add<MenuLevelController>("MenuLevelController");
		Add<iTweenMenuScreenKatanaMove>("iTweenMenuScreenKatanaMove");
		Picture("katana", "katana");
		// The katana's path runs from x = -10 to the origin.
		Path("KatanaIn", new Vector3(-10, 0, 0), Vector3.zero);
	}

	/// <summary>iGUICode_PlayerSelectScreen serves both select scenes; each holds only its own half of the fields.</summary>
	static void PlayerSelect()
	{
		// Only the fields from labelPlayerSelect to lblHealth get elements, so
		// slidePanelLevelSelect stays null in this scene.
		iGUICode_PlayerSelectScreen screen = Screen<iGUICode_PlayerSelectScreen>("labelPlayerSelect", "lblHealth");
		screen.slidePanelPlayerSelect.itemCount = 2;
		screen.slidePanelPlayerSelect.gameObject.AddComponent<iGUIslidePanelPlayerAction>();
	}

	static void LevelSelect()
	{
		iGUICode_PlayerSelectScreen screen = Screen<iGUICode_PlayerSelectScreen>("labelLevelSelect", "btnLevelHard");
		// Three items, the same count as Levels holds.
		screen.slidePanelLevelSelect.itemCount = 3;
		screen.slidePanelLevelSelect.gameObject.AddComponent<iGUIslidePanelLevelAction>();
	}

	static void Aftermath()
	{
		Screen<iGUICode_AftermathScreen>();
		Add<iTweenMenuScreenKatanaMove>("iTweenMenuScreenKatanaMove");
		Picture("ImgCurrentClanSymbol", "blank");
		Picture("ImgBestClanSymbol", "blank");
		Path("ClanSymbolIn1", new Vector3(-10, 1, 0), new Vector3(-2, 1, 0));
		Path("ClanSymbolIn2", new Vector3(10, 1, 0), new Vector3(2, 1, 0));
	}

	/// <summary>LevelController comes first: its Start spawns the fighter that the other scripts look up.</summary>
	static void Level()
	{
		Add<LevelController>("LevelController");
		Add<AnimationStateController>("AnimationStateController");
		Screen<iGUICode_Stage1>();
		JoystickController joystick = Add<JoystickController>("_JoystickPrefab");
		// The joystick's ctrl is the TouchController that the stick and slash commands in Program
		// find.
		joystick.ctrl = joystick.gameObject.AddComponent<TouchController>();
		Add<SwipeController>("_SwipePrefab");
		Camera camera = Add<Camera>("Main Camera");
		// The camera stands 10 units back along z from the scene's origin.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.gameObject.AddComponent<CameraSortModeAyarlaScript>().cam = camera;
		Picture("Background", "background").AddComponent<BackgroundScript>();
		Add<ClanSymbolsControllerScript>("ClanSymbols");
		for (int c = 1; c <= 60; c++) Picture("GongCircle-" + c, "clan" + c);
		StageMoveController stage = Add<StageMoveController>("StageMoveController");
		stage.Stage1 = Picture("Stage1", "stage");
		// Stage1 sits at the origin with its edge points 20 units to each side.
		stage.Stage1_Kenar1 = Child("Stage1_Kenar1", stage.Stage1.transform, new Vector3(-20, 0, 0));
		stage.Stage1_Kenar2 = Child("Stage1_Kenar2", stage.Stage1.transform, new Vector3(20, 0, 0));
		stage.Stage2 = Picture("Stage2", "stage");
		// At x = 40, Stage2's left edge point (40 - 20 = 20) falls at the same world x as Stage1's
		// right edge point (0 + 20).
		stage.Stage2.transform.position = new Vector3(40, 0, 0);
		stage.Stage2_Kenar1 = Child("Stage2_Kenar1", stage.Stage2.transform, new Vector3(-20, 0, 0));
		stage.Stage2_Kenar2 = Child("Stage2_Kenar2", stage.Stage2.transform, new Vector3(20, 0, 0));
		GoPrevNextArrowsScript arrows = Add<GoPrevNextArrowsScript>("GoPrevNextArrows");
		arrows.imgNext = Add<GUITexture>("imgNext");
		arrows.imgPrev = Add<GUITexture>("imgPrev");
		Picture("BloodSplash", "blood");
		Picture("explosion_enemy", "explosion");
	}

	/// <summary>The swords stand in front of, behind and above the fighter's own box, so a slash reaches first.</summary>
	static void Prefabs()
	{
		foreach (string name in new[] { "PlayerJin", "PlayerMugen" })
		{
			// The fighter's box spans x from -0.3 to 0.3 and y from -0.8 to 0.8.
			GameObject player = Box(name, null, Vector3.zero, new Vector3(0.6f, 1.6f, 1));
			player.AddComponent<PlayerScript>();
			player.AddComponent<Animator>();
			// Sword1 spans x from 0.3 to 1.5; Overlap needs 0.9 * 2 = 1.8 < 0.6 + 1.2 = 1.8, which
			// fails, so a fighter's own swords never overlap its body.
			Box("Sword1", player.transform, new Vector3(0.9f, 0, 0), new Vector3(1.2f, 1.6f, 1));
			Box("Sword2", player.transform, new Vector3(-0.9f, 0, 0), new Vector3(1.2f, 1.6f, 1));
			// SwordUp spans y from 0.9 to 2.1, above the body's top at 0.8, and x from -1.5 to
			// 1.5.
			Box("SwordUp", player.transform, new Vector3(0, 1.5f, 0), new Vector3(3, 1.2f, 1));
			// AddPrefab takes the fighter and its three swords out of the scene; Resources.Load
			// then finds them by the name "PlayerJin" or "PlayerMugen".
			Engine.AddPrefab(player);
		}
		// The enemy and spy prefabs keep their own positions, z = 9, with the enemy at y = 5 and
		// the spy at y = -2.
		GameObject enemy = Box("Enemy", null, new Vector3(0, 5, 9), new Vector3(0.6f, 1.6f, 1));
		enemy.AddComponent<EnemyScript>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<SpriteRenderer>();
		Engine.AddPrefab(enemy);
		GameObject spy = Box("Spy", null, new Vector3(0, -2, 9), new Vector3(0.6f, 1.6f, 1));
		spy.AddComponent<SpyScript>();
		Engine.AddPrefab(spy);
		// The weapon's box is 0.3 by 0.3, and it is a trigger like every box here.
		GameObject weapon = Box("Weapon", null, Vector3.zero, new Vector3(0.3f, 0.3f, 1));
		weapon.AddComponent<WeaponScript>();
		Engine.AddPrefab(weapon);
	}
}
