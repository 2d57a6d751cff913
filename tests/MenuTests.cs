/*
 * Starts at the Splash scene and drives taps and waits through the menu, checking the printed ad,
 * scene, sound and Play Games lines and the saved preferences. ToLevelScreen gets from the home
 * screen to a mode's level list, waiting between taps so each screen is in place. The LevelResult
 * helper presets mode, level, both unlock counters and the total score, clears the printed lines
 * and loads the result scene. Each later check therefore sees only what that one load reported.
 */
using UnityEngine;
using Xunit;

/// <summary>The start and its ads, the menu and level select, the sound switch, Play Games.</summary>
public class MenuTests : HostTest
{
	[Fact]
	public void SplashLoadsTheMenuAndEachSceneGetsItsAds ()
	{
		Start ("Splash");
		// At 0.3 seconds the banner has been requested and the menu loaded, but the banner only
		// shows after a further 1.1 seconds.
		Do ("wait 0.3");
		Saw ("[ad] banner requested YOUR_BANNER_AD_UNIT_ID", "[scene] Menu");
		Assert.Equal (0, Count ("[ad] banner shown"));
		Do ("wait 1.1");
		Saw ("[ad] banner shown");

		// Going to the game destroys the banner and loads an interstitial, which is shown once the
		// result scene loads.
		Application.LoadLevel ("KInGame");
		Do ("wait 1");
		Saw ("[ad] banner destroyed", "[ad] interstitial requested YOUR_INTERSTITIAL_AD_UNIT_ID, loaded (blank)");
		Application.LoadLevel ("LevelResult");
		Do ("wait 1");
		Saw ("[ad] interstitial shown");
	}

	[Fact]
	public void AFailedBannerAlsoLeadsToTheMenu ()
	{
		Start ("Splash");
		// A banner failure reported between the first two frames still sends Splash on to the
		// menu, with the loaded flag left false.
		Engine.Frame ();
		GoogleMobileAdsDemoScript.isBannerFailed = true;
		Engine.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.False (GoogleMobileAdsDemoScript.isBannerLoaded);
	}

	static void ToLevelScreen (string mode)
	{
		// Waits, then taps Play, then the mode button after its screen has appeared.
		Do ("wait 0.5", "tap playGui", "wait 1.5", "tap " + mode, "wait 1");
	}

