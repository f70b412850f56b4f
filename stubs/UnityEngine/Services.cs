// A plain stand-in for the Unity engine's time, input, saved settings, application, sound, particles and UI text,
// not the engine's code: only what the scripts call, plus the host's side of the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame time × timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>The physics step: Engine.Frame moves the bodies once a frame of 1/60 s.</summary>
		public static float fixedDeltaTime = 1 / 60f;
		/// <summary>Scaled time since the scene was built.</summary>
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		public static int width {
			get { return 800; }
		}

		public static int height {
			get { return 600; }
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host presses, releases and lets keys go before a frame; the press, release and key edges last that one
	/// frame. "Fire1" and mouse button 0 are the pointer.
	/// </summary>
	public static class Input
	{
		static bool held, pressed, released;
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; private set; }

		public static void Press (float x, float y)
		{
			mousePosition = new Vector3 (x, y, 0);
			held = pressed = true;
		}

		public static void Release (float x, float y)
		{
			mousePosition = new Vector3 (x, y, 0);
			held = false;
			released = true;
		}

		public static void KeyUp (KeyCode key)
		{
			keysUp.Add (key);
		}

		public static bool GetButtonDown (string buttonName)
		{
			return buttonName == "Fire1" && pressed;
		}

		public static bool GetButtonUp (string buttonName)
		{
			return buttonName == "Fire1" && released;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && held;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains (key);
		}

		internal static void EndFrame ()
		{
			pressed = released = false;
			keysUp.Clear ();
		}

		internal static void Clear ()
		{
			EndFrame ();
			held = false;
			mousePosition = new Vector3 ();
		}
	}

	/// <summary>Ints kept in playerprefs.txt in the current folder, read at first use.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values ()
		{
			if (values == null)
				values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			return values;
		}

		public static int GetInt (string key, int defaultValue)
		{
			return Values ().TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values ()[key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Values ().Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		/// <summary>The host listens to it and ends the program.</summary>
		public static event Action quitting;

		public static void Quit ()
		{
			quitting?.Invoke ();
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[open] " + url);
		}
	}

	/// <summary>Playing after Play until Stop, and only while enabled.</summary>
	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying {
			get { return enabled && playing; }
		}

		public void Play ()
		{
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class EllipsoidParticleEmitter : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
	}
}
