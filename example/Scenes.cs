// The host's stand-in for the engine's scene files and Resources folder: each scene's objects, with
// the fields their scripts read, and the prefabs and sounds that the scripts load by name. The art is
// blank: a texture is only a name. Objects made for a script's field are named after the field.
using UnityEngine;

public static class Scenes
{
	/// <summary>The colour-match throw's scene: the host starts in it with this name as its argument.</summary>
	public const string ColourMatch = "ColourMatch";

	static readonly string[] colourNames = { "Red", "Blue", "Green", "Yellow", "Purple", "Orange", "Pink" };

	public static void Register ()
	{
		foreach (var sound in new [] { "Swipe", "NHit", "Hit", "GlassBreak", "ButtonClick", "lock", "ShellHitAndFall" })
			Engine.Resource (new AudioClip { name = sound });
		Engine.Scene ("Splash", Splash);
		Engine.Scene ("Menu", Menu);
		Engine.Scene ("Loading", Loading);
		Engine.Scene ("KInGame", KnockDown);
		Engine.Scene ("RollerBallInGame", RollerBall);
		Engine.Scene ("LevelResult", LevelResult);
		Engine.Scene (ColourMatch, ColourMatchThrow);
	}

	static GameObject Obj (string name, float x = 0f, float y = 0f, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, y, 0f);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>A GUI texture placed by its position on the screen; its size comes from its pixel inset.</summary>
	static GUITexture Gui (string name, float x, float y, GameObject parent = null, float alpha = 1f)
	{
		var g = Obj (name, x, y, parent: parent);
		g.transform.localScale = new Vector3 (0f, 0f, 1f);
		var guiTexture = g.AddComponent<GUITexture> ();
		guiTexture.texture = new Texture { name = name };
		guiTexture.color = new Color (1f, 1f, 1f, alpha);
		return guiTexture;
	}

	static void Camera ()
	{
		Obj ("Main Camera", tag: "MainCamera");
	}

	static Material[] Colours ()
	{
		var colours = new Material[colourNames.Length];
		for (int i = 0; i < colours.Length; i++)
			colours [i] = new Material { name = colourNames [i] };
		return colours;
	}

	static GameObject Coloured (string name, Material colour, string tag = "Untagged", float x = 0f)
	{
		var g = Obj (name, x, 0f, tag);
		g.AddComponent<Renderer> ().material = colour;
		return g;
	}

	/// <summary>The ball that the game manager instantiates, carrying the scene's ball script.</summary>
	static T Ball<T> (Material colour) where T : Component, new()
	{
		var ball = Coloured ("Ball", colour);
		ball.AddComponent<Rigidbody> ();
		var script = ball.AddComponent<T> ();
		Engine.Prefab (ball);
		return script;
	}

	static void TilePrefabs (Material colour)
	{
		Engine.Prefab (Coloured ("Tile", colour, "Tile"));
		Engine.Prefab (Obj ("MatchEffect"));
		Engine.Prefab (Obj ("ChocoEffect"));
	}

	static GameManager Manager (string name, int level)
	{
		var manager = Obj (name).AddComponent<GameManager> ();
		manager.color = Colours ();
		manager.level = level;
		return manager;
	}

	static void Timer ()
	{
		Obj ("TimeManager").AddComponent<TimeManager> ().TimeSkin = new GUISkin ();
	}

	static void Splash ()
	{
		Camera ();
		var ads = Obj ("AdController");
		ads.AddComponent<JAdController> ().sceneName = "Menu";
		ads.AddComponent<JGameService> ();

		var more = Obj ("MoreGame");
		var action = more.AddComponent<MoreGameAction> ();
		action.packId = "moregame3";
		var panel = Obj ("MoreGameP", parent: more);
		action.MoreGameP = panel;
		action.bgMoreGame = Gui ("bgMoreGame", 0f, 0f, panel);
		action.titleMoreGame = Gui ("titleMoreGame", 0.3f, 0.9f, panel);
		action.closeMoregame = Gui ("closeMoregame", 0.88f, 0.9f, panel);
		action.moregameJoystic = Gui ("moregameJoystic", 0.1f, 0.9f, panel);
		action.wifiNoTconnectGui = Gui ("wifiNoTconnectGui", 0.23f, 0.36f, panel);
		action.wifiNoTconnectGui.enabled = false;
		for (int i = 0; i < action.Moregame.Length; i++)
			action.Moregame [i] = Gui ("Moregame" + i, 0f, 0f, panel);
		panel.SetActive (false);

		var exit = Obj ("ExitPage", parent: more);
		action.ExitPage = exit;
		action.bgExit = Gui ("bgExit", 0f, 0f, exit);
		action.strip = Gui ("strip", 0f, 0.9f, exit);
		action.exitMoreGame = Gui ("exitMoreGame", 0.25f, 0.5f, exit);
		action.playNowText = Gui ("playNowText", 0.32f, 0.43f, exit);
		action.rateBtn = Gui ("rateBtn", 0.1f, 0.33f, exit);
		action.rateText = Gui ("rateText", 0.22f, 0.34f, exit);
		action.areYouSure = Gui ("areYouSure", 0.19f, 0.02f, exit);
		action.yesGui = Gui ("yesGui", 0.25f, 0.2f, exit);
		action.noGui = Gui ("noGui", 0.55f, 0.2f, exit);
		exit.SetActive (false);
		action.CommonOBj = Obj ("CommonOBj", parent: more);
	}

