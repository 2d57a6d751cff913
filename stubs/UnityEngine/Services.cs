// Stand-in for the Unity engine's player services: time, input, screen, logging, saved preferences,
// the application, resources and sound. What a phone would show or play is printed on one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print (message == null ? "Null" : message.ToString ());
		}
	}

	public static class Input
	{
		static bool down, up;
		static KeyCode? held;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown (int button)
		{
			// Only button 0 is ever reported, from the flags that Touch sets; Unity also reports
			// the other mouse buttons.
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		public static bool GetKey (KeyCode key)
		{
			return held == key;
		}

		/// <summary>The host's touch for the next frame: down, or up, at a pixel.</summary>
		public static void Touch (float x, float y, bool isDown)
		{
			mousePosition = new Vector3 (x, y, 0f);
			down = isDown;
			up = !isDown;
		}

		/// <summary>The host's key, held for the next frame.</summary>
		public static void Hold (KeyCode key)
		{
			held = key;
		}

		internal static void Release ()
		{
			down = up = false;
			held = null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 1280 pixels, unlike Unity, which reports the real screen's
		/// size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Saved in a file of the data folder, so the values outlive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values {
			get {
				string file = FilePath;
				if (loadedFrom != file) {
					loadedFrom = file;
					values = new Dictionary<string, object> ();
					if (File.Exists (file))
						foreach (var line in File.ReadAllLines (file).Select (l => l.Split ('\t')))
							values [line [0]] = line [1] == "int" ? int.Parse (line [2]) : (object)line [2];
				}
				return values;
			}
		}

		public static int GetInt (string key)
		{
			return Values.TryGetValue (key, out var v) && v is int i ? i : 0;
		}

		public static string GetString (string key)
		{
			return Values.TryGetValue (key, out var v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value)
		{
			Save (key, value);
		}

		public static void SetString (string key, string value)
		{
			Save (key, value);
		}

		static void Save (string key, object value)
		{
			Values [key] = value;
			// Every set rewrites the whole file at once, where Unity keeps changes in memory until
			// PlayerPrefs.Save or the quit.
			File.WriteAllLines (loadedFrom, values.Select (p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public static class Application
	{
		static string createdDataPath;
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }

		/// <summary>The data folder: the setting GAME_DATA_DIR, else "data" in the working folder.</summary>
		public static string persistentDataPath {
			get {
				var path = Path.GetFullPath (Environment.GetEnvironmentVariable ("GAME_DATA_DIR") ?? "data");
				if (path != createdDataPath) {
					Directory.CreateDirectory (path);
					createdDataPath = path;
				}
				return path;
			}
		}

		public static void LoadLevel (string name)
		{
			Engine.LoadLevel (name);
		}

		public static void OpenURL (string url)
		{
			Engine.Print ("[open] " + url);
		}

		/// <summary>
		/// Only prints a line and sets a flag, so the process keeps running, unlike Unity's Quit,
		/// which closes the player.
		/// </summary>
		public static void Quit ()
		{
			Engine.Print ("[quit]");
			Engine.HasQuit = true;
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			return Engine.resources.TryGetValue (path, out var o) ? o : null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Engine.Print ("[sound] " + (clip ? clip.name : "Null") + " volume " + AudioListener.volume);
		}
	}
}
