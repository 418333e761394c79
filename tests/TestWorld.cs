using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a new world and an empty save folder, as on a new device.
/// </summary>
public abstract partial class TestWorld : IDisposable
{
	protected TestWorld()
	{
		Host.DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.Reset();
	}

	public void Dispose()
	{
		Host.Reset();
		if (Directory.Exists(Host.DataPath)) Directory.Delete(Host.DataPath, true);
	}

	/// <summary>The game starts again on the same device: objects gone, saved data kept.</summary>
	protected static void Restart() { Host.Reset(); }

	/// <summary>The first scene's GameManager, as the host builds it.</summary>
	protected static GameManager Boot()
	{
		GameManager gm = null;
		Host.Load(() => { gm = Host.Set(new GameObject("GameManager").AddComponent<GameManager>(), "isOutPutLog", true); });
		return gm;
	}

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>Runs act with the device set to another language and region (culture).</summary>
	protected static void InCulture(string name, Action act)
	{
		var was = System.Threading.Thread.CurrentThread.CurrentCulture;
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
		try { act(); } finally { System.Threading.Thread.CurrentThread.CurrentCulture = was; }
	}
}
