/*
 * Checks that loading LevelResult writes exactly one PNG into the data folder and hands it to the
 * Android share calls, which the host prints as "[android]" lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screenshot share on LevelResult.</summary>
public class ShareTests : HostTest
{
	string[] Pictures ()
	{
		return Directory.GetFiles (data, "*.png");
	}

	[Fact]
	public void LevelResultWritesAScreenshotAndSharesIt ()
	{
		Start ("LevelResult");
		Do ("wait 0.1");
		string path = Assert.Single (Pictures ());
		Assert.Matches (@"[0-9]{4}-[0-9]{2}-[0-9]{2}-[0-9]{6}\.png$", path);
		var png = File.ReadAllBytes (path);
		// Bytes 16 to 23 of a PNG are the big-endian width and height: 0x320 = 800 and 0x500 =
		// 1280, the stub screen's size.
		Assert.Equal (new byte[] { 0, 0, 3, 32, 0, 0, 5, 0 }, png.Skip (16).Take (8).ToArray ());
		Saw ("[android] com.example.com.galrotor.sharefunda.MainActivity.ShareMeClick(currentActivity)");

		File.Delete (Pictures () [0]);
		// Sending ShareScreenshot writes no file at once; it appears only after the next 0.04
		// seconds.
		Do ("send Share ShareScreenshot");
		Assert.Empty (Pictures ());
		Do ("wait 0.04");
		string uri = "parse(file://" + Assert.Single (Pictures ()) + ")";
		Saw ("[android] android.content.Intent.putExtra(EXTRA_STREAM, " + uri + ")",
			"[android] android.content.Intent.setType(image/png)",
			"[android] currentActivity.startActivity(android.content.Intent)");
		Assert.Contains (Engine.Lines, l => l.StartsWith ("[android] android.content.Intent.putExtra(EXTRA_TEXT, "));
		Assert.Contains (Engine.Lines, l => l.StartsWith ("[android] android.content.Intent.putExtra(EXTRA_SUBJECT, "));
	}
}
