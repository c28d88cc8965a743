/*
 * Builds each scene's objects in code and drives the stubbed engine loop from text commands. The
 * constructor resets EngineLoop, registers the named scene-building methods as the build list and
 * loads scene 0. Run splits a line into words and picks one action: frames, a key press, a
 * contact, a scene load, a dump of the scene, the saved settings, or a tap that calls a public
 * script method by reflection. Each action except show and prefs is followed by at least one frame
 * of FrameLength seconds. All state lives in EngineLoop's statics, so building a new Example
 * discards the previous run's objects, scenes and settings. Find and Script see only active
 * objects, in creation order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: builds the scenes in code, as the engine's scene files
/// and inspector would, and turns typed commands into frames, taps, key presses and contacts.
/// </summary>
public class Example
{
	/// <summary>
	/// Real seconds per frame; "wait 1" runs Math.Round(1 / 0.02) = 50 frames, and "wait 0.5" runs
	/// 25.
	/// </summary>
	const float FrameLength = 0.02f;

	/// <summary>
	/// Empties the engine, takes the build list (index 0 first) and loads scene 0.
	/// </summary>
	public Example (params string[] build)
	{
		EngineLoop.Reset ();
		Dictionary<string, Action> scenes = new Dictionary<string, Action> {
			{ "Splash", Splash }, { "GameMenu", GameMenuScene }, { "GamePlay", GamePlayScene },
			{ "MainMenuStunts", MainMenuStunts }, { "Race", Race }
		};
		// The build list follows the argument order, and unknown names are skipped, so later
		// scenes move down; "Splash Foo GameMenu" puts GameMenu at index 1, which is the index
		// that Application.LoadLevel(int) sees.
		foreach (string name in build) {
			if (scenes.ContainsKey (name)) {
				EngineLoop.Scenes.Add (new KeyValuePair<string, Action> (name, scenes [name]));
			} else {
				Console.WriteLine ("unknown scene " + name);
			}
		}
		if (EngineLoop.Scenes.Count > 0) {
			EngineLoop.Load (0);
		}
	}

	/// <summary>
	/// Runs one command line: wait, Script.Method [arg], key, touch, load, show or prefs.
	/// </summary>
	public void Run (string line)
	{
		Console.WriteLine ("> " + line);
		// Removing empty entries lets repeated spaces separate words, and a blank line gives no
		// words and does nothing.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		string arg = words.Length > 1 ? words [1] : null;
		double seconds;
		// The invariant culture makes "0.5" parse on any locale; a wait without a number matches
		// no branch and ends as an unknown command. The loop stops early once the game quits.
		if (words [0] == "wait" && double.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = (int)Math.Round (seconds / FrameLength); i > 0 && !EngineLoop.quitting; i--) {
				EngineLoop.Frame (FrameLength);
			}
		} else if (words [0] == "key" && arg != null) {
			KeyCode key;
			// Enum.TryParse is case-sensitive here and also takes a number, so "27" gives Escape.
			if (Enum.TryParse (arg, out key)) {
				// The key is only queued; GetKeyDown reports it during the frame that follows.
				EngineLoop.Press (key);
				EngineLoop.Frame (FrameLength);
			} else {
				Console.WriteLine ("unknown key " + arg);
			}
		} else if (words [0] == "touch" && words.Length == 3) {
			// Both words go through Find, so an object's name, tag or script name all work;
			// without an enabled collider on both objects, Touch does nothing and no message is
			// printed.
			GameObject a = Find (words [1]), b = Find (words [2]);
			if (a == null || b == null) {
				Console.WriteLine ("no active object " + (a == null ? words [1] : words [2]));
			} else {
				EngineLoop.Touch (a, b);
				EngineLoop.Frame (FrameLength);
			}
		} else if (words [0] == "load" && arg != null) {
			// The load happens at once, unlike Application.LoadLevel, which waits for the end of a
			// frame; the frame after it runs Start and Update.
			int index = EngineLoop.Scenes.FindIndex (s => s.Key == arg);
			if (index < 0) {
				Console.WriteLine ("unknown scene " + arg);
			} else {
				EngineLoop.Load (index);
				EngineLoop.Frame (FrameLength);
			}
		} else if (words [0] == "show") {
			Show ();
		} else if (words [0] == "prefs") {
			foreach (KeyValuePair<string, int> pref in EngineLoop.prefs) {
				Console.WriteLine (pref.Key + " = " + pref.Value);
			}
		} else if (words [0].Contains (".")) {
			// The line is split at the first dot: "GameMenu.Play 3" gives script "GameMenu",
			// method "Play" and argument "3".
			Tap (words [0].Substring (0, words [0].IndexOf ('.')), words [0].Substring (words [0].IndexOf ('.') + 1), arg);
		} else {
			Console.WriteLine ("unknown command " + words [0]);
		}
	}

	/// <summary>
	/// What a tapped button does: the public method on the first active object with that script,
	/// then one frame.
	/// </summary>
	void Tap (string scriptName, string methodName, string arg)
	{
		// Assembly.GetType needs the full type name, so a script inside a namespace needs that
		// namespace in the command.
		Type type = typeof(GameMenu).Assembly.GetType (scriptName);
		MonoBehaviour script = type == null ? null : Script (type) as MonoBehaviour;
		// Only public instance methods are found, so private handlers can't be tapped.
		MethodInfo method = type == null ? null : type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public);
		int number;
		if (script == null) {
			Console.WriteLine ("no active script " + scriptName);
		} else if (method == null) {
			Console.WriteLine ("unknown method " + scriptName + "." + methodName);
		} else {
			// A whole number is passed as an int and anything else as a string: "3" gives 3, "red"
			// gives "red". A wrong count or type of arguments fails inside EngineLoop.Call, which
			// logs it.
			object[] args = arg == null ? new object[0] : new object[] { int.TryParse (arg, out number) ? (object)number : arg };
			EngineLoop.Call (script, method, args);
			EngineLoop.Frame (FrameLength);
		}
	}

	/// <summary>
	/// The first active object with that name, tag or script.
	/// </summary>
	public GameObject Find (string key)
	{
		// Objects are checked in creation order and each object is matched on name, tag or script
		// together, so an earlier object found by its tag wins over a later one that has the name.
		return EngineLoop.objects.FirstOrDefault (o => o.activeInHierarchy
			&& (o.name == key || o.tag == key || o.GetComponents<Component> ().Any (c => c.GetType ().Name == key)));
	}

	/// <summary>
	/// The first active object's script of that type.
	/// </summary>
	public T Script<T> () where T : Component
	{
		return (T)Script (typeof(T));
	}

	static Component Script (Type type)
	{
		// GetComponent(Type) uses IsInstanceOfType, so a subclass of the requested script also
		// matches.
		return EngineLoop.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
	}

	void Show ()
	{
		Console.WriteLine ("scene " + EngineLoop.Scenes [Application.loadedLevel].Key);
		// Only root objects start a walk; children are reached through the recursive Show.
		foreach (GameObject o in EngineLoop.objects.Where (o => o.transform.parent == null)) {
			Show (o.transform, "");
		}
		Console.WriteLine ("timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
	}

	static void Show (Transform t, string parentPath)
	{
		// An inactive object is skipped together with its whole subtree.
		if (t.gameObject.activeSelf) {
			string path = parentPath + t.gameObject.name;
			// Every component but the Transform is added in brackets, e.g. GamePlay/HUD/text [Text
			// ""].
			Console.WriteLine (path + string.Concat (t.gameObject.GetComponents<Component> ().Where (c => !(c is Transform)).Select (State)));
			for (int i = 0; i < t.childCount; i++) {
				Show (t.GetChild (i), path + "/");
			}
		}
	}

	static string State (Component c)
	{
		string state = " [" + c.GetType ().Name;
		if (c is Text) {
			state += " \"" + ((Text)c).text + "\"";
		} else if (c is Button) {
			state += ((Button)c).interactable ? " interactable" : " not interactable";
		} else if (c is Animator) {
			state += string.Concat (((Animator)c).bools.Select (b => " " + b.Key + "=" + b.Value));
		}
		// Collider does not derive from Behaviour in these classes, so its enabled flag is checked
		// separately.
		if ((c is Behaviour && !((Behaviour)c).enabled) || (c is Collider && !((Collider)c).enabled)) {
			state += " disabled";
		}
		return state + "]";
	}

	/// <summary>
	/// The GameObject constructor already adds the object to EngineLoop.objects; an inactive object
	/// still exists and is reachable through the script fields, but Find and Script skip it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// An array field's placeholders, Field[0] to Field[count-1]; the first `active` start active.
	/// </summary>
	static GameObject[] Objs (string field, int count, GameObject parent, int active)
	{
		// Objs("vehicles", 5, p, 0) makes vehicles[0] to vehicles[4], all inactive; an `active`
		// equal to count leaves all active.
		return Enumerable.Range (0, count).Select (i => Obj (field + "[" + i + "]", parent, i < active)).ToArray ();
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new()
	{
		return Obj (name, parent, active, tag).AddComponent<T> ();
	}

	void Splash ()
	{
		adInitialize ads = Add<adInitialize> ("adInitialize");
		// Every string field still null, public or not, takes its own field name, so the ids that
		// AdsManager logs show which field supplied them; fields with initial values keep them.
		foreach (FieldInfo field in typeof(adInitialize).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (field.FieldType == typeof(string) && field.GetValue (ads) == null) {
				field.SetValue (ads, field.Name);
			}
		}
		ads.mediumNativePosition = GoogleMobileAds.Api.AdPosition.Center;
		ads.largeNativePosition = GoogleMobileAds.Api.AdPosition.Bottom;
	}

	void GameMenuScene ()
	{
		GameMenu menu = Add<GameMenu> ("GameMenu");
		GameObject g = menu.gameObject;
		menu.MenuPenal = Obj ("MenuPenal", g);
		menu.ModeSelection = Obj ("ModeSelection", g, false);
		menu.ExitPenal = Obj ("ExitPenal", g, false);
		menu.Loading = Obj ("Loading", g, false);
		menu.CycleSelection = Obj ("CycleSelection", g, false);
		menu.inapp = Obj ("inapp", g, false);
		menu.AdsRemoveBtn = Obj ("AdsRemoveBtn", g);
		menu.Tittle = Obj ("Tittle", g);
		menu.Icon1 = Obj ("Icon1", g);
		menu.Stadiumlevels = Obj ("Stadiumlevels", g, false);
		menu.CityLevels = Obj ("CityLevels", g, false);
		menu.Score = Obj ("Score", g);
		menu.inapbtn = Obj ("inapbtn", g);
		menu.musicOn = Obj ("musicOn", g);
		menu.musicOff = Obj ("musicOff", g);
		menu.ErrorPanel = Obj ("ErrorPanel", g, false);
		// These children sit under CycleSelection, which starts inactive, so even the active nav
		// buttons and locks are not active in the hierarchy until it is shown.
		menu.vehicles = Objs ("vehicles", 5, menu.CycleSelection, 0);
		menu.SelectionCycle = Objs ("SelectionCycle", 5, menu.CycleSelection, 0);
		menu.vehiclesnNavBtn = Objs ("vehiclesnNavBtn", 2, menu.CycleSelection, 2);
		menu.vehiclelock = Objs ("vehiclelock", 4, menu.CycleSelection, 4);
		menu.GameScore1 = Add<Text> ("GameScore1", menu.Score);
		LevelSelection levels = Add<LevelSelection> ("LevelSelection");
		levels.LevelsToUnlock = Objs ("LevelsToUnlock", 15, levels.gameObject, 15).ToList ();
	}

	void GamePlayScene ()
	{
		GamePlay play = Add<GamePlay> ("GamePlay");
		GameObject g = play.gameObject;
		play.GamePause = Obj ("GamePause", g, false);
		play.GameFailed = Obj ("GameFailed", g, false);
		play.GameFailed1 = Obj ("GameFailed1", g, false);
		play.GameComplete = Obj ("GameComplete", g, false);
		play.TimeupFail = Obj ("TimeupFail", g, false);
		play.HUD = Obj ("HUD", g);
		play.controller = Obj ("controller", g);
		play.text = Add<Text> ("text", play.HUD);
		play.text2 = Add<Text> ("text2", g);
		play.CycleRed = Obj ("CycleRed", g, false);
		play.CycleBlue = Obj ("CycleBlue", g, false);
		play.CycleGreen = Obj ("CycleGreen", g, false);
		play.CycleWhite = Obj ("CycleWhite", g, false);
		play.CycleOrange = Obj ("CycleOrange", g, false);
		// Two disabled movers, each with a child Opponent1 or Opponent2 whose tag equals its name.
		for (int i = 1; i <= 2; i++) {
			hoMove mover = Add<hoMove> ("Mover" + i);
			mover.enabled = false;
			Obj ("Opponent" + i, mover.gameObject, true, "Opponent" + i);
		}
		Level2Enable level = Add<Level2Enable> ("Level2Enable");
		level.LevelStart = Obj ("LevelStart", level.gameObject);
		level.LevelEnd = Obj ("LevelEnd", level.gameObject);
		level.Player = Obj ("Player");
		// Start i sits at z = 100 * i with a SpawnPoint child at the same place, so Start3 and its
		// SpawnPoint are at z 300; all starts and ends begin inactive.
		for (int i = 1; i <= 16; i++) {
			GameObject start = Obj ("Start" + i, level.LevelStart, false);
			start.transform.position = new Vector3 (0, 0, 100 * i);
			Obj ("SpawnPoint", start).transform.position = start.transform.position;
			Obj ("End" + i, level.LevelEnd, false);
		}
	}

	void MainMenuStunts ()
	{
		GUIMANAGER gui = Add<GUIMANAGER> ("GUIMANAGER");
		GameObject g = gui.gameObject;
		gui.Panels = Objs ("Panels", 7, g, 1);
		gui.Tracks = Objs ("Tracks", 4, gui.Panels [3], 1);
		// Buttons go four to a track by i / 4: Track[0..3] under Tracks[0], up to Track[12..14]
		// under Tracks[3]; each starts not interactable.
		gui.Track = Enumerable.Range (0, 15).Select (i => Add<Button> ("Track[" + i + "]", gui.Tracks [i / 4]).gameObject).ToArray ();
		gui.StuntLevels = Obj ("StuntLevels", gui.Panels [2]);
		for (int i = 0; i < 5; i++) {
			Add<Button> ("StuntLevel" + (i + 1), gui.StuntLevels);
		}
		gui.StuntModeBtn = Add<Button> ("StuntModeBtn", gui.Panels [1]).gameObject;
		gui.StuntText = Obj ("StuntText", gui.Panels [1]);
		gui.Garage = Obj ("Garage", g, false);
		gui.Cycles = Objs ("Cycles", 5, gui.Garage, 0);
		gui.CycleLocks = Objs ("CycleLocks", 4, gui.Garage, 0);
		gui.NavBtn = Objs ("NavBtn", 2, gui.Panels [4], 2);
		gui.TotalScore = Add<Text> ("TotalScore", gui.Panels [0]);
		gui.TotalScore1 = Add<Text> ("TotalScore1", gui.Panels [4]);
		gui.LiveMain = Obj ("LiveMain", g, false);
		gui.SoundBtn = Objs ("SoundBtn", 2, gui.Panels [0], 2);
		gui.MainPanel = Obj ("MainPanel", g);
	}

	void Race ()
	{
		GameManager manager = Add<GameManager> ("GameManager");
		GameObject g = manager.gameObject;
		manager.RaceLevels = Objs ("RaceLevels", 2, g, 2);
		for (int i = 1; i <= 16; i++) {
			// Both RaceLevels are active, but every Start i and every EndPoint-tagged Finish i
			// starts inactive.
			Obj ("Start" + i, manager.RaceLevels [0], false).transform.position = new Vector3 (0, 0, 100 * i);
			Add<BoxCollider> ("Finish" + i, manager.RaceLevels [1], false, "EndPoint");
		}
		manager.StuntLevels = Objs ("StuntLevels", 5, g, 0);
		for (int i = 0; i < 5; i++) {
			// Each StuntLevels[i] gets a Track with a Spawn at x = 100 * i and an active EndPoint
			// finish; the stunt levels themselves start inactive.
			Obj ("Spawn", Obj ("Track", manager.StuntLevels [i])).transform.position = new Vector3 (100 * i, 0, 0);
			Add<BoxCollider> ("Finish", manager.StuntLevels [i], true, "EndPoint");
		}
		manager.GPanels = Objs ("GPanels", 4, g, 1);
		manager.Environements = Objs ("Environements", 4, g, 0);
		manager.TimeVal = Add<Text> ("TimeVal", manager.GPanels [0]);
		// The finish camera and both fireworks are shared by all five bikes.
		GameObject finishCamera = Obj ("FinishCamera", null, false);
		GameObject[] fireWorks = Objs ("FireWorks", 2, null, 0);
		manager.Cycle = Objs ("Cycle", 5, g, 0);
		foreach (GameObject bike in manager.Cycle) {
			Player player = bike.AddComponent<Player> ();
			player.bikeScript = bike.AddComponent<BikeControl> ();
			player.Anim = bike.AddComponent<Animator> ();
			bike.AddComponent<BoxCollider> ();
			player.Canvas = manager.GPanels [0];
			player.Camera = finishCamera;
			player.FireWorks = fireWorks;
		}
		StartPlay play = Add<StartPlay> ("StartPlay");
		play.Stuff = Objs ("Stuff", 2, play.gameObject, 0);
		// Only Stuff[1] starts active.
		play.Stuff [1].SetActive (true);
		play.go = play.gameObject.AddComponent<AudioSource> ();
		play.goo = new AudioClip { name = "goo" };
		Add<OpponentsScript> ("Oppo1", null, true, "Oppo1");
		Add<Opponent2> ("Oppo2", null, true, "Oppo2");
		foreach (string oppo in new[] { "Oppo1", "Oppo2" }) {
			// The opponents are found by name or tag before any Awake runs, and each gets a
			// disabled mover and a collider for touch commands.
			Find (oppo).AddComponent<hoMove> ().enabled = false;
			Find (oppo).AddComponent<BoxCollider> ();
		}
		// These tagged objects are found by tag, and Hit and lfail carry colliders so that touch
		// commands can reach them.
		Add<BikeCamera> ("MainCamera", null, true, "MainCamera");
		Add<CameraShake> ("Camera", null, true, "Camera").enabled = false;
		Add<BoxCollider> ("Hit", null, true, "Hit");
		Add<BoxCollider> ("lfail", null, true, "lfail");
	}
}
