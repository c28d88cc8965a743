using System;

/// <summary>
/// The start: the build list from the command line, then one command a line from standard input,
/// until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Example example = new Example (args);
		string line;
		while (!UnityEngine.EngineLoop.quitting && (line = Console.ReadLine ()) != null) {
			example.Run (line);
		}
	}
}
