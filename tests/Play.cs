using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test plays through the host, as a player would, on a save of its own; a script error fails it.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	/// <summary>Starts (or restarts, keeping the save) the host in the scene.</summary>
	protected void Start(string scene) { GameHost.Start(scene, prefs); }

	protected static string Run(params string[] lines) { return GameHost.Run(lines); }

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(EngineHost.Errors);
	}
}
