// The engine host's part, as Unity plays it: builds the game's one scene in code, runs its frames, takes the
// player's input as commands on standard input and prints what the screen shows.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	static GUIManager gui;
	static readonly string[] tags = { "Ball_black", "Ball_yellow", "Ball_blue", "Ball_red", "Bukect_red", "Bukect_yellow", "Bukect_blue", "Bukect_black" };

	public static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		BuildScene ();
		Engine.Frame ();
		Console.WriteLine (ScreenText ());
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			Command (line);
			if (!quit)
				Console.WriteLine (ScreenText ());
		}
	}

	/// <summary>A fresh scene, the game's only one; its first frame turns the main screen on.</summary>
	public static GUIManager BuildScene ()
	{
		Engine.Reset ();
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();

		var manager = new GameObject ("GUIManager");
		manager.AddComponent<AudioSource> ();
		gui = manager.AddComponent<GUIManager> ();
		gui.MainScreen = Panel ("MainScreen");
		gui.GamePlay = Panel ("GamePlay");
		gui.showtimetext = gui.GamePlay.AddComponent<Text> ();
		gui.timText = gui.GamePlay.AddComponent<Text> ();
		gui.ScoreText = gui.GamePlay.AddComponent<Text> ();
		gui.SettingsScreen = Panel ("SettingsScreen");
		gui.HelpScreen = Panel ("HelpScreen");
		gui.HighScoresScreen = Panel ("HighScoresScreen");
		gui.HighScoretext = gui.HighScoresScreen.AddComponent<Text> ();
		gui.GameOverScreen = Panel ("GameOverScreen");
		gui.ScoreTextOver = gui.GameOverScreen.AddComponent<Text> ();
		gui.HighScoretextOver = gui.GameOverScreen.AddComponent<Text> ();
		gui.PauseScreen = Panel ("PauseScreen");
		gui.QuitScreen = Panel ("QuitScreen");
		gui.btn1 = new GameObject ("btn1");
		gui.bntimg2 = new GameObject ("bntimg2");
		gui.shareURL = "https://example.com/share";
		gui.storeURL = "https://example.com/store";

		var balls = gui.ballgneratorobj = new GameObject ("Ballorigin").AddComponent<BallGenrator> ();
		balls.BallPosition = new Transform[4];
		balls.Ballprefab = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			balls.BallPosition[i] = new GameObject ("Slot" + i).transform;
			balls.BallPosition[i].position = new Vector3 (2 * i - 3, 0, 0);
			balls.Ballprefab[i] = Prefab (tags[i], 0.5f);
			var body = balls.Ballprefab[i].AddComponent<Rigidbody> ();
			body.mass = 10;
			body.constraints = RigidbodyConstraints.FreezeAll;
		}

		var spawner = new GameObject ("Bukect spawner");
		spawner.transform.position = new Vector3 (40, 0, 15);
		var buckets = gui.objregeratBukect = spawner.AddComponent<ReGeneratePrefab> ();
		new GameObject ("Thrower").AddComponent<PoisitionScript> ().rgb = buckets;
		var effects = new GameObject[4];
		for (int i = 0; i < 4; i++)
			effects[i] = new GameObject ("Bonus effect " + i, false);
		buckets.prefab = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			var bucket = buckets.prefab[i] = Prefab (tags[4 + i], 1.5f);
			bucket.AddComponent<AudioSource> ();
			var destroyer = bucket.AddComponent<BallDestroyer> ();
			destroyer.epsri8 = bucket.AddComponent<EllipsoidParticleEmitter> ();
			destroyer.epswrong = bucket.AddComponent<EllipsoidParticleEmitter> ();
			destroyer.epsri8.enabled = destroyer.epswrong.enabled = false;
			destroyer.Prefab = effects;
			bucket.AddComponent<BukectMovement> ();
		}

		new GameObject ("Spinner").AddComponent<ClockWiseRotate> ();
		new GameObject ("Back key").AddComponent<StartAppBackPlugin> ();
		return gui;
	}

	static GameObject Panel (string name)
	{
		var panel = new GameObject (name);
		panel.SetActive (false);
		return panel;
	}

	static GameObject Prefab (string tag, float radius)
	{
		var prefab = new GameObject (tag, false) { tag = tag };
		prefab.AddComponent<Collider> ().radius = radius;
		return prefab;
	}

	/// <summary>click NAME, key Escape, swipe X1 Y1 X2 Y2 (pixels, y up) or wait S.</summary>
	public static void Command (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var numbers = Array.ConvertAll (words, w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN);
		var button = words.Length == 2 ? typeof (GUIManager).GetMethod (words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) : null;
		if (words.Length == 2 && words[0] == "click" && button != null) {
			button.Invoke (gui, null);
			Engine.Frame ();
		} else if (words.Length == 2 && words[0] == "key" && words[1] == "Escape") {
			// The key's frame changes the state and the next one shows its screen.
			Input.KeyUp (KeyCode.Escape);
			Engine.Frame ();
			Engine.Frame ();
		} else if (words.Length == 5 && words[0] == "swipe" && !Array.Exists (numbers[1..], float.IsNaN)) {
			Input.Press (numbers[1], numbers[2]);
			Engine.Frame ();
			Input.Release (numbers[3], numbers[4]);
			Engine.Frame ();
		} else if (words.Length == 2 && words[0] == "wait" && numbers[1] >= 0) {
			for (int frames = (int)Math.Round (numbers[1] * 60); frames > 0; frames--)
				Engine.Frame ();
		} else {
			Console.WriteLine ("unknown command: " + line);
		}
	}

	/// <summary>The active panel and its texts, the music, and each ball and bucket with its place.</summary>
	public static string ScreenText ()
	{
		var panel = Array.Find (new[] { gui.MainScreen, gui.GamePlay, gui.SettingsScreen, gui.HelpScreen, gui.HighScoresScreen, gui.GameOverScreen, gui.PauseScreen, gui.QuitScreen }, p => p.activeSelf);
		var text = "screen: " + (panel == null ? "none" : panel.name);
		if (panel == gui.GamePlay)
			text += " | time " + gui.timText.text + " | score " + gui.ScoreText.text + " | bonus " + gui.showtimetext.text;
		if (panel == gui.GameOverScreen)
			text += " | score " + gui.ScoreTextOver.text + " | best " + gui.HighScoretextOver.text;
		if (panel == gui.HighScoresScreen)
			text += " | best " + gui.HighScoretext.text;
		text += "\nmusic " + (gui.GetComponent<AudioSource> ().isPlaying ? "on" : "off");
		foreach (var tag in tags)
			foreach (var g in GameObject.FindGameObjectsWithTag (tag))
				text += "\n" + tag + " " + g.transform.position;
		return text;
	}
}
