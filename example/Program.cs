// The console host: it does the engine's and the phone's part. It builds the first scene (Splash,
// or the one its argument names), then reads one command a line from standard input and turns it
// into frames, touches, keys and physics contacts. Every line the game prints goes to standard output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Engine.Start (args.Length > 0 ? args [0] : "Splash");
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine ()) != null)
			Commands.Run (line);
	}
}

public static class Commands
{
	public static void Run (string line)
	{
		var w = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			switch (w [0]) {
			case "wait":
				Engine.Run (Number (w [1]));
				break;
			case "tap":
				var guiTexture = Active (w [1]).GetComponent<GUITexture> ();
				var r = guiTexture.GetScreenRect ();
				Touch (r.x + r.width / 2, r.y + r.height / 2, r.x + r.width / 2, r.y + r.height / 2);
				break;
			case "click":
				Touch (Number (w [1]), Number (w [2]), Number (w [1]), Number (w [2]));
				break;
			case "swipe":
				Touch (Number (w [1]), Number (w [2]), Number (w [3]), Number (w [4]));
				break;
			case "key":
				Input.Hold ((KeyCode)Enum.Parse (typeof (KeyCode), w [1]));
				Engine.Frame ();
				break;
			case "hit":
				Engine.Collide (Active (w [1]), Active (w [2]));
				break;
			case "enter":
				Engine.Enter (Active (w [1]), Active (w [2]));
				break;
			case "send":
				Active (w [1]).SendMessage (w [2]);
				break;
			case "show":
				Show ();
				break;
			default:
				Engine.Print ("[host] unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException) {
			Engine.Print ("[host] cannot do '" + line + "': " + e.Message);
		}
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Active (string name)
	{
		var g = GameObject.Find (name);
		if (!g)
			throw new ArgumentException ("no active object " + name);
		return g;
	}

	/// <summary>Down at the first point in one frame, up at the second in the next.</summary>
	static void Touch (float x1, float y1, float x2, float y2)
	{
		Input.Touch (x1, y1, true);
		Engine.Frame ();
		if (Engine.HasQuit)
			return;
		Input.Touch (x2, y2, false);
		Engine.Frame ();
	}

	static void Show ()
	{
		Engine.Print ("[show] scene " + Application.loadedLevelName);
		foreach (var g in GameObject.FindObjectsOfType<GameObject> ()) {
			string line = g.name + " tag " + g.tag + " at " + g.transform.position;
			var guiTexture = g.GetComponent<GUITexture> ();
			if (guiTexture)
				line += " rect " + guiTexture.GetScreenRect () + " texture " + (guiTexture.texture ? guiTexture.texture.name : "none")
					+ " alpha " + guiTexture.color.a.ToString ("0.##", CultureInfo.InvariantCulture) + (guiTexture.enabled ? "" : " disabled");
			var renderer = g.GetComponent<Renderer> ();
			if (renderer && renderer.material)
				line += " material " + renderer.material.name;
			var body = g.GetComponent<Rigidbody> ();
			if (body)
				line += body.isKinematic ? " kinematic" : " not kinematic";
			Engine.Print ("  " + line);
		}
	}
}
