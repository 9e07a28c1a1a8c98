// The start: runs the game from its first scene on the engine stand-in and takes typed commands,
// one a line, until "quit" or the end of input. "--touch" starts it as a touch build.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using iGUI;

public static class Program
{
	/// <summary>
	/// Boot loads the prefs from this file, and Main's closing PlayerPrefs.Save writes them back to
	/// it.
	/// </summary>
	public static readonly string PrefsFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "samurai-prefs.txt");

	public static void Main(string[] args)
	{
		Scenes.Boot(args.Contains("--touch"), PrefsFile);
		string line;
		// The loop stops on Application.Quit (quitRequested), at end of input (ReadLine gives
		// null) or on a "quit" line; Run's results already end in "\n", so Write adds none.
		while (!Engine.quitRequested && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
			System.Console.Write(Run(line));
		// Saving here keeps the prefs when input simply runs out, without the game calling
		// Application.Quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The invariant culture reads "0.5" the same on every machine locale; text that is not a
	/// number throws FormatException.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The first active component of the type, with that name unless it is null.</summary>
	public static T Find<T>(string name) where T : Component
	{
		// A null name matches any component of the type, so callers pass null when the scene holds
		// one such object.
		return Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(c => name == null || c.name == name);
	}

	public static void Wait(float seconds)
	{
		// One step per sixtieth of a second, the same as Engine.FrameStep: "wait 0.5" runs 30
		// frames, and "wait 0.005" rounds to 0 frames.
		for (int i = 0; i < Mathf.RoundToInt(seconds * 60) && !Engine.quitRequested; i++) Engine.Step();
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Run(string line)
	{
		// Splitting into at most two parts keeps the rest intact: "set sliderMusicVolume 0.5"
		// gives w[0] = "set" and arg = "sliderMusicVolume 0.5".
		string[] w = line.Trim().Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "wait":
				Wait(Number(arg));
				return "";
			case "click":
				iGUIElement e = Find<iGUIElement>(arg);
				if (e == null) return "no element " + arg + " here\n";
				// click returns false for a disabled element, which turns into the message rather
				// than an empty result.
				return e.click() ? "" : arg + " is disabled\n";
			case "set":
				// "sliderMusicVolume 0.5" gives nv = ["sliderMusicVolume", "0.5"]; without a
				// value, nv has one entry and the check below reports it.
				string[] nv = arg.Split(' ');
				iGUIElement control = Find<iGUIElement>(nv[0]);
				if (control == null || nv.Length < 2) return "no slider or switch " + nv[0] + " here\n";
				if (!control.takesInput()) return nv[0] + " is disabled\n";
				// Any value but "on" turns a switch off; a control that is neither a switch nor a
				// float slider is left unchanged and still gives "".
				if (control is iGUISwitch) ((iGUISwitch)control).setValue(nv[1] == "on", true);
				else if (control is iGUIFloatHorizontalSlider) ((iGUIFloatHorizontalSlider)control).setValue(Number(nv[1]));
				return "";
			case "slide":
				string[] np = arg.Split(' ');
				iGUISlidePanel panel = Find<iGUISlidePanel>(np[0]);
				if (panel == null || np.Length < 2) return "no slide panel " + np[0] + " here\n";
				// The cast truncates, so "slide slidePanelLevelSelect 1.7" opens panel 1.
				panel.setActivePanel((int)Number(np[1]));
				return "";
			case "hold":
			case "release":
				KeyCode key;
				// Names such as RightArrow or LeftArrow parse; a failed parse leaves the held keys
				// as they were.
				if (!System.Enum.TryParse(arg, out key)) return "no key " + arg + "\n";
				// Releasing marks GetKeyUp for the next frame, and only if the key was held.
				Input.SetKey(key, w[0] == "hold");
				return "";
			case "stick":
			case "slash":
				TouchController touch = Find<TouchController>(null);
				if (touch == null) return "no touch controls here\n";
				// Tap counts in the next frame, so a wait is needed before the slash takes effect.
				if (w[0] == "slash") touch.GetZone(JoystickController.ZONE_BTNSLASH).Tap();
				else
				{
					TouchStick stick = touch.GetStick(JoystickController.STICK_WALK);
					// "stick off" lets go; any other argument holds the stick, and anything but
					// "left" pushes it right (x = 1).
					stick.pressed = arg != "off";
					stick.x = arg == "left" ? -1 : 1;
				}
				return "";
			case "swipe":
				// Anything but "left" swipes right. The finger goes down at (400, 300) in one
				// frame and lifts 200 pixels across in the next; clearing touches afterwards keeps
				// later frames free of fingers.
				float dx = arg == "left" ? -200 : 200;
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(400, 300) } };
				Engine.Step();
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(400 + dx, 300) } };
				Engine.Step();
				Input.touches = new Touch[0];
				return "";
			case "show":
				return Show();
			case "":
				return "";
		}
		return "unknown command " + w[0] + "\n";
	}

	static string Show()
	{
		// Each line is "name: value"; label and button texts have their newlines replaced by " / "
		// so each stays on one line.
		List<string> lines = new List<string> { "scene: " + Application.loadedLevelName };
		List<iGUIElement> elements = Object.FindObjectsOfType(typeof(iGUIElement)).Cast<iGUIElement>().ToList();
		foreach (iGUIElement e in elements)
			if ((e is iGUILabel || e is iGUIButton) && e.label.text != "") lines.Add(e.name + ": " + e.label.text.Replace("\n", " / "));
		// A window or panel counts as open while enabled, and a button counts as disabled when it
		// is not enabled or is passive.
		lines.Add("open: " + string.Join(", ", elements.Where(e => (e is iGUIWindow || e is iGUIPanel) && e.enabled).Select(e => e.name)));
		lines.Add("disabled: " + string.Join(", ", elements.Where(e => e is iGUIButton && (!e.enabled || e.passive)).Select(e => e.name)));
		PlayerScript fighter = Find<PlayerScript>(null);
		if (fighter != null) lines.Add("fighter: " + fighter.name + " at " + fighter.transform.position);
		lines.Add("playing: " + string.Join(", ", Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.isPlaying).Select(a => a.name)));
		return string.Join("\n", lines) + "\n";
	}
}
