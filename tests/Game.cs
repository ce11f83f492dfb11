using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the host on a saved game of its own and plays commands, as the console program does.
/// </summary>
public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	public readonly string Prefs = Path.GetTempFileName ();

	public Game (params string[] saved)
	{
		File.WriteAllLines (Prefs, saved);
		AttachedDttached.harvest = false;
		Runtime.Out = output;
		Host.Start (Prefs);
	}

	public string Output { get { return output.ToString (); } }

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Do (params string[] commands)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands) {
			Host.Command (command);
		}
		return Output.Substring (start);
	}

	/// <summary>
	/// Starts on the plot screen and opens a planted plot's field through the loading scene.
	/// </summary>
	public static Game Field (int plot, params string[] saved)
	{
		Game game = new Game (saved);
		game.Do ("send Canvas Play", "wait 0.02", "send PlotHolder" + plot + " OnClick", "wait 0.2");
		return game;
	}

	public bool Active (string name)
	{
		return Do ("show " + name).Contains (" active=True tag=");
	}

	public int Count (string name)
	{
		return Runtime.Objects.Count (o => o.name == name);
	}

	public void Dispose ()
	{
		Runtime.Out = Console.Out;
		File.Delete (Prefs);
	}
}
