using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs a build through the example with the engine's log captured, from a clean state of the
/// scripts' statics that survive scene loads.
/// </summary>
public abstract class ExampleRun : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter ();
	protected Example Game;
	int logged;

	protected ExampleRun ()
	{
		Console.SetOut (log);
		adInitialize.initializeOnce = false;
		GUIMANAGER.RL = GUIMANAGER.SL = GUIMANAGER.free = false;
		GUIMANAGER.RLevels = GUIMANAGER.SLevels = GUIMANAGER.cyclenum = 0;
		GameManager.lcom = GameManager.lfail = GameManager.next = false;
		GamePlay.isnext = false;
		GameMenu.Level = GameMenu.Cycle = GameMenu.VN = 0;
		GameMenu.NetError = InappPurchases.unlock = false;
	}

	/// <summary>
	/// Runs the command lines and returns what was logged since the last run.
	/// </summary>
	protected string Run (params string[] lines)
	{
		foreach (string line in lines) {
			Game.Run (line);
		}
		string text = log.ToString ().Substring (logged);
		logged += text.Length;
		return text;
	}

	protected static bool[] Shown (params GameObject[] objects)
	{
		return Array.ConvertAll (objects, o => o.activeSelf);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}
}
