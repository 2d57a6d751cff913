/*
 * Drives the knock-down scene through the host's text commands and checks the printed lines and
 * saved preferences. Each test saves the mode and level first, then starts KInGame and waits a
 * tenth of a second so the scene's objects exist before any command. Throws are counted from the
 * "[force]" lines, one per thrown ball. Completion is read back from the saved Time, TimeBonus,
 * TotalScore and unlock values and from the loaded scene's name.
 */
using UnityEngine;
using Xunit;

/// <summary>The knock-down game, its level timer and bonus, and level completion.</summary>
public class KnockDownTests : HostTest
{
	void StartLevel ()
	{
		PlayerPrefs.SetString ("Mode", "KnockDown");
		PlayerPrefs.SetInt ("Level", 1);
		Start ("KInGame");
		Do ("wait 0.1");
	}

	static int Forces ()
	{
		return Engine.Lines.FindAll (l => l.StartsWith ("[force]")).Count;
	}

	[Fact]
	public void ASwipeThrowsEachBallOnceWithTheUpwardLengthCapped ()
	{
		StartLevel ();
		Assert.True (Find ("Ball"));
		Do ("swipe 400 200 400 900");
		Saw ("[sound] Swipe volume 1", "[force] Ball (0, 693.3, 800)");
		// Repeating the swipe before the ball is reloaded adds no force line, so one ball is
		// thrown at most once.
		Do ("swipe 400 200 400 900");
		Assert.Equal (1, Forces ());
		// After 2.5 seconds a new ball is in place; a 300-pixel upward drag gives y 400, while the
		// 700-pixel drag above gave only 693.3.
		Do ("wait 2.5", "swipe 400 200 400 500");
		Saw ("[force] Ball (0, 400, 800)");
	}

	[Fact]
	public void TheBallAnswersTargetsAndWalls ()
	{
		StartLevel ();
		var ball = Find ("Ball");
		Do ("hit Ball Barrel1", "wait 0.1");
		Saw ("[sound] Hit volume 1");
		Assert.Null (Find ("Barrel1").transform.FindChild ("Base1"));
		Assert.False (Find ("Barrel1").transform.FindChild ("cap").GetComponent<Rigidbody> ().isKinematic);
		Do ("wait 1.8");
		Assert.True (Find ("Ball") && Find ("Ball") != ball);

		Do ("hit Ball TV1", "wait 0.1");
		Saw ("[sound] GlassBreak volume 1");
		Assert.NotNull (Find ("case").GetComponent<Rigidbody> ());
		Do ("wait 1.8");

		ball = Find ("Ball");
		// A wall hit keeps the same ball at 1.8 seconds but has replaced it by 2.0 seconds, so the
		// reload falls between the two.
		Do ("hit Ball Wall1", "wait 1.8");
		Saw ("[sound] NHit volume 1");
		Assert.True (Find ("Ball") == ball);
		Do ("wait 0.2");
		Assert.True (Find ("Ball") != ball);
	}

	[Fact]
	public void TriggersCountTargetsAndRemoveStuff ()
	{
		StartLevel ();
		// One target on the ground counts once and adds 10 points without ending the level; the
		// ball entering Stuff1 removes that object.
		Do ("enter Barrel1 Ground", "enter Ball Stuff1", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("KTarget"));
		Assert.Equal (10, PlayerPrefs.GetInt ("Score"));
		Assert.Equal ("useTag", Find ("Barrel1").tag);
		Assert.Equal ("KInGame", Application.loadedLevelName);
		Assert.Null (Find ("Stuff1"));
	}

	[Fact]
	public void TheClockCountsEachFrameOnceWhateverTheTouches ()
	{
		StartLevel ();
		for (int i = 0; i < 15; i++)
			Do ("click 10 10");
		Assert.Equal (Time.time, TimeManager.guiTime, 2);
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (5, 5)]
	public void ALevelCompletesWhenTheLastTargetFalls (int unlocked, int unlockedAfter)
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		PlayerPrefs.SetInt ("TotalLevelUnlockK", unlocked);
		StartLevel ();
		// Three targets are set up, so the first two falling leave the level running; the
		// 3.1-second wait makes the saved time read 00:03.
		Do ("wait 3.1", "enter Barrel1 Ground", "enter Cone1 Ground");
		Assert.Equal ("KInGame", Application.loadedLevelName);
		Do ("enter TV1 Ground", "wait 0.1");
		Assert.Equal ("00:03", PlayerPrefs.GetString ("Time"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TimeBonus"));
		// The old total plus 10 for each of the three targets plus the 1000 bonus for 3 seconds.
		Assert.Equal (100 + 30 + 1000, PlayerPrefs.GetInt ("TotalScore"));
		// An unlock of 0 becomes 2 after level 1, while 5 stays 5, so finishing a lower level
		// never lowers the counter.
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("TotalLevelUnlockK"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalLevelUnlockR"));
		Assert.Equal ("LevelResult", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (20f, 1000)]
	[InlineData (30f, 500)]
	[InlineData (40f, 250)]
	[InlineData (60f, 120)]
	[InlineData (60.5f, 50)]
	[InlineData (70f, 50)]
	public void TheTimeBonusFallsWithTheElapsedTime (float seconds, int bonus)
	{
		StartLevel ();
		TimeManager.guiTime = seconds;
		Find ("TimeManager").SendMessage ("GetT");
		Assert.Equal (bonus, PlayerPrefs.GetInt ("TimeBonus"));
	}
}
