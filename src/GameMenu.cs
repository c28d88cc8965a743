/*
 * Drives the main menu scene: it shows and hides menu panels, spends the saved total score to
 * unlock cycles, tracks which cycle is displayed and the music setting, and loads the play scene.
 * Start reads PlayerPrefs to restore lock states, the score text and the music toggle, and opens
 * directly on ModeSelection when GamePlay.isnext is set. UI buttons call Buttons, CycleUnlock,
 * Vehicleselection and Levelselection with string or int arguments. Update handles the Escape key
 * and the error panel each frame, and calls VehicleSelection to refresh the cycle display when VN
 * changes. Level, Cycle, VN and the flags are static, so their values outlive a scene load.
 */
using UnityEngine;

using HutongGames.PlayMaker;



using Holoville.HOTween;

using UnityEngine.Advertisements;
using UnityEngine.UI;


public class GameMenu : MonoBehaviour
{





		/// <summary>
		/// Returns the instance set in Awake. Each newly loaded menu replaces the previous
		/// reference.
		/// </summary>
		public static GameMenu Instance {
				get { return instance; }
		}

		private static GameMenu instance;


		public GameObject MenuPenal;
		public GameObject ModeSelection;
		public GameObject ExitPenal;
		public GameObject Loading;
		public GameObject CycleSelection;
		public GameObject inapp;
		public GameObject AdsRemoveBtn;
		public GameObject Tittle;
		public GameObject Icon1;
		public GameObject Stadiumlevels;
		public GameObject CityLevels;
		public GameObject Score;
		public GameObject inapbtn;

		/// <summary>
		/// Static, so the value written in Levelselection is still there after the scene is
		/// replaced.
		/// </summary>
		public static int Level;
		public static string LevelName;

		public GameObject musicOn;
		public GameObject musicOff;
		/// <summary>
		/// True when the "music" preference is 0. A missing key also reads as 0, so music starts on
		/// by default.
		/// </summary>
		public static bool IsMusicOn;
		public GameObject ErrorPanel;

		private int camPosInt;
		private bool isCamPos = false;

		/// <summary>
		/// Set to 1 to 5 by the Cycle* buttons in Buttons, in the order red, blue, green, white,
		/// orange. Stays 0 until one is pressed.
		/// </summary>
		public static int Cycle = 0;
		public GameObject[] vehicles;
		public GameObject[] vehiclesnNavBtn;
		/// <summary>
		/// Position of the cycle on display, 1 to 5. Vehicleselection changes it, and
		/// VehicleSelection shows the matching entries in vehicles and SelectionCycle.
		/// </summary>
		public static int VN = 0;
		/// <summary>
		/// The VN value last drawn. It starts at -1, which never equals a valid VN, so the first
		/// Update always draws the display.
		/// </summary>
		private int VN2 = -1;
		public GameObject[] SelectionCycle;
		public GameObject[] vehiclelock;

		public static int TotalScore;
		public Text GameScore1;

		/// <summary>
		/// Public static flag that nothing in this class reads or writes.
		/// </summary>
		public static bool reward = false;

		/// <summary>
		/// While this is true, Update shows ErrorPanel every frame. Only the "Close" button clears
		/// it.
		/// </summary>
		public static bool NetError = false;
    
		private void Awake ()
		{
				instance = this;
		}

