using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays with a save file of its own.
/// </summary>
public abstract class Game : IDisposable
{
	protected readonly string save = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Game() { Environment.SetEnvironmentVariable("ES2_FILE", save); }

	public void Dispose() { File.Delete(save); }

	protected static datamanager dm { get { return GameObject.Find("Dmanager").GetComponent<datamanager>(); } }

	/// <summary>
	/// Starts at the menu and runs its first frame, in which the Dmanager loads the save.
	/// </summary>
	protected static datamanager Begin()
	{
		Engine.Start();
		Engine.Frame();
		return dm;
	}

	/// <summary>
	/// Asks for a scene as the scripts do, and runs the frame at whose end it loads.
	/// </summary>
	protected static void Load(int index)
	{
		SceneManager.LoadScene(index);
		Engine.Frame();
	}

	protected static string Play(params string[] commands)
	{
		string screen = null;
		foreach (var command in commands)
			screen = Engine.Command(command);
		return screen;
	}

	protected static string[] Shown()
	{
		return Engine.Screen().Split('\n').Last().Split(' ').Skip(1).ToArray();
	}
}
