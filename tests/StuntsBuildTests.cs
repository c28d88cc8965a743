/*
 * Exercises the splash, stunt menu and race scenes of the BMX game through Run commands, checking
 * visible objects, Button interactability, PlayerPrefs and the logged ad and engine calls. Scenes
 * are ordered Splash 0, MainMenuStunts 1 and Race 2. The Menu helper loads the menu and returns
 * its GUIMANAGER. The Race helper sets the static choices the Race scene reads at start (level,
 * race or stunt mode, bike) and then loads it. Static flags on GameManager such as next, lcom and
 * lfail pass results between the scenes or trigger outcomes in a running race.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The build Splash MainMenuStunts Race.
/// </summary>
public class StuntsBuildTests : ExampleRun
{
	/// <summary>
	/// Splash is loaded first, so a test that does nothing else stays on scene 0.
	/// </summary>
	public StuntsBuildTests ()
	{
		Game = new Example ("Splash", "MainMenuStunts", "Race");
	}

	GUIMANAGER Menu ()
	{
		Run ("load MainMenuStunts");
		return Game.Script<GUIMANAGER> ();
	}

	/// <summary>
	/// RLevels and SLevels both get the level, so one value serves either mode, while RL and SL are
	/// set as opposites. cyclenum 1 selects the first bike (Cycle[0]). These statics must be set
	/// before "load Race", because the Race scene reads them when it starts.
	/// </summary>
	GameManager Race (int level, bool race = true)
	{
		Menu ();
		GUIMANAGER.RLevels = GUIMANAGER.SLevels = level;
		GUIMANAGER.RL = race;
		GUIMANAGER.SL = !race;
		GUIMANAGER.cyclenum = 1;
		Run ("load Race");
		return Game.Script<GameManager> ();
	}

	[Fact]
	public void SplashStartsEveryAdNetworkThenLoadsTheMenuAfterFourSeconds ()
	{
		// initializeOnce must be set before a new Example is built, because the splash's start-up
		// reads it to decide whether to start the ad networks and move the banner.
		adInitialize.initializeOnce = true;
		AdsManager.BannerAtLeft = false;
		Game = new Example ("Splash", "MainMenuStunts", "Race");
		// At 3.9 s all init calls are logged but the splash is still on scene 0; by 4.1 s the menu
		// has loaded as scene 1.
		string log = Run ("wait 3.9");
		Assert.True (AdsManager.BannerAtLeft);
		foreach (string call in new[] { "initAdmobBanner(BannerId)", "initAdmobInterstitial(InterstitialId)", "InitUnityadd(unityid)",
			"InitHeyzap(heyzappid)", "InitAppLovin(YOUR_APPLOVIN_SDK_KEY)", "LoadAppLovin()", "LoadApLovinRewardedVideo()",
			"initSmallNativeAd(smallNativeID, 280, 80, Top)", "initMediumNativeAd(mediumNativeID, 280, 132, Center)",
			"initLargeNativeAd(largeNativeID, 280, 250, Bottom)" }) {
			Assert.Contains ("AdsManager." + call, log);
		}
		Assert.Equal (0, Application.loadedLevel);
		Run ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LaterSplashAwakeStartsNoAdNetworkAndStays ()
	{
		// Without initializeOnce the splash makes no ad calls and never leaves scene 0, even after
		// 5 s.
		Assert.DoesNotContain ("AdsManager", Run ("wait 5"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void AdButtonsReachTheirAdsManagerCalls ()
	{
		// Each pair maps an adInitialize button method to the AdsManager call it must log.
		foreach (string[] pair in new[] {
			new[] { "hideInterstitial", "HideAdmobInterstitial()" }, new[] { "requestAdmobRewarded", "RequestRewardBasedVideo(admobRewardedVideo)" },
			new[] { "showAdmobRewarded", "ShowRewardBasedVideo()" }, new[] { "showSmallNativeAd", "showNativeAds(small)" },
			new[] { "showmediumNativeAd", "showNativeAds(medium)" }, new[] { "showlargeNativeAd", "showNativeAds(large)" },
			new[] { "showAdmobBanner", "showBanner()" }, new[] { "hideSmallNativeAd", "hideSmallNativeAd()" },
			new[] { "hideMediumNativeAd", "hideMediumNativeAd()" }, new[] { "hideLargeNativeAd", "hideLargeNativeAd()" },
			new[] { "hideAdmobBanner", "hideBanner()" }, new[] { "showAdmobInterstitial", "ShowInterstitail()" },
			new[] { "showApplovinAD", "ShowApLovinRewardedVideo()" }, new[] { "showUnityAD", "ShowUnityADS()" },
			new[] { "showHeyzap", "heyzapShow()" }, new[] { "showTestSuite", "showTestSuite()" } }) {
			Assert.Contains ("AdsManager." + pair [1], Run ("adInitialize." + pair [0]));
		}
	}

	[Fact]
	public void StuntsMenuStartUnlocksSavedProgressAndOpensModesAfterNext ()
	{
		// Rlevels 15 unlocks stunt mode and every race track; Slevels 2 makes stunt levels 0 to 2
		// interactable, so Slevels + 1 levels open.
		PlayerPrefs.SetInt ("Rlevels", 15);
		PlayerPrefs.SetInt ("Slevels", 2);
		GameManager.next = true;
		GUIMANAGER gui = Menu ();
		Assert.True (gui.LiveMain.activeSelf);
		Assert.True (gui.StuntModeBtn.GetComponent<Button> ().interactable);
		Assert.False (gui.StuntText.activeSelf);
		Assert.Equal (new[] { true, true, true, false, false },
			Enumerable.Range (0, 5).Select (i => gui.StuntLevels.transform.GetChild (i).GetComponent<Button> ().interactable));
		Assert.All (gui.Track, t => Assert.True (t.GetComponent<Button> ().interactable));
		// With next set, the menu opens on Panels[1] and clears the flag.
		Assert.Equal (new[] { false, true }, Shown (gui.Panels [0], gui.Panels [1]));
		Assert.False (GameManager.next);
	}

	[Fact]
	public void StuntsMenuKeepsLockedWhatIsNotSaved ()
	{
		// Track i is interactable when i < Rlevels: with 14, track 13 opens but track 14 and stunt
		// mode stay locked.
		PlayerPrefs.SetInt ("Rlevels", 14);
		GUIMANAGER gui = Menu ();
		Assert.False (gui.StuntModeBtn.GetComponent<Button> ().interactable);
		Assert.True (gui.Track [13].GetComponent<Button> ().interactable);
		Assert.False (gui.Track [14].GetComponent<Button> ().interactable);
		Assert.Equal (new[] { true, false }, Shown (gui.Panels [0], gui.Panels [1]));
	}

	[Fact]
	public void StuntsMenuStartsWithEveryStuntLevelSaved ()
	{
		// Slevels 5 opens all five stunt levels, and with Rlevels 1 track 0 is still open.
		PlayerPrefs.SetInt ("Slevels", 5);
		PlayerPrefs.SetInt ("Rlevels", 1);
		GameManager.next = true;
		GUIMANAGER gui = Menu ();
		Assert.All (Enumerable.Range (0, 5), i => Assert.True (gui.StuntLevels.transform.GetChild (i).GetComponent<Button> ().interactable));
		Assert.True (gui.Track [0].GetComponent<Button> ().interactable);
		Assert.True (gui.Panels [1].activeSelf);
	}

	[Fact]
	public void MenuPanelsSwitch ()
	{
		GUIMANAGER gui = Menu ();
		// GuiPanels n shows Panels[n] and hides MainPanel while Panels[0] stays on.
		Run ("GUIMANAGER.GuiPanels 3");
		Assert.Equal (new[] { true, false, false, true, false, false, false }, Shown (gui.Panels));
		Assert.False (gui.MainPanel.activeSelf);
		Run ("GUIMANAGER.TrackPanels 2");
		Assert.Equal (new[] { false, false, true, false }, Shown (gui.Tracks));
		// Back 2 returns to Panels[1] from any of Panels[1] to [4]; Back 1 returns to Panels[0].
		Run ("GUIMANAGER.Back 2");
		Assert.Equal (new[] { true, false, false, false }, Shown (gui.Panels.Skip (1).Take (4).ToArray ()));
		Run ("GUIMANAGER.Back 1");
		Assert.Equal (new[] { true, false }, Shown (gui.Panels [0], gui.Panels [1]));
		// Quit 1 logs an ad call and swaps Panels[0] for the quit panel Panels[6], Quit 3 cancels
		// it, and Quit 2 calls Application.Quit.
		Assert.Contains ("AdsManager.levelQuity()", Run ("GUIMANAGER.Quit 1"));
		Assert.Equal (new[] { false, true }, Shown (gui.Panels [0], gui.Panels [6]));
		Run ("GUIMANAGER.Quit 3");
		Assert.Equal (new[] { true, false }, Shown (gui.Panels [0], gui.Panels [6]));
		Assert.Contains ("Application.Quit()", Run ("GUIMANAGER.Quit 2"));
		Assert.True (EngineLoop.quitting);
	}

	[Fact]
	public void ChoosingALevelSetsTheModeAndOpensTheGarage ()
	{
		GUIMANAGER gui = Menu ();
		// A race level sets RL, clears SL and stores the level, then opens the garage (Panels[4])
		// on bike 0 with the back nav button NavBtn[1] hidden.
		Run ("GUIMANAGER.GuiPanels 3", "GUIMANAGER.racelevels 7");
		Assert.True (GUIMANAGER.RL && !GUIMANAGER.SL && GUIMANAGER.RLevels == 7);
		Assert.Equal (new[] { false, true, true, true, false }, Shown (gui.Panels [3], gui.Panels [4], gui.Garage, gui.Cycles [0], gui.NavBtn [1]));
		Run ("GUIMANAGER.Back 2", "GUIMANAGER.GuiPanels 2");
		// A stunt level sets the opposite flags and also hides the banner.
		Assert.Contains ("AdsManager.hideBanner()", Run ("GUIMANAGER.stuntlevels 2"));
		Assert.True (GUIMANAGER.SL && !GUIMANAGER.RL && GUIMANAGER.SLevels == 2);
		Assert.Equal (new[] { false, true, true }, Shown (gui.Panels [2], gui.Panels [4], gui.Cycles [0]));
	}

	[Fact]
	public void GarageStepsBikesAndLocksAndStoresTheChoice ()
	{
		// Bike i's lock is CycleLocks[i-1]; a saved cycle1 value of 2 hides the lock for bike 1,
		// and bike 2 still shows its lock.
		PlayerPrefs.SetInt ("cycle1", 2);
		GUIMANAGER gui = Menu ();
		Run ("GUIMANAGER.racelevels 1", "GUIMANAGER.CycleNav 1");
		Assert.Equal (new[] { false, true, false }, Shown (gui.Cycles [0], gui.Cycles [1], gui.CycleLocks [0]));
		Run ("GUIMANAGER.CycleNav 1");
		Assert.Equal (new[] { false, true, true }, Shown (gui.Cycles [1], gui.Cycles [2], gui.CycleLocks [1]));
		Run ("GUIMANAGER.CycleNav 2");
		Assert.Equal (new[] { true, false, false }, Shown (gui.Cycles [1], gui.Cycles [2], gui.CycleLocks [1]));
		// SelectedCycle stores the shown index plus one (bike 1 gives 2), opens Panels[5] and
		// shows an interstitial.
		string log = Run ("GUIMANAGER.SelectedCycle");
		Assert.Equal (2, GUIMANAGER.cyclenum);
		Assert.True (gui.Panels [5].activeSelf);
		Assert.Contains ("AdsManager.ShowInterstitail()", log);
	}

	[Fact]
	public void GarageNavButtonsHideAtBothEnds ()
	{
		GUIMANAGER gui = Menu ();
		// Four forward steps reach bike 4, the last one, where NavBtn[0] hides; four back steps
		// return to bike 0, where NavBtn[1] hides and no lock shows.
		Run ("GUIMANAGER.racelevels 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1");
		Assert.Equal (new[] { false, true, true }, Shown (gui.NavBtn [0], gui.NavBtn [1], gui.CycleLocks [3]));
		Run ("GUIMANAGER.CycleNav 2", "GUIMANAGER.CycleNav 2", "GUIMANAGER.CycleNav 2", "GUIMANAGER.CycleNav 2");
		Assert.Equal (new[] { true, false, true }, Shown (gui.NavBtn [0], gui.NavBtn [1], gui.Cycles [0]));
		Assert.All (gui.CycleLocks, l => Assert.False (l.activeSelf));
		// Choosing a level again resets the garage to bike 0 with its nav buttons, even after it
		// was left at bike 4.
		Run ("GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.Back 2", "GUIMANAGER.stuntlevels 1");
		Assert.Equal (new[] { true, false, true }, Shown (gui.NavBtn [0], gui.NavBtn [1], gui.Cycles [0]));
	}

	[Fact]
	public void BuyingABikeSpendsPoints ()
	{
		// Bike 2 costs 30000: 30500 - 30000 leaves 500 in the pref and the label, and cycle2 is
		// stored as 2.
		PlayerPrefs.SetInt ("totalscore", 30500);
		GUIMANAGER gui = Menu ();
		Run ("GUIMANAGER.racelevels 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1");
		Assert.Contains ("AdsManager.ShowInterstitail()", Run ("GUIMANAGER.cycleunlock 2"));
		Assert.Equal (500, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("cycle2"));
		Assert.False (gui.CycleLocks [1].activeSelf);
		Assert.Equal ("500", gui.TotalScore1.text);
	}

	[Fact]
	public void TooFewPointsBuyNoBike ()
	{
		PlayerPrefs.SetInt ("totalscore", 9999);
		Menu ();
		// 9999 points do not buy bike 1, so no ad is logged and the prefs stay unchanged.
		Assert.DoesNotContain ("AdsManager", Run ("GUIMANAGER.cycleunlock 1"));
		Assert.Equal (9999, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("cycle1"));
	}

	[Fact]
	public void SoundChoiceIsSavedAndReappliedEachFrame ()
	{
		GUIMANAGER gui = Menu ();
		// Soundon stores 2 and pauses audio, and the pause is applied again each frame, so the
		// manual reset is undone after a wait; Soundoff stores 3 and resumes.
		Run ("GUIMANAGER.sound Soundon");
		AudioListener.pause = false;
		Run ("wait 0.02");
		Assert.True (AudioListener.pause);
		Assert.Equal (new[] { false, true }, Shown (gui.SoundBtn));
		Assert.Equal (2, PlayerPrefs.GetInt ("sound"));
		Run ("GUIMANAGER.sound Soundoff");
		Assert.False (AudioListener.pause);
		Assert.Equal (new[] { true, false }, Shown (gui.SoundBtn));
		Assert.Equal (3, PlayerPrefs.GetInt ("sound"));
	}

	[Fact]
	public void LinksShareAndFreeCash ()
	{
		Menu ();
		Assert.Contains ("Application.OpenURL(https://play.google.com/store/apps/details?id=com.example.cycleriding)", Run ("GUIMANAGER.rateus"));
		Assert.Contains ("Application.OpenURL(https://play.google.com/store/apps/developer?id=ExampleGameStudio)", Run ("GUIMANAGER.more"));
		Assert.Contains ("SocialNetworks.ShareURL(BMXRacing, https://play.google.com/store/apps/details?id=com.example.cycleriding)", Run ("GUIMANAGER.share"));
		Assert.Contains ("AdsManager.showRewardedUnity()", Run ("GUIMANAGER.FreeCash"));
		// FreeCash shows a rewarded ad and sets the static free flag.
		Assert.True (GUIMANAGER.free);
	}

	[Fact]
	public void RaceStartsAtTheChosenLevelWithTheChosenBike ()
	{
		Menu ();
		// Level 6 with bike index 2 goes through the real menu flow: the race shows environment 2,
		// turns on child 5 of both race level holders, and puts the bike at z = 600, starting with
		// a score of 300 and a timer of 180.
		Run ("GUIMANAGER.racelevels 6", "GUIMANAGER.CycleNav 1", "GUIMANAGER.CycleNav 1", "GUIMANAGER.SelectedCycle", "load Race");
		GameManager race = Game.Script<GameManager> ();
		Assert.Equal (new[] { false, false, true, false }, Shown (race.Environements));
		Assert.True (race.RaceLevels [0].transform.GetChild (5).gameObject.activeSelf && race.RaceLevels [1].transform.GetChild (5).gameObject.activeSelf);
		Assert.True (race.Cycle [2].activeSelf);
		Assert.Equal (600, race.Cycle [2].transform.position.z);
		Assert.Equal (300, race.Score);
		Assert.Equal ("180", race.TimeVal.text);
		Assert.False (GUIMANAGER.SL);
	}

	/// <summary>
	/// Level-to-environment pairs seen in the race: 4 uses 1, 12 uses 0, 13 uses 3 (and level 6
	/// uses 2, above).
	/// </summary>
	[Theory]
	[InlineData (4, 1)]
	[InlineData (12, 0)]
	[InlineData (13, 3)]
	public void RaceLevelPicksItsEnvironment (int level, int environment)
	{
		Assert.True (Race (level).Environements [environment].activeSelf);
	}

	[Fact]
	public void StuntLevelStartsAtItsSpawn ()
	{
		// Stunt mode always uses environment 3 and turns on StuntLevels[level-1]; stunt level 2
		// spawns the bike at x = 100 with a score of 200 and a timer of 240.
		GameManager race = Race (2, false);
		Assert.Equal (new[] { false, false, false, true }, Shown (race.Environements));
		Assert.True (race.StuntLevels [1].activeSelf);
		Assert.Equal (100, race.Cycle [0].transform.position.x);
		Assert.Equal (200, race.Score);
		Assert.Equal ("240", race.TimeVal.text);
		Assert.False (GUIMANAGER.RL);
	}

	[Fact]
	public void RaceButtonsPauseResumeRestartAndLeave ()
	{
		GameManager race = Race (1);
		// Pause logs an ad call and sets timeScale to 0.0001 rather than 0; resume restores 1 and
		// GPanels[0].
		string log = Run ("GameManager.GameManage pause");
		Assert.Contains ("AdsManager.levelQuity()", log);
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Equal (new[] { false, true }, Shown (race.GPanels [0], race.GPanels [1]));
		Run ("GameManager.GameManage resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new[] { true, false }, Shown (race.GPanels [0], race.GPanels [1]));
		// Restart reloads the Race scene as scene 2 with a new GameManager and timeScale 1; home
		// goes back to the menu's main panel.
		Run ("GameManager.GameManage pause", "GameManager.GameManage restart");
		Assert.NotSame (race, Game.Script<GameManager> ());
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Run ("GameManager.GameManage home");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Game.Script<GUIMANAGER> ().Panels [0].activeSelf);
	}

	[Fact]
	public void NextFromAFinishedRaceOpensTheModesPanel ()
	{
		Race (1);
		// Setting lcom marks the race as finished, so next opens the modes panel and clears both
		// lcom and next.
		GameManager.lcom = true;
		Run ("GameManager.GameManage next", "wait 0.02");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (new[] { false, true }, Shown (Game.Script<GUIMANAGER> ().Panels [0], Game.Script<GUIMANAGER> ().Panels [1]));
		Assert.False (GameManager.lcom || GameManager.next);
	}

	[Fact]
	public void RaceFailShowsTheFailPanelOnce ()
	{
		GameManager race = Race (1);
		// lfail is handled on the next frame: one ad, the fail panel GPanels[2] and timeScale 0.
		// Setting time to 0 afterwards brings no second ad, so the fail runs only once.
		GameManager.lfail = true;
		Assert.Contains ("AdsManager.showUnityAdmob()", Run ("wait 0.02"));
		Assert.Equal (new[] { false, true }, Shown (race.GPanels [0], race.GPanels [2]));
		Assert.Equal (0, Time.timeScale);
		race.time = 0;
		Assert.DoesNotContain ("AdsManager", Run ("wait 0.02"));
	}

	[Fact]
	public void RaceTimeOutFails ()
	{
		GameManager race = Race (1);
		// Once the remaining time runs down to zero, the race fails the same way as with lfail.
		race.time = 0.01f;
		Assert.Contains ("AdsManager.showUnityAdmob()", Run ("wait 0.04"));
		Assert.True (race.GPanels [2].activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void RaceCompleteAddsPointsRaisesTheBestLevelAndShowsThePanel ()
	{
		PlayerPrefs.SetInt ("totalscore", 100);
		GameManager race = Race (5);
		// The level 5 timer starts at 180 and reads 179 after 1 s.
		Run ("wait 1");
		Assert.Equal ("179", race.TimeVal.text);
		// With lcom set, points are added about 1.9 s later: 100 + 1500 gives 1600. Rlevels rises
		// to 5 and both panels stay hidden; the complete panel GPanels[3] shows 0.2 s later with
		// timeScale 0.
		GameManager.lcom = true;
		race.time = 1;
		Run ("wait 1.9");
		Assert.Equal (1600, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Rlevels"));
		Assert.Equal (new[] { false, false }, Shown (race.GPanels [0], race.GPanels [3]));
		Run ("wait 0.2");
		Assert.Equal (new[] { false, true }, Shown (race.GPanels [2], race.GPanels [3]));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void StuntCompleteKeepsAHigherBestLevel ()
	{
		// The best stunt level only rises: completing level 3 with 4 saved keeps 4, while 600
		// points are still added.
		PlayerPrefs.SetInt ("Slevels", 4);
		Race (3, false);
		GameManager.lcom = true;
		Run ("wait 0.02");
		Assert.Equal (600, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Slevels"));
	}

	[Fact]
	public void StartButtonStartsTheOpponentsInARace ()
	{
		Race (1);
		StartPlay play = Game.Script<StartPlay> ();
		// In a race the start button plays a sound, shows Stuff[0] and hides Stuff[1], and enables
		// both opponents' movers; in stunt mode the movers stay off.
		Assert.Contains ("AudioSource.PlayOneShot(goo)", Run ("StartPlay.Start1234"));
		Assert.Equal (new[] { true, false }, Shown (play.Stuff));
		Assert.True (Game.Find ("Oppo1").GetComponent<hoMove> ().enabled && Game.Find ("Oppo2").GetComponent<hoMove> ().enabled);
	}

	[Fact]
	public void StartButtonLeavesTheOpponentsInAStunt ()
	{
		Race (1, false);
		Run ("StartPlay.Start1234");
		Assert.False (Game.Find ("Oppo1").GetComponent<hoMove> ().enabled || Game.Find ("Oppo2").GetComponent<hoMove> ().enabled);
	}

	[Fact]
	public void FinishEndsTheRaceWithFireworksAndCompletesAfterThreeSeconds ()
	{
		PlayerPrefs.SetInt ("totalScore", 50);
		Race (3);
		// Touching EndPoint removes both opponents, switches from the bike camera to the finish
		// camera and spawns a firework clone.
		Run ("touch Player EndPoint");
		Assert.Null (Game.Find ("Oppo1"));
		Assert.Null (Game.Find ("Oppo2"));
		Assert.False (Game.Script<BikeCamera> ().enabled);
		Assert.True (Game.Find ("FinishCamera").activeSelf);
		Assert.Contains (EngineLoop.objects, o => o.name.EndsWith ("(Clone)"));
		// Points are added about 3 s after the finish: totalScore goes from 50 to 650 and
		// totalscore to 900. The two keys differ only by case and are checked separately.
		Run ("wait 2.9");
		Assert.Equal (50, PlayerPrefs.GetInt ("totalScore"));
		Run ("wait 0.2");
		Assert.Equal (650, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (900, PlayerPrefs.GetInt ("totalscore"));
	}

	[Fact]
	public void FinishFireworksComeFromTheWholeArray ()
	{
		Race (1);
		// 24 finish touches are made so that clones from both FireWorks entries appear.
		for (int i = 0; i < 24; i++) {
			Run ("touch Player EndPoint");
		}
		Assert.Contains (EngineLoop.objects, o => o.name == "FireWorks[0](Clone)");
		Assert.Contains (EngineLoop.objects, o => o.name == "FireWorks[1](Clone)");
	}

	[Fact]
	public void CrashSlowsTimeThenFails ()
	{
		GameManager race = Race (1);
		BikeControl bike = Game.Script<BikeControl> ();
		// Hitting an lfail object stops the bike, clears the Ride animator flag, shakes the camera
		// and sets timeScale to 0.3.
		bike.speed = bike.accelFwd = 5;
		Run ("touch Player lfail");
		Assert.Equal (0.3f, Time.timeScale);
		Assert.False (race.GPanels [0].activeSelf);
		Assert.True (Game.Script<CameraShake> ().enabled);
		Assert.True (bike.speed == 0 && bike.accelFwd == 0);
		Assert.False (Game.Script<Animator> ().bools ["Ride"]);
		// The fail panel shows between 3.2 s and 3.4 s after the crash, and the shake stops.
		Run ("wait 3.2");
		Assert.False (race.GPanels [2].activeSelf);
		Run ("wait 0.2");
		Assert.True (race.GPanels [2].activeSelf);
		Assert.False (Game.Find ("Camera").GetComponent<CameraShake> ().enabled);
	}

	[Fact]
	public void KnockSlowsTimeThenRidesAgain ()
	{
		GameManager race = Race (1);
		// Hitting an opponent also slows time and shakes the camera, but sets RideAgain; about 8.4
		// s later the HUD returns at timeScale 1 with no fail.
		Run ("touch Player Oppo1");
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (Game.Script<Animator> ().bools ["RideAgain"]);
		Assert.True (Game.Script<CameraShake> ().enabled);
		Assert.Equal (0, Game.Script<BikeControl> ().speed);
		Assert.False (race.GPanels [0].activeSelf);
		Run ("wait 8.4");
		Assert.True (race.GPanels [0].activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (race.GPanels [2].activeSelf);
	}

	[Theory]
	[InlineData ("Oppo1", "Oppo2")]
	[InlineData ("Oppo2", "Oppo1")]
	public void OpponentReachingTheFinishFirstFailsTheRaceOnce (string first, string second)
	{
		GameManager race = Race (2);
		// The first opponent to reach the finish fails the race with one ad and disables the
		// finish collider at RaceLevels[level-1] child 1; lfail is false after the second opponent
		// arrives.
		Assert.Contains ("AdsManager.showUnityAdmob()", Run ("touch " + first + " EndPoint"));
		Assert.False (race.RaceLevels [1].transform.GetChild (1).GetComponent<BoxCollider> ().enabled);
		Assert.True (race.GPanels [2].activeSelf);
		Run ("touch " + second + " EndPoint");
		Assert.False (GameManager.lfail);
	}
}