		void Start ()
		{

				// PlayerPrefs.GetInt returns 0 for a missing key, so a first run has a score of 0
				// and the score text is left as designed.
				TotalScore = PlayerPrefs.GetInt ("totalScore");
				if (TotalScore > 0) {
						GameScore1.text = PlayerPrefs.GetInt ("totalScore").ToString ();
				}

				// Start sets VN to 1, so every visit to the menu begins on the first cycle.
				VN = 1;
				// Each unlock key holds the value CycleUnlock writes for it (2, 3, 4, 5). Reaching
				// that value hides the matching vehiclelock overlay, indices 0 to 3 for blue to
				// orange. The first cycle has no lock entry.
				if (PlayerPrefs.GetInt ("Bluecycle", 0) >= 2) {
						vehiclelock [0].SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Greencycle", 0) >= 3) {
						vehiclelock [1].SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Whitecycle", 0) >= 4) {
						vehiclelock [2].SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Orangecycle", 0) >= 5) {
						vehiclelock [3].SetActive (false);
				}




				// When GamePlay.isnext is true, the title and main panels are skipped and the menu
				// opens on ModeSelection.
				if (GamePlay.isnext) {
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);

				}
				
				
				// The flag is cleared after use, so a later load of this scene, for example from
				// "Home", opens on the main panel.
				GamePlay.isnext = false;
				
