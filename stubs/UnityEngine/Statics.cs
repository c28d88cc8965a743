// Stands in for the game engine (UnityEngine): its static services (saved settings, time, scene
// loading, input, screen, random numbers, maths and logging), with only the members that src/ and
// stubs/ call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Kept in memory for the run; nothing but the scripts and a test's own call writes a key.
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return EngineLoop.prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			EngineLoop.prefs [key] = value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// The frame's length times the timeScale at the frame's start.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The load happens at the end of the current frame, so the caller's later lines still run.
		/// </summary>
		public static void LoadLevel (int index)
		{
			if (index < 0 || index >= EngineLoop.Scenes.Count) {
				Debug.LogError ("Scene with build index " + index + " couldn't be loaded because it is not in the build list.");
			} else {
				EngineLoop.pendingLevel = index;
			}
		}

		public static void LoadLevel (string name)
		{
			int index = EngineLoop.Scenes.FindIndex (s => s.Key == name);
			if (index < 0) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it is not in the build list.");
			} else {
				EngineLoop.pendingLevel = index;
			}
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Application.OpenURL(" + url + ")");
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit()");
			EngineLoop.quitting = true;
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return EngineLoop.keysDown.Contains (key);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}
}
