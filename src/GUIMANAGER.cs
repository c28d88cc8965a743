/*
 * Runs the main-menu screens: it swaps UI panels, unlocks race tracks and stunt levels from saved
 * progress, lets the player browse five bikes and buy them with saved score, and toggles sound.
 * Progress is kept in PlayerPrefs under "Rlevels", "Slevels", "totalscore", "cycle1" to "cycle4"
 * and "sound", and GameManager writes the level and score keys when a level is won. Choosing a
 * level and then a bike fills the static RLevels or SLevels, RL or SL, and cyclenum. GameManager
 * reads these when the gameplay scene starts. Update re-reads the sound and bike-lock prefs and
 * the score every frame, so saved values show without extra calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIMANAGER : MonoBehaviour {
	static GUIMANAGER instance;
	public GameObject[] Panels;
	public GameObject[] Tracks;
	/// <summary>
	/// 1-based race level picked in racelevels. GameManager uses RLevels-1 as the child index of
	/// the level to enable and multiplies RLevels into the reward.
	/// </summary>
	public static int RLevels;
	public static bool RL;
	public static int SLevels;
	public static bool SL;
	public GameObject[] Cycles;
	public GameObject[] CycleLocks;
	public GameObject Garage;
	public GameObject[] NavBtn;
	/// <summary>
	/// 1-based bike index, copied from CN in SelectedCycle. GameManager enables Cycle[cyclenum-1].
	/// </summary>
	public static int cyclenum;
	public Text TotalScore;
	public Text TotalScore1;
	/// <summary>
	/// 1-based index of the bike shown in the garage, from 1 to 5. Cycles[CN-1] is the visible
	/// model and CycleLocks[CN-2] is its lock, because bike 1 has no lock.
	/// </summary>
	public int CN = 1;
	public GameObject[] Track;
	public GameObject StuntLevels;
	public GameObject LiveMain;
	public GameObject[] SoundBtn;
	/// <summary>
	/// Set after a rewarded ad is requested in FreeCash. Nothing in this class clears it.
	/// </summary>
	public static bool free;
	public GameObject StuntText;
	public GameObject StuntModeBtn;
	public GameObject MainPanel;
	public static GUIMANAGER Instance
    {
        get
        {
            return instance;
        }
    }
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			AdsManager.Instance.showBanner ();
		}
		LiveMain.SetActive (true);
		// Stunt mode opens only once saved race progress reaches 15.
		if (PlayerPrefs.GetInt ("Rlevels") >= 15) {
			StuntModeBtn.GetComponent<Button>().interactable = true;
			StuntText.SetActive (false);
		}
		// The bound is inclusive. With no saved stunt progress, child 0 still unlocks, and a saved
		// value of 3 enables children 0 to 3. It stops at the last child once every level is saved.
		for (int i = 0; i <= PlayerPrefs.GetInt ("Slevels") && i < StuntLevels.transform.childCount; i++) {
			StuntLevels.transform.GetChild (i).GetComponent<Button> ().interactable = true;
			Debug.Log (PlayerPrefs.GetInt ("Slevels"));
		}
		// Track buttons are enabled up to the saved race level, so a saved 4 enables Track[0] to
		// Track[3]. The n < 16 test caps this at Track[14] whatever the saved value.
		if (PlayerPrefs.GetInt ("Rlevels") > 0) {
			for (int n = 1; n <= PlayerPrefs.GetInt ("Rlevels"); n++) {
				if (n < 16) {
					Track [n - 1].GetComponent<Button> ().interactable = true;
				}
			}			
		}
		// GameManager sets next when the player picks Next after a level, so the menu reopens on
		// Panels[1] instead of the start panel.
		if (GameManager.next) {
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.showBanner ();
			}
			GameManager.next = false;
			Panels [0].SetActive (false);
			Panels [1].SetActive (true);
		}
	}
	/// <summary>
	/// Shows Panels[i] and hides up to two panels on each side of it, within indices 0 to 6. For i
	/// = 3 it hides 1, 2, 4 and 5 and leaves 0 and 6 as they were. MainPanel is hidden for any i
	/// above 0.
	/// </summary>
	public void GuiPanels(int i){
		Panels [i].SetActive (true);
		if (i - 1 >= 0) {
			Panels [i-1].SetActive (false);
			if (i - 2 >= 0) {
				Panels [i-2].SetActive (false);
			}
			MainPanel.SetActive (false);
		}
		if (i + 1 <= 6) {
			Panels [i+1].SetActive (false);
			if (i + 2 <= 6) {
				Panels [i+2].SetActive (false);
			}
		}
		// The ad banner is requested whenever panel 0, 2, 5 or 6 ends up active.
		if (Panels [1].activeSelf || Panels [3].activeSelf || Panels [4].activeSelf) {
			Debug.Log ("NativeDestroy");
		}
		if (Panels [0].activeSelf || Panels [2].activeSelf || Panels [5].activeSelf|| Panels [6].activeSelf) {
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.showBanner ();
			}
			Debug.Log ("NativeDisplay");
		}
	}
/// <summary>
/// Button codes: 1 swaps the start panel for the quit panel (Panels[6]), 2 exits the application,
/// and 3 closes the quit panel and shows the start panel again.
/// </summary>
public void Quit(int btn){
		if (btn == 1) {
			if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
				AdsManager.Instance.showBanner ();
				AdsManager.Instance.levelQuity ();
			}
			Panels [0].SetActive (false);
			Panels [6].SetActive (true);

		}
		if (btn == 2) {
			Application.Quit ();
		}
		if (btn == 3) {
			Panels [6].SetActive (false);
			Panels [0].SetActive (true);
		}
}
	public void rateus(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cycleriding");
	}
	public void more(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
	}
	public void share(){
		SocialNetworks.ShareURL("BMXRacing", "https://play.google.com/store/apps/details?id=com.example.cycleriding");
	}

	/// <summary>
	/// Shows only Tracks[i] of the four track pages. Any i outside 0 to 3 changes nothing.
	/// </summary>
	public void TrackPanels(int i){
		if (i == 0) {
			Tracks [0].SetActive (true);
			Tracks [1].SetActive (false);
			Tracks [2].SetActive (false);
			Tracks [3].SetActive (false);
		}
		if (i == 1) {
			Tracks [1].SetActive (true);
			Tracks [0].SetActive (false);
			Tracks [2].SetActive (false);
			Tracks [3].SetActive (false);
		}
		if (i == 2) {
			Tracks [2].SetActive (true);
			Tracks [0].SetActive (false);
			Tracks [1].SetActive (false);
			Tracks [3].SetActive (false);
		}
		if (i == 3) {
			Tracks [3].SetActive (true);
			Tracks [0].SetActive (false);
			Tracks [1].SetActive (false);
			Tracks [2].SetActive (false);
		}
	}

	/// <summary>
	/// Records the chosen race level for the gameplay scene. It opens the garage on bike 1 with
	/// only the forward button, NavBtn[0], visible.
	/// </summary>
	public void racelevels(int i){
		RLevels = i;
		RL = true;
		SL = false;
		Panels [3].SetActive (false);
		Panels [4].SetActive (true);
		Garage.SetActive (true);
		Cycles [0].SetActive (true);
		CN = 1;
		NavBtn [0].SetActive (true);
		NavBtn [1].SetActive (false);
	}

	/// <summary>
	/// Works like racelevels but for stunt mode: it leaves from Panels[2] and hides the banner.
	/// </summary>
	public void stuntlevels(int i){
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			AdsManager.Instance.hideBanner ();
		}
		SLevels = i;
		RL = false;
		SL = true;
		Panels [2].SetActive (false);
		Panels [4].SetActive (true);
		Garage.SetActive (true);
		Cycles [0].SetActive (true);
		CN = 1;
		NavBtn [0].SetActive (true);
		NavBtn [1].SetActive (false);
	}

	public void SelectedCycle(){
		cyclenum = CN;
		Panels [5].SetActive (true);
		if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
			AdsManager.Instance.ShowInterstitail ();
			AdsManager.Instance.showBanner ();
		}
	}

	/// <summary>
	/// i = 1 steps forward and i = 2 steps back. Going from bike 2 to bike 3, Cycles[1] hides,
	/// Cycles[2] shows, CycleLocks[1] shows and CycleLocks[0] hides. Locks of bought bikes are
	/// hidden again by lockcheck in the same frame's Update. The back button hides at bike 1 and
	/// the forward button hides at bike 5.
	/// </summary>
	public void CycleNav(int i){
		if (i == 1) {
			CN++;
			Cycles [CN - 2].SetActive (false);
			Cycles [CN - 1].SetActive (true);
			CycleLocks [CN-2].SetActive (true);
			if (CN > 2) {
				CycleLocks [CN-3].SetActive (false);
			}
			NavBtn [1].SetActive (true);
		}
		if (i == 2) {
			CN--;
			Cycles [CN - 1].SetActive (true);
			Cycles [CN].SetActive (false);
			if (CN > 1) {
				CycleLocks [CN - 2].SetActive (true);
			}
			CycleLocks [CN - 1].SetActive (false);			
			NavBtn [0].SetActive (true);
		}
		if (CN == 1) {
			NavBtn[1].SetActive (false);
		}
		if (CN == 5) {
			NavBtn[0].SetActive (false);
		}
	}
	/// <summary>
	/// Buys bike btn+1 for 10000, 30000, 50000 or 75000 points, and with too few points nothing
	/// changes. With 35000 saved, btn 2 leaves 5000 and stores cycle2 = 2, the value lockcheck
	/// treats as bought.
	/// </summary>
	public void cycleunlock(int btn){
		int ts = PlayerPrefs.GetInt ("totalscore");
		if (btn == 1) {
			if (ts >= 10000) {
				ts -= 10000;
				PlayerPrefs.SetInt ("totalscore", ts);
				CycleLocks[0].SetActive (false);
				PlayerPrefs.SetInt ("cycle1", 2);
				TotalScore.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				TotalScore1.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.ShowInterstitail ();
				}
			}			
		}
		if (btn == 2) {
			if (ts >= 30000) {
				ts -= 30000;
				PlayerPrefs.SetInt ("totalscore", ts);
				CycleLocks[1].SetActive (false);
				PlayerPrefs.SetInt ("cycle2", 2);
				TotalScore.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				TotalScore1.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.ShowInterstitail ();
				}
			}
		}
		if (btn == 3) {
			if (ts >= 50000) {
				ts -= 50000;
				PlayerPrefs.SetInt ("totalscore", ts);
				CycleLocks[2].SetActive (false);
				PlayerPrefs.SetInt ("cycle3", 2);
				TotalScore.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				TotalScore1.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.ShowInterstitail ();
				}
			}
		}
		if (btn == 4) {
			if (ts >= 75000) {
				ts -= 75000;
				PlayerPrefs.SetInt ("totalscore", ts);
				CycleLocks[3].SetActive (false);
				PlayerPrefs.SetInt ("cycle4", 2);
				TotalScore.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				TotalScore1.text = PlayerPrefs.GetInt ("totalscore").ToString ();
				if (PlayerPrefs.GetInt ("Removeads", 0) == 0) {
					AdsManager.Instance.ShowInterstitail ();
				}
			}
		}
	}
public void FreeCash(){
		AdsManager.Instance.showRewardedUnity ();
		free = true;
}
/// <summary>
/// Called every frame from Update. It hides the lock of each bike whose saved value is at least 2,
/// and hides all locks while bike 1 is shown.
/// </summary>
void lockcheck(){
		if (PlayerPrefs.GetInt ("cycle1") >= 2) {
			CycleLocks[0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("cycle2") >= 2) {
			CycleLocks[1].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("cycle3") >= 2) {
			CycleLocks[2].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("cycle4") >= 2) {
			CycleLocks[3].SetActive (false);
		}
	if (CN == 1) {
		CycleLocks[0].SetActive (false);
		CycleLocks[1].SetActive (false);
		CycleLocks[2].SetActive (false);
		CycleLocks[3].SetActive (false);
	}

	}
/// <summary>
/// Code 1 returns from Panels[1] to the start panel. Code 2 returns to Panels[1] from the level
/// lists or the garage and hides all five bike models.
/// </summary>
public void Back(int btn){
		if (btn == 1) {
			Panels [0].SetActive (true);
			Panels [1].SetActive (false);
		}
		if (btn == 2) {
			Panels [1].SetActive (true);
			Panels [2].SetActive (false);
			Panels [3].SetActive (false);
			Panels [4].SetActive (false);
			Cycles [0].SetActive (false);
			Cycles [1].SetActive (false);
			Cycles [2].SetActive (false);
			Cycles [3].SetActive (false);
			Cycles [4].SetActive (false);
		}
	}
/// <summary>
/// "Soundon" is the button shown while sound plays, so pressing it pauses audio and saves 2.
/// "Soundoff" resumes audio and saves 3.
/// </summary>
public void sound(string btn){
		if (btn == "Soundon") {
			AudioListener.pause = true;
			SoundBtn [0].SetActive (false);
			SoundBtn [1].SetActive (true);
			PlayerPrefs.SetInt ("sound", 2);
		}
		if (btn == "Soundoff") {
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
			PlayerPrefs.SetInt ("sound", 3);
		}
	}
	// Update is called once per frame
	void Update () {
		// Re-applies the saved sound state each frame. An unset value (0) behaves like 3, with
		// sound on.
		if (PlayerPrefs.GetInt ("sound", 0) == 0) {
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("sound", 0) == 2) {
			AudioListener.pause = true;
			SoundBtn [0].SetActive (false);
			SoundBtn [1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("sound", 0) == 3) {
			AudioListener.pause = false;
			SoundBtn [1].SetActive (false);
			SoundBtn [0].SetActive (true);
		}
		// A purchase sets InappPurchases.unlock. This repeats the unlock pass from Start once and
		// then clears the flag.
		if (InappPurchases.unlock) {
			if (PlayerPrefs.GetInt ("Rlevels") >= 15) {
				StuntModeBtn.GetComponent<Button>().interactable = true;
				StuntText.SetActive (false);
			}
			for (int i = 0; i <= PlayerPrefs.GetInt ("Slevels") && i < StuntLevels.transform.childCount; i++) {
				StuntLevels.transform.GetChild (i).GetComponent<Button> ().interactable = true;
				Debug.Log (PlayerPrefs.GetInt ("Slevels"));
			}
			if (PlayerPrefs.GetInt ("Rlevels") > 0) {
				for (int n = 1; n <= PlayerPrefs.GetInt ("Rlevels"); n++) {
					if (n < 16) {
					Track [n - 1].GetComponent<Button> ().interactable = true;
					}
				}			
			}
			InappPurchases.unlock = false;
		}
		lockcheck ();
		TotalScore.text = PlayerPrefs.GetInt ("totalscore").ToString ();
		TotalScore1.text = PlayerPrefs.GetInt ("totalscore").ToString ();
	}
}
