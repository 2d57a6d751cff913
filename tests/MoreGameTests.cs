/*
 * Checks the more-games panel and the exit page against the games list served from the
 * stubs/moregames folder that HostTest points the web at. Each test starts at Splash and waits 2.1
 * seconds so the list is downloaded and the slots filled before anything is tapped or read. The
 * last test points the server at an empty folder, so every download fails.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The more-games panel and the exit prompt, with and without the games list.</summary>
public class MoreGameTests : HostTest
{
	static MoreGameAction MoreGame ()
	{
		return Find ("MoreGame").GetComponent<MoreGameAction> ();
	}

	[Fact]
	public void TheDownloadedListFillsTheSlotsAndTheirLinks ()
	{
		Start ("Splash");
		Do ("wait 2.1");
		var slots = MoreGame ().Moregame;
		// The first slot is 320 pixels wide at x 240, centred on the 800-pixel screen with 240 to
		// spare on each side.
		Assert.Equal (new Rect (240f, 768f, 320f, 320f).ToString (), slots [0].GetScreenRect ().ToString ());
		for (int i = 1; i < 5; i++)
			Assert.Equal (200f, slots [i].GetScreenRect ().width);
		Assert.Equal (0.38f, slots [2].transform.position.y);
		Assert.Equal ("moregame6", slots [2].texture.name);
		Assert.False (MoreGame ().wifiNoTconnectGui.enabled);

		// Links follow the textures shown in the slots: Moregame2 shows moregame6 and opens that
		// game's store page.
		Do ("tap moregameGui", "tap Moregame1", "tap Moregame2");
		Saw ("[open] market://details?id=com.galrotor.moregame2", "[open] market://details?id=com.galrotor.moregame6");
		Do ("tap closeMoregame");
		Assert.False (MoreGame ().MoreGameP.activeInHierarchy);
	}

	[Fact]
	public void WhenTheListDoesNotNameThisGameNoSlotIsOverwritten ()
	{
		Start ("Splash");
		// With a package name the list does not contain, the first slot keeps moregame1 and its
		// link.
		MoreGame ().packId = "anothergame";
		Do ("wait 2.1", "tap moregameGui", "tap Moregame0");
		Assert.Equal ("moregame1", MoreGame ().Moregame [0].texture.name);
		Saw ("[open] market://details?id=com.galrotor.moregame1");
	}

	[Fact]
	public void TheSlotsWithoutAGameLinkDoNothing ()
	{
		Start ("Splash");
		Do ("wait 2.1");
		// Slot 6 is moved under the click at (50, 50) and slot 7 removed; the tap must give
		// neither an error nor an open.
		MoreGame ().Moregame [6].pixelInset = new Rect (0f, 0f, 100f, 100f);
		MoreGame ().Moregame [7] = null;
		Do ("tap moregameGui", "click 50 50", "wait 0.1");
		Assert.DoesNotContain (Engine.Lines, l => l.StartsWith ("[error]") || l.StartsWith ("[open]"));
	}

	[Fact]
	public void EscapeShowsTheExitPage ()
	{
		Start ("Splash");
		Do ("wait 2.1", "key Escape");
		Assert.True (MoreGame ().ExitPage.activeInHierarchy);
		Assert.Equal ("moregame1", MoreGame ().exitMoreGame.texture.name);
		Do ("tap rateBtn", "tap playNowText");
		Saw ("[open] market://details?id=com.galrotor.moregame3", "[open] market://details?id=com.galrotor.moregame1");
		Do ("tap noGui");
		Assert.False (MoreGame ().ExitPage.activeInHierarchy);
		Do ("key Escape", "tap yesGui");
		Assert.True (Engine.HasQuit);
	}

	[Fact]
	public void WithoutTheListTheNoConnectionIconShowsAndTheExitPageHidesTheFeaturedGame ()
	{
		// An empty folder answers every address as not found, so the list never arrives.
		System.Environment.SetEnvironmentVariable ("MOREGAMES_SERVER_DIR", Directory.CreateDirectory (Path.Combine (data, "empty")).FullName);
		Start ("Splash");
		Do ("wait 2.1");
		Assert.True (MoreGame ().wifiNoTconnectGui.enabled);
		Do ("key Escape");
		Assert.True (MoreGame ().ExitPage.activeInHierarchy);
		Assert.False (MoreGame ().exitMoreGame.gameObject.activeInHierarchy);
		Assert.False (MoreGame ().playNowText.gameObject.activeInHierarchy);
	}
}
