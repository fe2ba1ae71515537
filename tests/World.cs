using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host at the first menu with its own PlayerPrefs file.</summary>
public abstract class World : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "kite-test-" + Guid.NewGuid() + ".json");

	protected World() { Host.Start(prefs); }

	public void Dispose() { File.Delete(prefs); }

	protected static T Find<T>(string name) where T : Component
	{
		foreach (GameObject g in Engine.sceneObjects)
		{
			if (g.name == name && g.GetComponent<T>() != null) return g.GetComponent<T>();
		}
		throw new Exception("No " + typeof(T).Name + " named " + name);
	}

	protected static GameObject Object(string name) { return Find<Transform>(name).gameObject; }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Assert.Equal("", Host.Run(line));
	}
}
