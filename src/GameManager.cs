/*
 * Runs one race or stunt level in the gameplay scene. Start reads the level, mode and bike chosen
 * through GUIMANAGER's statics, enables that level's objects, places the bike at its spawn point
 * and sets the time limit and per-level score. Update counts the time down and reacts to the
 * static lcom and lfail flags. It shows the fail or complete panel once and freezes time, and on
 * completion it adds the reward to "totalscore" and raises the saved progress. GameManage handles
 * the pause-menu buttons and scene changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public GameObject[] RaceLevels;
	public GameObject[] StuntLevels;
	public GameObject[] Cycle;
	public GameObject[] GPanels;
	public static bool lcom;
	public static bool lfail;
	public float time;
	public int Score;
	public Text TimeVal;
	public GameObject[] Environements;
	public static bool next;
	/// <summary>
	/// These make each end-of-level branch in Update run only once per scene load.
	/// </summary>
	bool checkcom = true;
	bool checkfail = true;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			AdsManager.Instance.hideBanner ();
		}
		if (GUIMANAGER.RL) {
			// Race levels map to environments in groups of four: 1-4 use Environements[1], 5-8 use
			// [2], 9-12 use [0] and 13-16 use [3].
			if (GUIMANAGER.RLevels < 5) {
				Environements [1].SetActive (true);
			}else if(GUIMANAGER.RLevels > 4 && GUIMANAGER.RLevels < 9){
				Environements [2].SetActive (true);
			}else if(GUIMANAGER.RLevels > 8 && GUIMANAGER.RLevels < 13){
				Environements [0].SetActive (true);
			}else if(GUIMANAGER.RLevels > 12 && GUIMANAGER.RLevels <= 16){
				Environements [3].SetActive (true);
			}
			RaceLevels [0].transform.GetChild (GUIMANAGER.RLevels-1).gameObject.SetActive (true);
			RaceLevels [1].transform.GetChild (GUIMANAGER.RLevels-1).gameObject.SetActive (true);
			// The bike is placed on the transform of the level's child under RaceLevels[0].
			Cycle [GUIMANAGER.cyclenum-1].transform.position = RaceLevels [0].transform.GetChild (GUIMANAGER.RLevels - 1).transform.position;
			Cycle [GUIMANAGER.cyclenum-1].transform.rotation = RaceLevels [0].transform.GetChild (GUIMANAGER.RLevels - 1).transform.rotation;
			Cycle [GUIMANAGER.cyclenum - 1].SetActive (true);
			GUIMANAGER.SL = false;
			// Race mode gives 180 seconds and 300 points per level number, so finishing race level
			// 3 adds 900.
			time = 180;
			Score = 300;
		}
		if (GUIMANAGER.SL) {
			Environements [3].SetActive (true);
			StuntLevels [GUIMANAGER.SLevels - 1].SetActive (true);
			// The stunt spawn point is the first child of the level object's first child.
			Cycle [GUIMANAGER.cyclenum-1].transform.position = StuntLevels [GUIMANAGER.SLevels - 1].transform.GetChild (0).transform.GetChild(0).transform.position;
			Cycle [GUIMANAGER.cyclenum-1].transform.rotation = StuntLevels [GUIMANAGER.SLevels - 1].transform.GetChild (0).transform.GetChild(0).transform.rotation;
			Cycle [GUIMANAGER.cyclenum - 1].SetActive (true);
			GUIMANAGER.RL = false;
			// Stunt mode gives 240 seconds and 200 points per level number, so stunt level 5 adds
			// 1000.
			time = 240;
			Score = 200;
		}
	}
	public void GameManage(string btn){
		if (btn == "pause") {
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.levelQuity ();
				AdsManager.Instance.showBanner ();
			}
			// Pause uses a near-zero time scale. Resume, restart, home and next all set it back to
			// 1.
			Time.timeScale = 0.0001f;
			GPanels [0].SetActive (false);
			GPanels [1].SetActive (true);
		}
		if (btn == "resume") {
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.hideBanner ();
			}
			Time.timeScale = 1;
			GPanels [1].SetActive (false);
			GPanels [0].SetActive (true);
		}
		if (btn == "restart") {
			Time.timeScale = 1;
			Application.LoadLevel (Application.loadedLevel);
			checkfail = true;
			checkcom = true;
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.hideBanner ();
			}
		}
		if (btn == "home") {
			Time.timeScale = 1;
			Application.LoadLevel ("MainMenuStunts");
		}
		// GUIMANAGER.Start reads next in the menu scene to reopen the level list.
		if (btn == "next") {
			Time.timeScale = 1;
			next = true;
			lfail = false;
			lcom = false;
			Application.LoadLevel ("MainMenuStunts");

		}
	}
	/// <summary>
	/// Runs two seconds after completion through Invoke, which counts scaled time, so it fires
	/// while the time scale is still 1. It then shows the complete panel and stops time.
	/// </summary>
	void levelcom(){
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			AdsManager.Instance.showUnityAdmob ();
			AdsManager.Instance.showBanner ();
		}
		GPanels [3].SetActive (true);
		Time.timeScale = 0;
	}
	// Update is called once per frame
	void Update () {
		// checkfail is shared with the time-out below, so whichever comes first shows the fail
		// panel once, and never after the level is complete.
		if (lfail) {
			if (checkfail) {
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.showUnityAdmob ();
					AdsManager.Instance.showBanner ();
				}
				lfail = false;
				lcom = false;
				checkfail = false;
				GPanels [0].SetActive (false);
				GPanels [2].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (time <= 0) {
			if (checkfail) {
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.showUnityAdmob ();
					AdsManager.Instance.showBanner ();
				}
				Debug.Log("LFAIL is"+ lfail);
				lfail = false;
				lcom = false;
				checkfail = false;
				GPanels [0].SetActive (false);
				GPanels [2].SetActive (true);
				Time.timeScale = 0;
			}
		}
		// Completion clears checkfail as well, so running out of time afterwards no longer shows
		// the fail panel.
		if (lcom) {
			if (checkcom) {
				Debug.Log("LCOM is"+ lcom);
				lfail = false;
				lcom = false;
				checkcom = false;
				checkfail = false;
				GPanels [0].SetActive (false);
				Invoke ("levelcom",2);
				if (GUIMANAGER.RL) {
					int ts = PlayerPrefs.GetInt ("totalscore");
					ts += Score * GUIMANAGER.RLevels;
					PlayerPrefs.SetInt ("totalscore", ts);
					// Saved progress only rises, so replaying level 2 after reaching 5 keeps 5.
					if (GUIMANAGER.RLevels > PlayerPrefs.GetInt ("Rlevels")) {
						PlayerPrefs.SetInt ("Rlevels", GUIMANAGER.RLevels);
					}
				}
				if (GUIMANAGER.SL) {
					int ss = PlayerPrefs.GetInt ("totalscore");
					ss += Score * GUIMANAGER.SLevels;
					PlayerPrefs.SetInt ("totalscore", ss);
					if (GUIMANAGER.SLevels > PlayerPrefs.GetInt ("Slevels")) {
						PlayerPrefs.SetInt ("Slevels", GUIMANAGER.SLevels);
					}
				}
			}
		}
		// After an end panel sets the time scale to 0, deltaTime is 0 and the timer stops. The
		// shown value is rounded, so 179.6 shows as 180.
		time -= Time.deltaTime;
		TimeVal.text = Mathf.RoundToInt (time).ToString ();
	}
}