				// Time.timeScale is reset to 1 in case the previous scene left time paused or
				// slowed.
				Time.timeScale = 1f;
				IsMusicOn = PlayerPrefs.GetInt ("music") == 0;
				if (IsMusicOn) {
						musicOn.SetActive (true);
						musicOff.SetActive (false);

						// AudioListener.pause mutes or unmutes all scene audio, so one flag
						// controls both the toggle icons and the sound.
						AudioListener.pause = false;
				} else {
						musicOn.SetActive (false);
						musicOff.SetActive (true);

						AudioListener.pause = true;
				}
		}


		/// <summary>
		/// Steps VN up or down by one for the "SwipeRight" and "SwipeLeft" names. It does not clamp
		/// VN. A value outside 1 to 5 matches no branch in VehicleSelection, so the display stays
		/// as it was.
		/// </summary>
		public void Vehicleselection (string btnname)
		{
				if (btnname == "SwipeRight") {
						VN++;

				} else if (btnname == "SwipeLeft") {
						VN--;

				}
		}


		/// <summary>
		/// Reads the saved total each time rather than trusting the static copy. The costs are
		/// 2500, 5000, 10000 and 20000. For example, 3000 points and "Buyblue" store Bluecycle = 2,
		/// hide vehiclelock[0] and save 500. If the total is too low, nothing changes and no
		/// message is shown.
		/// </summary>
		public void CycleUnlock (string btn)
		{
				TotalScore = PlayerPrefs.GetInt ("totalScore");
				if (btn == "Buyblue") {

						if (TotalScore >= 2500) {
								PlayerPrefs.SetInt ("Bluecycle", 2);
								vehiclelock [0].SetActive (false);
								TotalScore = TotalScore - 2500;
								PlayerPrefs.SetInt ("totalScore", TotalScore);
								// The label is refreshed from the saved value, so it matches what
								// Start would show on the next visit.
								GameScore1.text = PlayerPrefs.GetInt ("totalScore").ToString ();
						}

				} else if (btn == "Buygreen") {

						if (TotalScore >= 5000) {
								PlayerPrefs.SetInt ("Greencycle", 3);
								vehiclelock [1].SetActive (false);
								TotalScore = TotalScore - 5000;
								PlayerPrefs.SetInt ("totalScore", TotalScore);
								GameScore1.text = PlayerPrefs.GetInt ("totalScore").ToString ();
						}

				} else if (btn == "Buywhite") {

						if (TotalScore >= 10000) {
								PlayerPrefs.SetInt ("Whitecycle", 4);
								vehiclelock [2].SetActive (false);
								TotalScore = TotalScore - 10000;
								PlayerPrefs.SetInt ("totalScore", TotalScore);
								GameScore1.text = PlayerPrefs.GetInt ("totalScore").ToString ();
						}

				} else if (btn == "Buyorange") {

						if (TotalScore >= 20000) {
								PlayerPrefs.SetInt ("Orangecycle", 5);
								vehiclelock [3].SetActive (false);
								TotalScore = TotalScore - 20000;
								PlayerPrefs.SetInt ("totalScore", TotalScore);
								GameScore1.text = PlayerPrefs.GetInt ("totalScore").ToString ();

						}

				}
		}

		void Update ()
		{
				// Assigned every frame to keep the screen awake while the menu is open.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

				// Runs every frame, but its VN2 check makes it redraw only when VN has changed.
				VehicleSelection ();

				// Escape acts on the first active panel in this order: ModeSelection goes back to
				// the main menu, the main menu opens ExitPenal, and ExitPenal returns to the main
				// menu. Other screens such as CycleSelection or the level panels do not react.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						if (ModeSelection.activeSelf) {
								
								MenuPenal.SetActive (true);
								AdsRemoveBtn.SetActive (true);
								Tittle.SetActive (true);
								Icon1.SetActive (true);
								inapbtn.SetActive (true);
								

								ModeSelection.SetActive (false);
								ExitPenal.SetActive (false);
								
								
						} else if (MenuPenal.activeSelf) {
								MenuPenal.SetActive (false);
								AdsRemoveBtn.SetActive (false);
								Icon1.SetActive (false);
								Tittle.SetActive (false);
								
								ModeSelection.SetActive (false);
								ExitPenal.SetActive (true);
						} else if (ExitPenal.activeSelf) {
								
								
								MenuPenal.SetActive (true);
								AdsRemoveBtn.SetActive (true);
								Tittle.SetActive (true);
								Icon1.SetActive (true);
								
								ModeSelection.SetActive (false);
								ExitPenal.SetActive (false);
						}
				}




				if (NetError == true) {
						ErrorPanel.SetActive (true);
				}


		}


		/// <summary>
		/// Shows the Loading panel before the synchronous scene load so it is visible during the
		/// switch. The level number is kept in the static Level field.
		/// </summary>
		public void Levelselection (int LevelNum)
		{
				Loading.SetActive (true);
				Level = LevelNum;
				Application.LoadLevel ("GamePlay");
		}

		/// <summary>
		/// Routes every named menu button. Each name has its own if, so one call runs at most one
		/// branch unless names repeat. An unknown name does nothing.
		/// </summary>
		public void Buttons (string buttonName)
		{    
				if (buttonName == "play") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (true);
						inapp.SetActive (false);
						inapbtn.SetActive (false);

						ModeSelection.SetActive (false);
						ExitPenal.SetActive (false);
						
						
						
				}

				if (buttonName == "Close") {
						NetError = false;
						ErrorPanel.SetActive (false);
				}

        
				// All five cycle buttons hide the main and selection panels, open ModeSelection,
				// and record the choice in Cycle as 1 to 5.
				if (buttonName == "CycleRed") {

						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);
						Cycle = 1;
						
						
						
				}

				if (buttonName == "CycleBlue") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);
						Cycle = 2;
						
						
						
				}
				
				
				if (buttonName == "CycleGreen") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);
						Cycle = 3;
						
						
						
				}
				
				if (buttonName == "CycleWhite") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);
						Cycle = 4;
						
						
						
				}
			
				
				
				if (buttonName == "CycleOrange") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (true);
						ExitPenal.SetActive (false);
						Cycle = 5;
						
						
					
				}
				

				// These three names open external store pages in the system browser.
				if (buttonName == "rateus") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.citybicycle.sim");
				}

				if (buttonName == "GameIcon1") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.modern.train.simulation");
				}
				
				if (buttonName == "GameIcon2") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.real.parking.testcar");
				}
			
				// "exit" and "Quit" both open ExitPenal. Only "Quit" also hides the ad-removal
				// button, the title and the icon.
				if (buttonName == "exit") {
						MenuPenal.SetActive (false);
						ModeSelection.SetActive (false);
						ExitPenal.SetActive (true);
				}
				
				
				// "yes" ends the application through Application.Quit.
				if (buttonName == "yes") {
						Application.Quit ();
				}
				if (buttonName == "no") {
						
						MenuPenal.SetActive (true);
						AdsRemoveBtn.SetActive (true);
						Tittle.SetActive (true);
						Icon1.SetActive (true);
						
						ModeSelection.SetActive (false);
						ExitPenal.SetActive (false);
				}
				// Reloads this menu scene, which runs Start again and rebuilds the UI state from
				// PlayerPrefs.
				if (buttonName == "Home") {
						Loading.SetActive (true);
						Application.LoadLevel ("GameMenu");
				}

				if (buttonName == "Quit") {
						
						MenuPenal.SetActive (false);
						AdsRemoveBtn.SetActive (false);
						Icon1.SetActive (false);
						Tittle.SetActive (false);
						ModeSelection.SetActive (false);
						ExitPenal.SetActive (true);
						
						
				}
			

				if (buttonName == "StadiumLevels") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (false);
						
						Stadiumlevels.SetActive (true);
						
						
				}


				if (buttonName == "CityLevels") {
						
						AdsRemoveBtn.SetActive (false);
						Tittle.SetActive (false);
						Icon1.SetActive (false);
						MenuPenal.SetActive (false);
						CycleSelection.SetActive (false);
						ModeSelection.SetActive (false);
						
						CityLevels.SetActive (true);
						
						
				}

				// The back buttons check which panel is active first. "back1" only leaves cycle
				// selection or the in-app panel, "back2" only leaves ModeSelection, and "back3"
				// only leaves a level list. A press from any other screen does nothing.
				if (buttonName == "back1") {
						if (CycleSelection.activeSelf || inapp.activeSelf) {
								MenuPenal.SetActive (true);
								AdsRemoveBtn.SetActive (true);
								Tittle.SetActive (true);
								Icon1.SetActive (true);
	
								CycleSelection.SetActive (false);
								inapp.SetActive (false);
								inapbtn.SetActive (true);
								ModeSelection.SetActive (false);
								ExitPenal.SetActive (false);
		
	    
						}
				}
        
        
				if (buttonName == "back2") {
						if (ModeSelection.activeSelf) {
								CycleSelection.SetActive (true);
	
								MenuPenal.SetActive (false);
								AdsRemoveBtn.SetActive (false);
								Tittle.SetActive (false);
								Icon1.SetActive (false);
								inapbtn.SetActive (false);
	

								ModeSelection.SetActive (false);
								ExitPenal.SetActive (false);
		
	    
						}
				}
				
				if (buttonName == "back3") {
						if (Stadiumlevels.activeSelf || CityLevels.activeSelf) {
								ModeSelection.SetActive (true);
								Stadiumlevels.SetActive (false);
								CityLevels.SetActive (false);
								CycleSelection.SetActive (false);
								MenuPenal.SetActive (false);
								AdsRemoveBtn.SetActive (false);
								Tittle.SetActive (false);
								Icon1.SetActive (false);
	
	
								ModeSelection.SetActive (true);
								ExitPenal.SetActive (false);
		
						}
				}
				
				// The in-app panel opens only from the main menu. The pressed button hides
				// MenuPenal and the other panels around it.
				if (buttonName == "inapp") {
						if (MenuPenal.activeSelf) {
								
								MenuPenal.SetActive (false);
								ModeSelection.SetActive (false);
								Stadiumlevels.SetActive (false);
								CityLevels.SetActive (false);
								inapp.SetActive (true);
							
								CycleSelection.SetActive (false);
								MenuPenal.SetActive (false);
								AdsRemoveBtn.SetActive (false);
								Tittle.SetActive (false);
								Icon1.SetActive (false);
								
								ExitPenal.SetActive (false);
					}
				}
				
				
				
				// Flips IsMusicOn, then writes 0 for on and 1 for off, matching how Start reads
				// the preference.
				if (buttonName == "music") {
						IsMusicOn = !IsMusicOn;
						if (IsMusicOn) {
								musicOn.SetActive (true);
								musicOff.SetActive (false);
								PlayerPrefs.SetInt ("music", 0);
								AudioListener.pause = false;
						} else {
								musicOn.SetActive (false);
								musicOff.SetActive (true);
								PlayerPrefs.SetInt ("music", 1);
								AudioListener.pause = true;
						}
				} else if (buttonName == "cycleSelect") {

				}
		}


		/// <summary>
		/// Expects at least five entries in vehicles and SelectionCycle and two in vehiclesnNavBtn.
		/// For VN 1 to 5, it shows only the entry at index VN - 1 in both arrays and records VN in
		/// VN2. vehiclesnNavBtn[0] is hidden at position 1 and vehiclesnNavBtn[1] at position 5, so
		/// each end hides the button on its own side. For example, a change from VN 1 to 2 shows
		/// vehicles[1] and SelectionCycle[1] and turns both buttons on.
		/// </summary>
		private void VehicleSelection ()
		{
				if (VN == 1) {
						if (VN != VN2) {
								vehicles [0].SetActive (true);
								vehicles [1].SetActive (false);
								vehicles [2].SetActive (false);
								vehicles [3].SetActive (false);
								vehicles [4].SetActive (false);


								SelectionCycle [0].SetActive (true);
								SelectionCycle [1].SetActive (false);
								SelectionCycle [2].SetActive (false);
								SelectionCycle [3].SetActive (false);
								SelectionCycle [4].SetActive (false);

								VN2 = VN;


								vehiclesnNavBtn [1].SetActive (true);
								vehiclesnNavBtn [0].SetActive (false);
						}
				} else if (VN == 2) {
						if (VN != VN2) {
								vehicles [0].SetActive (false);
								vehicles [1].SetActive (true);
								vehicles [2].SetActive (false);
								vehicles [3].SetActive (false);
								vehicles [4].SetActive (false);

								SelectionCycle [0].SetActive (false);
								SelectionCycle [1].SetActive (true);
								SelectionCycle [2].SetActive (false);
								SelectionCycle [3].SetActive (false);
								SelectionCycle [4].SetActive (false);

								VN2 = VN;


								vehiclesnNavBtn [1].SetActive (true);
								vehiclesnNavBtn [0].SetActive (true);
						}
				} else if (VN == 3) {
						if (VN != VN2) {
								vehicles [0].SetActive (false);
								vehicles [1].SetActive (false);
								vehicles [2].SetActive (true);
								vehicles [3].SetActive (false);
								vehicles [4].SetActive (false);

								SelectionCycle [0].SetActive (false);
								SelectionCycle [1].SetActive (false);
								SelectionCycle [2].SetActive (true);
								SelectionCycle [3].SetActive (false);
								SelectionCycle [4].SetActive (false);

								VN2 = VN;


								vehiclesnNavBtn [1].SetActive (true);
								vehiclesnNavBtn [0].SetActive (true);
						}
				} else if (VN == 4) {
						if (VN != VN2) {
								vehicles [0].SetActive (false);
								vehicles [1].SetActive (false);
								vehicles [2].SetActive (false);
								vehicles [3].SetActive (true);
								vehicles [4].SetActive (false);

								SelectionCycle [0].SetActive (false);
								SelectionCycle [1].SetActive (false);
								SelectionCycle [2].SetActive (false);
								SelectionCycle [3].SetActive (true);
								SelectionCycle [4].SetActive (false);

								VN2 = VN;


								vehiclesnNavBtn [1].SetActive (true);
								vehiclesnNavBtn [0].SetActive (true);
						}
				} else if (VN == 5) {
						if (VN != VN2) {
								vehicles [0].SetActive (false);
								vehicles [1].SetActive (false);
								vehicles [2].SetActive (false);
								vehicles [3].SetActive (false);
								vehicles [4].SetActive (true);

								SelectionCycle [0].SetActive (false);
								SelectionCycle [1].SetActive (false);
								SelectionCycle [2].SetActive (false);
								SelectionCycle [3].SetActive (false);
								SelectionCycle [4].SetActive (true);

								VN2 = VN;


								vehiclesnNavBtn [1].SetActive (false);
								vehiclesnNavBtn [0].SetActive (true);
						}
				}
		}
}
