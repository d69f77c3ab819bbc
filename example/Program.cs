// The start: does what Unity does for the game (builds the scenes, runs frames, delivers taps, touches and
// keys) and prints what is on screen. Commands, one a line: show, tap NAME-OR-PATH, wait SECONDS,
// touch X Y, release, slide NAME VALUE, type NAME-OR-PATH TEXT, key escape. PlayerPrefs are written when the input ends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Game
{
	public const float Step = 0.02f;
	static Vector2? finger;
	static TouchPhase phase;

	/// <summary>Registers the two scenes and loads the menu scene, as the player does at launch.</summary>
	public static void Boot()
	{
		Engine.RegisterScene("MainMenuScene", MenuScene);
		Engine.RegisterScene("Basket_Match", MatchScene.Build);
		Application.LoadLevel("MainMenuScene");
		Frame();
	}

	static void MenuScene()
	{
		new GameObject("UI").tag = "UI";
		GameObject music = new GameObject("MenuMusic");
		music.SetActive(false);
		music.tag = "BGMController";
		music.AddComponent<AudioSource>();
		music.AddComponent<MenuMusicController>().menuMusicLoop = new[] { new AudioClip { name = "MenuLoop" } };
		music.SetActive(true);
		new GameObject("LevelSelectionManager").AddComponent<LevelSelectionManager>();
		new GameObject("GameAnalyticsManager").AddComponent<GameAnalyticsManager>();
		new GameObject("MenuManager").AddComponent<MenuManager>();
		new GameObject("PromotionalDialogDisplayManager").AddComponent<PromotionalDialogDisplayManager>();
		CcClass.CreateInstance();
		UnityEngine.Object.Instantiate(Resources.Load("Menus/HeaderMenu"));
		// the guide for a new player, until the upgrade panel sets the key at its end
		if (!PlayerPrefs.HasKey("TutorialGuide")) UnityEngine.Object.Instantiate(Resources.Load("SubMenus/TutorGuide"));
	}

	public static void Frame()
	{
		if (finger.HasValue)
		{
			Input.SetTouches(new Touch { position = finger.Value, phase = phase, tapCount = 1 });
			if (phase == TouchPhase.Ended) finger = null; else phase = TouchPhase.Moved;
		}
		else Input.SetTouches();
		Engine.Frame(Step);
		Input.ClearKeys();
	}

	public static void Wait(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += Step) Frame(); }

	public static void Touch(float x, float y) { phase = finger.HasValue ? TouchPhase.Moved : TouchPhase.Began; finger = new Vector2(x, y); }
	public static void Release() { if (finger.HasValue) phase = TouchPhase.Ended; }

	public static string PathOf(GameObject g)
	{
		return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
	}

	static IEnumerable<GameObject> Visible()
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject);
	}

	static bool Tappable(GameObject g)
	{
		BoxCollider c = g.GetComponent<BoxCollider>();
		return c != null && c.enabled && !c.isTrigger;
	}

	/// <summary>The newest active object with that name or path ending that a tap can reach, or null.</summary>
	public static GameObject Find(string name)
	{
		return Visible().LastOrDefault(g => (g.name == name || PathOf(g).EndsWith("/" + name) || PathOf(g) == name) && Tappable(g));
	}

	/// <summary>Taps an object as NGUI does: it must have an enabled BoxCollider; it gets OnClick.</summary>
	public static bool Tap(string name)
	{
		GameObject g = Find(name);
		if (g == null) return false;
		g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Frame();
		return true;
	}

	public static string Describe(GameObject g)
	{
		var parts = new List<string>();
		if (Tappable(g)) parts.Add("[tap]");
		UILabel label = g.GetComponent<UILabel>();
		if (label != null && label.enabled) parts.Add("\"" + label.text + "\"");
		UISprite sprite = g.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) parts.Add("sprite=" + sprite.spriteName);
		UISlider slider = g.GetComponent<UISlider>();
		if (slider != null) parts.Add("slider=" + slider.value.ToString("0.00"));
		GUITexture control = g.GetComponent<GUITexture>();
		if (control != null && control.enabled) parts.Add("touch=" + (control.pixelInset.x + control.pixelInset.width / 2) + "," + (control.pixelInset.y + control.pixelInset.height / 2));
		UIToggle toggle = g.GetComponent<UIToggle>();
		if (toggle != null) parts.Add("toggle=" + (toggle.value ? "on" : "off"));
		foreach (AudioSource audio in g.GetComponents<AudioSource>())
			if (audio.isPlaying) parts.Add("playing=" + (audio.clip != null ? audio.clip.name : "(none)"));
		return parts.Count == 0 ? null : PathOf(g) + "  " + string.Join(" ", parts);
	}

	/// <summary>The screen, and in a match the score and the game state that the scoreboard would show.</summary>
	public static string Show()
	{
		InGameState match = UnityEngine.Object.FindObjectOfType<InGameState>();
		string score = match == null ? "" : "match: " + match.score_local + "-" + match.score_visiting + ", " + match.state + "\n";
		return score + string.Join("\n", Visible().Select(Describe).Where(s => s != null));
	}

	public static void Main()
	{
		string seed = Environment.GetEnvironmentVariable("GAME_SEED");
		if (seed != null) UnityEngine.Random.InitState(int.Parse(seed));
		Boot();
		Console.WriteLine("scene " + Application.loadedLevelName + " (commands: show, tap NAME, wait SECONDS, touch X Y, release, slide NAME VALUE, type NAME TEXT, key escape)");
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string arg = w.Length > 1 ? w[1].Trim() : "";
			switch (w[0])
			{
				case "show": Console.WriteLine("-- scene " + Application.loadedLevelName + " --\n" + Show()); break;
				case "tap": if (!Tap(arg)) Console.WriteLine("nothing tappable named " + arg); break;
				case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
				case "touch":
					string[] xy = arg.Split(' ');
					Touch(float.Parse(xy[0]), float.Parse(xy[1])); Frame(); break;
				case "release": Release(); Frame(); break;
				case "slide":
					// a drag of a slider's thumb to a value from 0 to 1
					string[] nv = arg.Split(' ');
					UISlider slider = Visible().LastOrDefault(g => g.name == nv[0] || PathOf(g).EndsWith("/" + nv[0]))?.GetComponent<UISlider>();
					if (slider == null) Console.WriteLine("no slider named " + nv[0]);
					else { slider.value = float.Parse(nv[1], System.Globalization.CultureInfo.InvariantCulture); Frame(); }
					break;
				case "type":
					// what an input field does as the user types: its label takes the text
					string[] nt = arg.Split(new[] { ' ' }, 2);
					UILabel field = Find(nt[0])?.GetComponent<UILabel>();
					if (field == null) Console.WriteLine("no input field named " + nt[0]);
					else { field.text = nt.Length > 1 ? nt[1] : ""; Frame(); }
					break;
				case "key": Input.PressKey(KeyCode.Escape); Frame(); break;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		PlayerPrefs.Save();
	}
}
