/*
 * Exercises the menu and gameplay scenes of the cycling game by driving them through Run commands
 * and checking which objects are visible, the saved PlayerPrefs values, the static flags and the
 * log of engine calls. Each test builds on the Example set up in the constructor, so scene 0 is
 * the menu and scene 1 is gameplay. The Menu property and the Play helper fetch live scripts after
 * each scene load. Static fields such as GamePlay.isnext and GameMenu.NetError carry state between
 * the two scenes, so tests that set them must do so before the scene that reads them starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The build GameMenu GamePlay.
/// </summary>
public class MenuBuildTests : ExampleRun
{
	/// <summary>
	/// Scene order matters: the asserts treat Application.loadedLevel 0 as GameMenu and 1 as
	/// GamePlay.
	/// </summary>
	public MenuBuildTests ()
	{
		Game = new Example ("GameMenu", "GamePlay");
	}

	/// <summary>
	/// Looked up on every read, so after a scene reload it returns the new GameMenu instance; the
	/// Home step relies on this to show that a reload happened.
	/// </summary>
	GameMenu Menu { get { return Game.Script<GameMenu> (); } }

	/// <summary>
	/// Picks a level from the menu, waits one short frame for GamePlay to load, then returns that
	/// scene's script.
	/// </summary>
	GamePlay Play (int level)
	{
		Run ("GameMenu.Levelselection " + level, "wait 0.02");
		return Game.Script<GamePlay> ();
	}

	[Fact]
	public void MenuStartRestoresSavedStateAndOpensModesAfterNext ()
	{
		// The saved values are set before Menu is first read, so the menu's start-up code sees
		// them and restores the lock icons, the score text and the music state.
		PlayerPrefs.SetInt ("Bluecycle", 2);
		PlayerPrefs.SetInt ("Greencycle", 2);
		PlayerPrefs.SetInt ("Orangecycle", 5);
		PlayerPrefs.SetInt ("totalScore", 1234);
		PlayerPrefs.SetInt ("music", 1);
		GamePlay.isnext = true;
		GameMenu menu = Menu;
		Run ("wait 0.02");
		// With these values, lock icons 0 and 3 hide while 1 and 2 stay, so each bike's icon
		// follows its own saved key and value.
		Assert.Equal (new[] { false, true, true, false }, Shown (menu.vehiclelock));
		Assert.Equal ("1234", menu.GameScore1.text);
		// With no swipe yet, the carousel sits on its first bike, and VN is that bike's index plus
		// one.
		Assert.Equal (1, GameMenu.VN);
		Assert.Equal (new[] { true, false, false, false, false }, Shown (menu.vehicles));
		// A saved music value of 1 shows the musicOff button and pauses the AudioListener.
		Assert.Equal (new[] { false, true }, Shown (menu.musicOn, menu.musicOff));
		Assert.True (AudioListener.pause);
		// GamePlay.isnext is read once at start: the menu opens straight on mode selection and
		// clears the flag, so a later menu load starts on the main panel.
		Assert.Equal (new[] { false, true }, Shown (menu.MenuPenal, menu.ModeSelection));
		Assert.False (GamePlay.isnext);
	}

	[Fact]
	public void MenuButtonsWalkThePanels ()
	{
		GameMenu menu = Menu;
		Run ("GameMenu.Buttons play");
		// Play moves from the main panel to bike selection and hides the in-app button along with
		// the main panel.
		Assert.Equal (new[] { false, true, false }, Shown (menu.MenuPenal, menu.CycleSelection, menu.inapbtn));
		string[] bikes = { "CycleRed", "CycleBlue", "CycleGreen", "CycleWhite", "CycleOrange" };
		// The five bike buttons set GameMenu.Cycle to 1 through 5 in this order, and each one
		// moves on to mode selection.
		for (int i = 0; i < 5; i++) {
			Run ("GameMenu.Buttons " + bikes [i]);
			Assert.Equal (i + 1, GameMenu.Cycle);
			Assert.Equal (new[] { false, true }, Shown (menu.CycleSelection, menu.ModeSelection));
		}
		Run ("GameMenu.Buttons StadiumLevels");
		Assert.Equal (new[] { false, true }, Shown (menu.ModeSelection, menu.Stadiumlevels));
		// back3 leaves the stadium list for mode selection, and CityLevels then opens the city
		// list.
		Run ("GameMenu.Buttons back3", "GameMenu.Buttons CityLevels");
		Assert.Equal (new[] { false, false, true }, Shown (menu.ModeSelection, menu.Stadiumlevels, menu.CityLevels));
		Run ("GameMenu.Buttons back3");
		Assert.Equal (new[] { true, false }, Shown (menu.ModeSelection, menu.CityLevels));
		// Each back button steps one panel up: back2 goes from modes to bikes, back1 from bikes to
		// the main panel, where the in-app button shows again.
		Run ("GameMenu.Buttons back2");
		Assert.Equal (new[] { true, false }, Shown (menu.CycleSelection, menu.ModeSelection));
		Run ("GameMenu.Buttons back1");
		Assert.Equal (new[] { true, false, true }, Shown (menu.MenuPenal, menu.CycleSelection, menu.inapbtn));
		Run ("GameMenu.Buttons inapp");
		Assert.Equal (new[] { false, true }, Shown (menu.MenuPenal, menu.inapp));
		Run ("GameMenu.Buttons back1", "GameMenu.Buttons exit");
		Assert.Equal (new[] { false, true }, Shown (menu.MenuPenal, menu.ExitPenal));
		Run ("GameMenu.Buttons no");
		Assert.Equal (new[] { true, false }, Shown (menu.MenuPenal, menu.ExitPenal));
		// Quit only opens the exit panel, hiding the main panel and title; the yes button at the
		// end is what calls Application.Quit.
		Run ("GameMenu.Buttons Quit");
		Assert.Equal (new[] { false, false, true }, Shown (menu.MenuPenal, menu.Tittle, menu.ExitPenal));
		// The error flag is checked on a frame update, so the panel appears only after a wait;
		// Close clears both the flag and the panel.
		GameMenu.NetError = true;
		Run ("wait 0.02");
		Assert.True (menu.ErrorPanel.activeSelf);
		Run ("GameMenu.Buttons Close");
		Assert.False (GameMenu.NetError || menu.ErrorPanel.activeSelf);
		// The music button toggles the saved value: from 0 it stores 1 and pauses audio, and a
		// second press stores 0 and resumes it.
		Run ("GameMenu.Buttons music");
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.True (AudioListener.pause);
		Run ("GameMenu.Buttons music");
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.False (AudioListener.pause);
		// Store links are checked through the logged Application.OpenURL call that Run returns.
		Assert.Contains ("Application.OpenURL(https://play.google.com/store/apps/details?id=com.example.citybicycle.sim)", Run ("GameMenu.Buttons rateus"));
		Assert.Contains ("Application.OpenURL(https://play.google.com/store/apps/details?id=com.example.modern.train.simulation)", Run ("GameMenu.Buttons GameIcon1"));
		Assert.Contains ("Application.OpenURL(https://play.google.com/store/apps/details?id=com.example.real.parking.testcar)", Run ("GameMenu.Buttons GameIcon2"));
		Run ("GameMenu.Buttons Home");
		Assert.NotSame (menu, Menu);
		Assert.Contains ("Application.Quit()", Run ("GameMenu.Buttons yes"));
		Assert.True (EngineLoop.quitting);
	}

	[Fact]
	public void BackButtonsActOnlyFromTheirPanels ()
	{
		GameMenu menu = Menu;
		// Each back button acts only from its own panel, so pressing them from the main panel
		// leaves every panel as it was.
		Run ("GameMenu.Buttons back2", "GameMenu.Buttons back3", "GameMenu.Buttons back1");
		Assert.Equal (new[] { true, false, false }, Shown (menu.MenuPenal, menu.CycleSelection, menu.ModeSelection));
		// The in-app button likewise does nothing while bike selection is open.
		Run ("GameMenu.Buttons play", "GameMenu.Buttons inapp");
		Assert.Equal (new[] { true, false }, Shown (menu.CycleSelection, menu.inapp));
	}

	[Fact]
	public void EscapeStepsBackThroughModesMenuAndExit ()
	{
		GameMenu menu = Menu;
		// Escape on mode selection returns to the main panel, not to bike selection, and shows the
		// in-app button again.
		Run ("GameMenu.Buttons play", "GameMenu.Buttons CycleRed", "key Escape");
		Assert.Equal (new[] { true, true, false, false }, Shown (menu.MenuPenal, menu.inapbtn, menu.ModeSelection, menu.ExitPenal));
		// A second Escape on the main panel opens the exit panel and hides the title.
		Run ("key Escape");
		Assert.Equal (new[] { false, false }, Shown (menu.MenuPenal, menu.Tittle));
		Assert.True (menu.ExitPenal.activeSelf);
		// A third Escape closes the exit panel and restores the main panel and title.
		Run ("key Escape");
		Assert.Equal (new[] { true, true, false }, Shown (menu.MenuPenal, menu.Tittle, menu.ExitPenal));
	}

	[Fact]
	public void CarouselRedrawsBikeMarkerAndNavButtons ()
	{
		GameMenu menu = Menu;
		// One right swipe moves from bike 0 to bike 1, and the bike model and its selection marker
		// switch together; in the middle of the list both nav buttons show.
		Run ("GameMenu.Buttons play", "GameMenu.Vehicleselection SwipeRight");
		Assert.Equal (new[] { false, true, false, false, false }, Shown (menu.vehicles));
		Assert.Equal (new[] { false, true, false, false, false }, Shown (menu.SelectionCycle));
		Assert.Equal (new[] { true, true }, Shown (menu.vehiclesnNavBtn));
		// Three more swipes reach index 4, the last bike, where the second nav button hides.
		Run ("GameMenu.Vehicleselection SwipeRight", "GameMenu.Vehicleselection SwipeRight", "GameMenu.Vehicleselection SwipeRight");
		Assert.Equal (new[] { false, false, false, false, true }, Shown (menu.vehicles));
		Assert.Equal (new[] { true, false }, Shown (menu.vehiclesnNavBtn));
		// A left swipe from index 4 gives VN 4, which shows that VN is the index plus one.
		Run ("GameMenu.Vehicleselection SwipeLeft");
		Assert.Equal (4, GameMenu.VN);
		Assert.True (menu.vehicles [3].activeSelf && menu.SelectionCycle [3].activeSelf);
	}

	[Fact]
	public void BuyingABikeSpendsPoints ()
	{
		// Green costs 5000 points: 6000 - 5000 leaves 1000 in both the pref and the score label,
		// and Greencycle is stored as 3, which hides lock icon 1.
		PlayerPrefs.SetInt ("totalScore", 6000);
		GameMenu menu = Menu;
		Run ("GameMenu.CycleUnlock Buygreen");
		Assert.Equal (1000, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Greencycle"));
		Assert.False (menu.vehiclelock [1].activeSelf);
		Assert.Equal ("1000", menu.GameScore1.text);
	}

	[Fact]
	public void TooFewPointsBuyNoBike ()
	{
		// 19999 points cannot buy orange, so the score, the Orangecycle pref and lock icon 3 all
		// stay unchanged.
		PlayerPrefs.SetInt ("totalScore", 19999);
		GameMenu menu = Menu;
		Run ("GameMenu.CycleUnlock Buyorange");
		Assert.Equal (19999, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Orangecycle"));
		Assert.True (menu.vehiclelock [3].activeSelf);
	}

	[Fact]
	public void LevelListsHideTheSavedLocks ()
	{
		// Entry i of LevelsToUnlock follows key LevelLock(i+2): with keys 2, 3, 10 and 16 saved,
		// entries 0, 1, 8 and 14 hide.
		PlayerPrefs.SetInt ("CityMode", 2);
		PlayerPrefs.SetInt ("LevelLock2", 2);
		PlayerPrefs.SetInt ("LevelLock3", 2);
		PlayerPrefs.SetInt ("LevelLock10", 10);
		PlayerPrefs.SetInt ("LevelLock16", 16);
		LevelSelection levels = Game.Script<LevelSelection> ();
		Run ("wait 0.02");
		Assert.Equal (new[] { false, false, true, true, true, true, true, true, false, true, true, true, true, true, false },
			levels.LevelsToUnlock.Select (l => l.activeSelf));
	}

	[Fact]
	public void PlayingALevelShowsItsStartEndBikeAndTime ()
	{
		Run ("GameMenu.Buttons play", "GameMenu.Buttons CycleBlue", "GameMenu.Buttons CityLevels");
		// Level 9 turns on child 8 of the start and end holders (the index is level minus one) and
		// places the player at z = 100 × 9 = 900.
		GamePlay play = Play (9);
		Level2Enable level = Game.Script<Level2Enable> ();
		Assert.Equal ("GamePlay", EngineLoop.Scenes [Application.loadedLevel].Key);
		Assert.True (level.LevelStart.transform.GetChild (8).gameObject.activeSelf && level.LevelEnd.transform.GetChild (8).gameObject.activeSelf);
		Assert.False (level.LevelStart.transform.GetChild (7).gameObject.activeSelf);
		Assert.Equal (900, level.Player.transform.position.z);
		// GameMenu.Cycle 2 (the blue bike) carries into GamePlay, which shows only the matching
		// bike.
		Assert.Equal (new[] { false, true, false, false, false }, Shown (play.CycleRed, play.CycleBlue, play.CycleGreen, play.CycleWhite, play.CycleOrange));
		Assert.False (play.HUD.activeSelf);
		// The HUD stays hidden during the start countdown; once it ends, the level 9 timer reads
		// 80.
		Run ("wait 3.1");
		Assert.Equal ("80", play.text.text);
	}

	[Fact]
	public void RaceClockCountsDownStartsOpponentsAndTimesUp ()
	{
		// Timeline from load: "2" at about 0.5 s and "GO" at about 2.5 s, but the movers are still
		// off; by about 3.1 s both movers run, the HUD shows and the countdown text hides.
		GamePlay play = Play (1);
		Run ("wait 0.5");
		Assert.Equal ("2", play.text2.text);
		Run ("wait 2");
		Assert.Equal ("GO", play.text2.text);
		Assert.False (Game.Find ("Mover1").GetComponent<hoMove> ().enabled);
		Run ("wait 0.6");
		Assert.True (Game.Find ("Mover1").GetComponent<hoMove> ().enabled && Game.Find ("Mover2").GetComponent<hoMove> ().enabled);
		Assert.Equal (new[] { true, false }, Shown (play.HUD, play.text2.gameObject));
		// Around 33.6 s the time-up panel is still hidden; by 33.8 s it shows with no ad call yet,
		// the two ad calls follow by 34.0 s, and no further ads come after.
		Run ("wait 30.5");
		Assert.False (play.TimeupFail.activeSelf);
		Assert.DoesNotContain ("AdsManager", Run ("wait 0.2"));
		Assert.Equal (new[] { false, true }, Shown (play.HUD, play.TimeupFail));
		string log = Run ("wait 0.2");
		Assert.Contains ("AdsManager.showUnityAdmob()", log);
		Assert.Contains ("AdsManager.showBanner()", log);
		Assert.DoesNotContain ("AdsManager", Run ("wait 2"));
	}

	[Fact]
	public void PauseAndEscapeFreezeAndResumeTheLevel ()
	{
		GamePlay play = Play (1);
		// Pause sets timeScale to 0 and swaps the HUD and controller for the pause panel.
		Run ("GamePlay.Pause");
		Assert.Equal (new[] { true, false, false }, Shown (play.GamePause, play.HUD, play.controller));
		Assert.Equal (0, Time.timeScale);
		// Escape toggles pause: the first press resumes at timeScale 1, the next one pauses again.
		Run ("key Escape");
		Assert.Equal (new[] { false, true, true }, Shown (play.GamePause, play.HUD, play.controller));
		Assert.Equal (1, Time.timeScale);
		Run ("key Escape");
		Assert.True (play.GamePause.activeSelf);
		// Resume followed by pausenew ends paused, so pausenew undoes Resume.
		Run ("GamePlay.Resume", "GamePlay.pausenew");
		Assert.Equal (new[] { true, false }, Shown (play.GamePause, play.HUD));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void GameplayButtonsSwitchPanelsAndScenes ()
	{
		GamePlay play = Play (1);
		// The fail and complete panels replace each other and the HUD, but GameFailPanel1 and the
		// pause panel can show together.
		Run ("GamePlay.GameFailPanel");
		Assert.Equal (new[] { false, true, false }, Shown (play.HUD, play.GameFailed, play.GameComplete));
		Run ("GamePlay.GameCompletePanel");
		Assert.Equal (new[] { true, false }, Shown (play.GameComplete, play.GameFailed));
		Run ("GamePlay.GameFailPanel1", "GamePlay.GamePausePanel");
		Assert.Equal (new[] { true, true }, Shown (play.GameFailed1, play.GamePause));
		// Restart reloads GamePlay, giving a new script, and sets timeScale back to 1 after the
		// pause.
		Run ("GamePlay.pausenew", "GamePlay.Restart", "wait 0.02");
		Assert.NotSame (play, Game.Script<GamePlay> ());
		Assert.Equal (1, Time.timeScale);
		// Choosing level 5 in gameplay stores it in GameMenu.Level and turns on start child 4.
		Run ("GamePlay.LevelSelection 5", "wait 0.02");
		Assert.Equal (5, GameMenu.Level);
		Assert.True (Game.Script<Level2Enable> ().LevelStart.transform.GetChild (4).gameObject.activeSelf);
		Run ("GamePlay.Home");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void NextReturnsToTheMenuOnModeSelection ()
	{
		Play (1);
		// Next loads the menu scene and sets up its return, so the menu opens on mode selection.
		Run ("GamePlay.Next", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (new[] { false, true }, Shown (Menu.MenuPenal, Menu.ModeSelection));
	}
}
