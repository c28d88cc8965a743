// Stands in for the game engine's player loop: the build list of scenes, scene loads, Awake, Start
// and Update, Invoke, Destroy, key presses and trigger contacts, driven one frame at a time by the
// example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class Invocation
		{
			public MonoBehaviour script;
			public string method;
			public float time;
		}

		/// <summary>
		/// The build list: each scene's name and the method that creates its objects.
		/// </summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>> ();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		internal static int pendingLevel = -1;
		public static bool quitting;

		/// <summary>
		/// Empties the engine for a new run: no scenes, objects, saved keys or waiting calls.
		/// </summary>
		public static void Reset ()
		{
			Scenes.Clear ();
			prefs.Clear ();
			objects.Clear ();
			destroyed.Clear ();
			invokes.Clear ();
			keysDown.Clear ();
			keysPressed.Clear ();
			pendingLevel = -1;
			quitting = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		/// <summary>
		/// Destroys every object, creates the scene's, then runs Awake on the scripts of active objects.
		/// </summary>
		public static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = index;
			Scenes [index].Value ();
			foreach (MonoBehaviour script in Scripts ()) {
				Wake (script);
			}
		}

		public static void Press (KeyCode key)
		{
			keysPressed.Add (key);
		}

		/// <summary>
		/// Runs one frame of the given real length.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			keysDown.UnionWith (keysPressed);
			keysPressed.Clear ();
			foreach (MonoBehaviour script in Scripts ()) {
				Begin (script);
			}
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.enabled && script.gameObject.activeInHierarchy) {
					Begin (script);
					Call (script, "Update");
				}
			}
			foreach (Invocation invocation in invokes.ToArray ()) {
				invocation.time -= Time.deltaTime;
				if (invocation.time <= 0 && invokes.Remove (invocation)) {
					MethodInfo method = Method (invocation.script, invocation.method);
					if (method == null) {
						Debug.LogError ("Trying to Invoke method: " + invocation.script.GetType ().Name + "." + invocation.method + " couldn't be called.");
					} else {
						Call (invocation.script, method);
					}
				}
			}
			keysDown.Clear ();
			foreach (GameObject gone in destroyed) {
				objects.RemoveAll (o => IsUnder (o.transform, gone.transform));
			}
			invokes.RemoveAll (i => !objects.Contains (i.script.gameObject));
			destroyed.Clear ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load (level);
			}
		}

		/// <summary>
		/// The two objects meet: OnTriggerEnter on both objects' scripts with the other's collider,
		/// unless either collider is missing or disabled.
		/// </summary>
		public static void Touch (GameObject a, GameObject b)
		{
			Collider colliderA = a.GetComponent<Collider> ();
			Collider colliderB = b.GetComponent<Collider> ();
			if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled) {
				return;
			}
			foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour> ()) {
				Call (script, Method (script, "OnTriggerEnter"), colliderB);
			}
			foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour> ()) {
				Call (script, Method (script, "OnTriggerEnter"), colliderA);
			}
		}

		/// <summary>
		/// Calls a script's method as the engine does: an exception is logged and the frame goes on.
		/// </summary>
		public static void Call (MonoBehaviour script, MethodInfo method, params object[] args)
		{
			if (method == null) {
				return;
			}
			try {
				method.Invoke (script, args);
			} catch (Exception e) {
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Debug.LogError (script.GetType ().Name + "." + method.Name + ": " + cause.GetType ().Name + ": " + cause.Message);
			}
		}

		static void Call (MonoBehaviour script, string name)
		{
			Call (script, Method (script, name));
		}

		static MethodInfo Method (MonoBehaviour script, string name)
		{
			return script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static bool IsUnder (Transform t, Transform ancestor)
		{
			return t == ancestor || (t.parent != null && IsUnder (t.parent, ancestor));
		}

		/// <summary>
		/// The scripts of active objects, taken before a pass so that scripts may change the scene.
		/// </summary>
		static List<MonoBehaviour> Scripts ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		static void Wake (MonoBehaviour script)
		{
			if (!script.awoken) {
				script.awoken = true;
				Call (script, "Awake");
			}
		}

		static void Begin (MonoBehaviour script)
		{
			Wake (script);
			if (!script.started && script.gameObject.activeInHierarchy && script.enabled) {
				script.started = true;
				Call (script, "Start");
			}
		}
	}
}
