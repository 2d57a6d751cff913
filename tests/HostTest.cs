using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the host's scenes and commands, as the start command does, in a data folder of its own.</summary>
public abstract class HostTest : IDisposable
{
	protected readonly string data = Path.Combine (Path.GetTempPath (), "ballgame-test-" + Guid.NewGuid ().ToString ("N"));

	protected HostTest ()
	{
		Environment.SetEnvironmentVariable ("GAME_DATA_DIR", data);
		Environment.SetEnvironmentVariable ("MOREGAMES_SERVER_DIR", Server ());
		Engine.Output = null;
	}

	public void Dispose ()
	{
		Directory.Delete (data, true);
	}

	/// <summary>The folder that stands in for the more-games server.</summary>
	protected static string Server ()
	{
		var dir = new DirectoryInfo (AppContext.BaseDirectory);
		while (!Directory.Exists (Path.Combine (dir.FullName, "stubs", "moregames")))
			dir = dir.Parent;
		return Path.Combine (dir.FullName, "stubs", "moregames");
	}

	/// <summary>A fresh start of the host in a scene, keeping the data folder.</summary>
	protected static void Start (string scene)
	{
		Engine.Reset ();
		GoogleMobileAdsDemoScript.isBannerLoaded = GoogleMobileAdsDemoScript.isBannerFailed = false;
		MoreGameAction.ismoreGameShowing = false;
		Scenes.Register ();
		Engine.Start (scene);
	}

	protected static void Do (params string[] commands)
	{
		foreach (var command in commands)
			Commands.Run (command);
	}

	protected static int Count (string line)
	{
		return Engine.Lines.Count (l => l == line);
	}

	protected static void Saw (params string[] lines)
	{
		foreach (var line in lines)
			Assert.Contains (line, Engine.Lines);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}
}