	[Theory]
	[InlineData ("modeK", "KnockDown", "KInGame")]
	[InlineData ("modeR", "RollerBall", "RollerBallInGame")]
	public void AnOpenLevelIsSavedAndLoadedThroughTheLoadingScene (string button, string mode, string scene)
	{
		Start ("Splash");
		ToLevelScreen (button);
		Do ("tap level1", "wait 0.5");
		// Level 1 opens with no unlock saved at all, so no lock sound plays.
		Assert.Equal (0, Count ("[sound] lock volume 1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (mode, PlayerPrefs.GetString ("Mode"));
		int loading = Engine.Lines.IndexOf ("[scene] Loading");
		// The Loading scene is printed first, and the game scene only after it.
		Assert.True (loading > 0 && Engine.Lines.IndexOf ("[scene] " + scene) > loading);
	}

	[Fact]
	public void ALockedLevelPlaysLockAndLoadsNothing ()
	{
		// An unlock count of 1 leaves level 2 closed.
		PlayerPrefs.SetInt ("TotalLevelUnlockK", 1);
		Start ("Splash");
		ToLevelScreen ("modeK");
		Do ("tap level2", "wait 0.5");
		Saw ("[sound] lock volume 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelOpenInOneModeIsPlayableAfterTheOtherModesScreen ()
	{
		PlayerPrefs.SetInt ("TotalLevelUnlockR", 1);
		PlayerPrefs.SetInt ("TotalLevelUnlockK", 3);
		Start ("Splash");
		ToLevelScreen ("modeR");
		// The R counter of 1 alone would close level 3; it opens because the level list now
		// follows the K mode shown last, whose counter is 3.
		Do ("tap backLevel", "wait 1.5", "tap modeK", "wait 1", "tap level3", "wait 0.5");
		Assert.Equal (0, Count ("[sound] lock volume 1"));
		Assert.Equal ("KInGame", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonsReturnToTheModeAndHomeScreens ()
	{
		Start ("Splash");
		ToLevelScreen ("modeK");
		Do ("tap backLevel", "wait 1.5", "tap backGui", "wait 1.5", "tap playGui");
		// Play By Me is printed on each Play tap, so 2 shows the home screen was reached again
		// after both back buttons.
		Assert.Equal (2, Count ("Play By Me"));
	}

	[Fact]
	public void TheSoundSwitchMutesAndOutlivesARestart ()
	{
		Start ("Splash");
		// After muting, the next button click plays at volume 0 and the switch shows the soundOff
		// texture.
		Do ("wait 1", "tap soundOn", "tap playGui");
		Assert.Equal ("Off", PlayerPrefs.GetString ("Sound"));
		Saw ("[sound] ButtonClick volume 0");
		Assert.Equal ("soundOff", Find ("soundOn").GetComponent<GUITexture> ().texture.name);

		// The restart keeps the data folder, so the saved Off brings the volume back as 0 until
		// the switch is tapped again.
		Start ("Splash");
		Do ("wait 1");
		Assert.Equal (0f, AudioListener.volume);
		Do ("tap soundOn");
		Assert.Equal ("On", PlayerPrefs.GetString ("Sound"));
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void PlayGamesScreensShowExceptUnderTheMoreGamesPanel ()
	{
		Start ("Splash");
		Do ("wait 6", "tap leadGui", "tap achGui");
		Saw ("[play games] signed in", "[play games] leaderboard YOUR_LEADERBOARD_ID", "[play games] achievements");
		// With the more-games panel open, leaderboard and achievement taps add no new lines, so
		// each count stays at one.
		Do ("tap moregameGui", "tap leadGui", "tap achGui");
		Assert.Equal (1, Count ("[play games] leaderboard YOUR_LEADERBOARD_ID"));
		Assert.Equal (1, Count ("[play games] achievements"));
	}

	static void LevelResult (string mode, int level, int unlockR, int unlockK, int total)
	{
		PlayerPrefs.SetString ("Mode", mode);
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("TotalLevelUnlockR", unlockR);
		PlayerPrefs.SetInt ("TotalLevelUnlockK", unlockK);
		PlayerPrefs.SetInt ("TotalScore", total);
		Engine.Lines.Clear ();
		Application.LoadLevel ("LevelResult");
		Do ("wait 2");
	}

	static string Achievement (int n)
	{
		return "[play games] achievement YOUR_ACHIEVEMENT_ID_" + n + " at 100";
	}

	[Fact]
	public void LevelResultReportsTheAchievementsWhoseConditionsHold ()
	{
		Start ("Splash");
		Do ("wait 6", "tap leadGui");
		// RollerBall level 5 with a total of 300 reports achievements 1 and 2 and the score, but
		// not 3.
		LevelResult ("RollerBall", 5, 1, 1, 300);
		Saw (Achievement (1), Achievement (2), "[play games] score 300 to YOUR_LEADERBOARD_ID");
		Assert.DoesNotContain (Achievement (3), Engine.Lines);

		// Total 9999 with the K counter at 9 reports 3 but neither 4 nor 5; with both counters at
		// 10 and 10000 points, 4 and 5 come and 3 does not.
		LevelResult ("KnockDown", 3, 10, 9, 9999);
		Saw (Achievement (3));
		Assert.DoesNotContain (Achievement (1), Engine.Lines);
		Assert.DoesNotContain (Achievement (4), Engine.Lines);
		Assert.DoesNotContain (Achievement (5), Engine.Lines);

		LevelResult ("KnockDown", 2, 10, 10, 10000);
		Saw (Achievement (4), Achievement (5));
		Assert.DoesNotContain (Achievement (3), Engine.Lines);
	}

	[Fact]
	public void WithoutASignInLevelResultReportsNothing ()
	{
		Start ("Splash");
		// There is no six-second wait and no leaderboard tap here, and even with every unlock and
		// 10000 points no Play Games line is printed.
		Do ("wait 1");
		LevelResult ("RollerBall", 5, 10, 10, 10000);
		Assert.DoesNotContain (Engine.Lines, l => l.StartsWith ("[play games]"));
	}
}