	/// <summary>
	/// The buttons stand where their tweens bring them, or off screen where a tween brings them in:
	/// home (playGui), mode (modeK, modeR, backGui) and level (level1 to level9, backLevel) screens,
	/// with soundOn, leadGui, achGui and moregameGui on every screen, none of them overlapping.
	/// </summary>
	static void Menu ()
	{
		Camera ();
		var menu = Obj ("Menu").AddComponent<Menu> ();
		menu.bg = Gui ("bg", 0f, 0f);
		menu.miniBallGui = Gui ("miniBallGui", 0.27f, 0.82f, alpha: 0f);
		menu.freeGui = Gui ("freeGui", 0.72f, 0.8f, alpha: 0f);
		menu.mirrorGui = Gui ("mirrorGui", 0.17f, 0.18f, alpha: 0f);
		menu.ballGui = Gui ("ballGui", 0.35f, 0.6f, alpha: 0f);
		menu.playGui = Gui ("playGui", 0.3775f, 0.26f, alpha: 0f);
		menu.soundOn = Gui ("soundOn", 0.05f, -0.5f);
		var sound = menu.soundOn.gameObject.AddComponent<SoundOnOff> ();
		sound.onTexture = menu.soundOn.texture;
		sound.OffTexture = new Texture { name = "soundOff" };
		menu.leadGui = Gui ("leadGui", 0.4f, -0.5f);
		menu.achGui = Gui ("achGui", 0.75f, -0.5f);
		menu.moregameGui = Gui ("moregameGui", 0.8f, 1.5f);
		menu.modeK = Gui ("modeK", 1.5f, 0.3f);
		menu.modeR = Gui ("modeR", -1f, 0.3f);
		menu.selectMGui = Gui ("selectMGui", 0.18f, 1.5f);
		menu.backGui = Gui ("backGui", 1.5f, 0.2f);
		menu.level = new GUITexture[10];
		menu.level [0] = Gui ("level0", -1f, 0f, alpha: 0f);
		for (int i = 1; i < menu.level.Length; i++)
			menu.level [i] = Gui ("level" + i, 0.1f + 0.3f * ((i - 1) % 3), 0.55f - 0.18f * ((i - 1) / 3), alpha: 0f);
		menu.selectlevel = Gui ("selectlevel", 0.18f, 1.5f);
		menu.backLevel = Gui ("backLevel", 1.5f, 0.9f);
		menu.lockGui = new Texture { name = "lock" };
	}

	static void Loading ()
	{
		Camera ();
		var bg = Gui ("bg", 0f, 0f);
		bg.gameObject.AddComponent<SplashLoader> ().bg = bg;
	}

	static void KnockDown ()
	{
		Camera ();
		var manager = Manager ("KGameManager", 1);
		Timer ();
		Obj ("PosTileY", 0f, 0.5f);
		foreach (var name in new [] { "Barrel", "Cone" }) {
			var target = Obj (name + "1", tag: name);
			Obj ("Base1", parent: target);
			Obj ("cap", parent: target).AddComponent<Rigidbody> ().isKinematic = true;
		}
		Obj ("case", parent: Obj ("TV1", tag: "TV"));
		Coloured ("Tile1", manager.color [0], "Tile");
		Obj ("Wall1", tag: "Wall");
		Obj ("Ground").AddComponent<OnTriggerKObj> ();
		Obj ("Stuff1").AddComponent<OnTriggerStuff> ();
		Ball<KBallManager> (manager.color [0]);
		TilePrefabs (manager.color [0]);
	}

	static void RollerBall ()
	{
		Camera ();
		var manager = Manager ("RollerGameManager", 1);
		var lights = manager.gameObject.AddComponent<RollerBallLevelController> ();
		lights.lightSpawner = new [] { Obj ("Light1", 0.2f, 0.6f), Obj ("Light2", 0.5f, 0.7f), Obj ("Light3", 0.8f, 0.6f) };
		Timer ();
		Obj ("Wall1", tag: "Wall");
		Obj ("Hole1", tag: "NormalHol");
		Obj ("Hole2", tag: "TargetHol");
		Ball<RollerBallManager> (manager.color [0]).gameObject.AddComponent<AudioSource> ().enabled = false;
		Engine.Prefab (Obj ("BonusRollerEffect", tag: "RBEffect"));
	}

	static void ColourMatchThrow ()
	{
		Camera ();
		var manager = Manager ("GameManager", 3);
		Obj ("PosTileY", 0f, 0.5f);
		for (int i = 0; i < 4; i++)
			Coloured ("Tile" + (i + 1), manager.color [i], "Tile", i);
		Obj ("Wall1", tag: "Wall");
		Ball<BallManager> (manager.color [0]);
		TilePrefabs (manager.color [0]);
	}

	static void LevelResult ()
	{
		Camera ();
		var share = Obj ("Share").AddComponent<WhatsUpShare> ();
		share.screenTexture = new Texture2D (Screen.width, Screen.height) { name = "screenTexture" };
		share.getTexture = Obj ("getTexture").AddComponent<GUIText> ();
	}
}
