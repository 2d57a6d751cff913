/*
 * Drives the roller-ball and colour-match scenes with swipes and reported collisions and checks
 * the printed forces, effects and saved results. A reload shows up as Find("Ball") returning
 * another object, so checks compare it with the ball found earlier. firstFour lists the four
 * material names a colour-match ball or tile may carry, in the order of Tile1 to Tile4.
 * Colour-match tests start its scene directly through Scenes.ColourMatch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The roller-ball game and the colour-match throw.</summary>
public class ThrowTests : HostTest
{
	static readonly string[] firstFour = { "Red (Instance)", "Blue (Instance)", "Green (Instance)", "Yellow (Instance)" };

	void StartRoller ()
	{
		PlayerPrefs.SetString ("Mode", "RollerBall");
		PlayerPrefs.SetInt ("Level", 1);
		Start ("RollerBallInGame");
		Do ("wait 0.1");
	}

	[Fact]
	public void TheRollerBallRollsOnceOnAnUpwardSwipe ()
	{
		StartRoller ();
		var glows = GameObject.FindObjectsOfType<GameObject> ().Where (g => g.name == "BonusRollerEffect(Clone)").ToList ();
		Assert.Single (glows);
		// Exactly one bonus glow is placed, at one of three x positions.
		Assert.Contains (glows [0].transform.position.x, new [] { 0.2f, 0.5f, 0.8f });
		// A downward drag throws nothing.
		Do ("swipe 400 900 400 200");
		Assert.DoesNotContain (Engine.Lines, l => l.StartsWith ("[force]"));
		Do ("swipe 400 200 400 300", "swipe 400 200 400 300");
		// A 100-pixel upward drag gives z 421.1, and the second swipe adds nothing because the
		// ball is already rolling.
		Assert.Equal (1, Engine.Lines.Count (l => l == "[force] Ball (0, 0, 421.1)"));
		Assert.True (Find ("Ball").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void HolesAndWallsReloadTheBallAndTheTargetHoleCompletesTheLevel ()
	{
		StartRoller ();
		var ball = Find ("Ball");
		Do ("hit Ball Hole1", "wait 0.1");
		Saw ("[sound] NHit volume 1");
		Assert.Null (Find ("BonusRollerEffect(Clone)"));
		Do ("wait 0.3");
		Assert.True (Find ("Ball") != ball && Find ("BonusRollerEffect(Clone)"));

		ball = Find ("Ball");
		// Two wall hits print the hit count once; the ball is kept at 0.4 seconds and replaced by
		// 0.6.
		Do ("hit Ball Wall1", "hit Ball Wall1", "wait 0.4");
		Assert.True (Find ("Ball") == ball);
		Do ("wait 0.2");
		Assert.True (Find ("Ball") != ball);
		Assert.Equal (1, Count ("Hit Count Is1"));

		// The target hole unlocks level 2 and, with about a second of play, saves 00:01 and the
		// full 1000 bonus.
		Do ("hit Ball Hole2", "wait 0.1");
		Saw ("[sound] ShellHitAndFall volume 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("TotalLevelUnlockR"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TimeBonus"));
		Assert.Equal ("00:01", PlayerPrefs.GetString ("Time"));
		Assert.Equal ("LevelResult", Application.loadedLevelName);
	}

	static string BallColour ()
	{
		return Find ("Ball").GetComponent<Renderer> ().material.name;
	}

	[Fact]
	public void ColourMatchBallsTakeTheLevelsColoursAndASwipeThrowsThem ()
	{
		var firsts = new HashSet<string> ();
		// The first ball's colour comes from 30 fresh starts; all of them lie among the four, and
		// more than two distinct ones show it varies.
		for (int i = 0; i < 30; i++) {
			Start (Scenes.ColourMatch);
			Do ("wait 0.1");
			firsts.Add (BallColour ());
		}
		Assert.Subset (new HashSet<string> (firstFour), firsts);
		Assert.True (firsts.Count > 2);

		// A drag of 300 right and 300 up gives x 282.8, y 300 and z 500.
		Do ("swipe 400 200 700 500");
		Saw ("[force] Ball (282.8, 300, 500)");
	}

	[Fact]
	public void ATileOfTheBallsColourIsReplacedAndAnotherColourIsNot ()
	{
		Start (Scenes.ColourMatch);
		Do ("wait 0.1");
		// The ball's index in firstFour picks its tile, so a Red ball aims at Tile1 and Yellow at
		// Tile4.
		string tile = "Tile" + (System.Array.IndexOf (firstFour, BallColour ()) + 1);
		var ball = Find ("Ball");
		var scale = Find (tile).transform.localScale = new Vector3 (2f, 3f, 4f);
		Do ("hit Ball " + tile, "wait 0.1");
		Assert.True (Find ("MatchEffect(Clone)"));
		Assert.Null (Find (tile));
		Do ("wait 0.1");
		var replaced = Find ("Tile");
		// The replacement sits at x equal to the tile's digit minus one, so Tile3 gives (2, 0.5,
		// 0), and it keeps the old tile's scale.
		Assert.Equal (new Vector3 (tile [4] - '1', 0.5f, 0f), replaced.transform.position);
		Assert.Equal (scale, replaced.transform.localScale);
		Assert.Contains (replaced.GetComponent<Renderer> ().material.name, firstFour);
		Assert.True (Find ("Ball") != ball);

		ball = Find ("Ball");
		// Picks the first tile still present whose colour differs from the ball's, the unnumbered
		// replacement included.
		string other = new [] { "Tile1", "Tile2", "Tile3", "Tile4", "Tile" }.First (t => Find (t) && Find (t).GetComponent<Renderer> ().material.name != BallColour ());
		// A wrong colour leaves the tile in place with a chocolate effect and replaces the ball
		// only between 0.4 and 0.5 seconds.
		Do ("hit Ball " + other, "wait 0.4");
		Assert.True (Find ("ChocoEffect(Clone)") && Find (other));
		Assert.True (Find ("Ball") == ball);
		Do ("wait 0.1");
		Assert.True (Find ("Ball") != ball);

		ball = Find ("Ball");
		Do ("hit Ball Wall1", "wait 0.5");
		Assert.True (Find ("Ball") != ball);
	}
}
