/*
 * Runs one timed round: Start sets the time limit from GameMenu.Level, activates the Cycle object
 * chosen by GameMenu.Cycle and hides the HUD. Update then plays a three-second countdown, releases
 * the opponents, and counts the limit down until TimesUp shows the time-out panel. Pausing sets
 * Time.timeScale to 0, which also freezes both countdowns because they subtract Time.deltaTime.
 * Restart, Next, Home and LevelSelection leave the round by loading a scene, and the statics
 * isnext and GameMenu.Level carry state across that load.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject GamePause,GameFailed,GameFailed1,GameComplete;
    public GameObject HUD ;
    public GameObject TimeupFail,controller;
  /// <summary>
  /// Next sets this true before the scene load, and Start clears it, so it stays true only until
  /// the next GamePlay Start runs.
  /// </summary>
  public static  bool  isnext = false;
    public bool go;
    public static int Level;

    private bool ispause;
    private float timer,timer2 = 3f;
    public Text text,text2 ;
    public GameObject CycleRed;
    public GameObject CycleBlue;
    public GameObject CycleGreen;
    public GameObject CycleWhite;
    public GameObject CycleOrange;

    void Start()
    {

        // Levels 1-4 get 30 s, 5-6 get 40 s, 7-8 get 50 s, 9-10 get 80 s, 11-14 get 90 s and 15-16
        // get 100 s. Any other Level leaves timer at 0, so the time-out is scheduled on the first
        // frame after the countdown.
        if (GameMenu.Level == 1)
        {
            timer = 30f;
        }
        else if (GameMenu.Level == 2)
        {
            timer = 30f;
        }
        else if (GameMenu.Level == 3)
        {
            timer = 30f;
        }
        else if (GameMenu.Level == 4)
        {
            timer = 30f;
        }
        else if (GameMenu.Level == 5)
        {
            timer = 40f;
        }
        else if (GameMenu.Level == 6)
        {
            timer = 40f;
        }
        else if (GameMenu.Level == 7)
        {
            timer = 50f;
        }
        else if (GameMenu.Level == 8)
        {
            timer = 50f;
        }
        else if (GameMenu.Level == 9)
        {
            timer = 80f;
        }
        else if (GameMenu.Level == 10)
        {
            timer = 80f;
        }
        else if (GameMenu.Level == 11)
        {
            timer = 90f;
        }
        else if (GameMenu.Level == 12)
        {
            timer = 90f;
        }
        else if (GameMenu.Level == 13)
        {
            timer = 90f;
        }
        else if (GameMenu.Level == 14)
        {
            timer = 90f;
        }
        else if (GameMenu.Level == 15)
        {
            timer = 100f;
        }
        else if (GameMenu.Level == 16)
        {
            timer = 100f;
        }
        



        // Statics and timeScale outlive a scene load, so a leftover isnext flag or a timeScale
        // left at 0 by a pause is reset here.
        isnext = false;
        timer2 = 3f;
        Time.timeScale = 1;

        HUD.SetActive(false);

        // Exactly one of the five Cycle objects is activated for Cycle values 1-5; any other value
        // leaves them as set in the scene.
        if (GameMenu.Cycle == 1)
        {
            CycleRed.SetActive(true);
            CycleBlue.SetActive(false);
            CycleGreen.SetActive(false);
            CycleWhite.SetActive(false);
            CycleOrange.SetActive(false);
        }
        else if (GameMenu.Cycle == 2)
        {
            CycleRed.SetActive(false);
            CycleBlue.SetActive(true);
            CycleGreen.SetActive(false);
            CycleWhite.SetActive(false);
            CycleOrange.SetActive(false);
        }
        else if (GameMenu.Cycle == 3)
        {
            CycleRed.SetActive(false);
            CycleBlue.SetActive(false);
            CycleGreen.SetActive(true);
            CycleWhite.SetActive(false);
            CycleOrange.SetActive(false);
        }
        else if (GameMenu.Cycle == 4)
        {
            CycleRed.SetActive(false);
            CycleBlue.SetActive(false);
            CycleGreen.SetActive(false);
            CycleWhite.SetActive(true);
            CycleOrange.SetActive(false);
        }
        else if (GameMenu.Cycle == 5)
        {
            CycleRed.SetActive(false);
            CycleBlue.SetActive(false);
            CycleGreen.SetActive(false);
            CycleWhite.SetActive(false);
            CycleOrange.SetActive(true);
        }

       

    }
	// Update is called once per frame
	void Update () 
    {
       
       
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

       
        if (Input.GetKeyDown (KeyCode.Escape) && !ispause) {

            Pause ();

        } else if (Input.GetKeyDown (KeyCode.Escape) && ispause) {

            Resume ();
        }

        // With timer2 starting at 3, the number is shown while timer2 is at least 1, GO is shown
        // for its last second, and once timer2 goes negative the race-timer branch runs.
        if (timer2 >= 1) {

            timer2 -= Time.deltaTime;
            text2.text = timer2.ToString("F0");

        }

        else if (timer2 >= 0 && timer2 < 1) {
            timer2 -= Time.deltaTime;
            text2.text = "GO";
            go = true;

        } else {
            
            // go is true only on the first frame after GO, so the opponents are enabled and the
            // HUD is shown once. Objects tagged Opponent1 and Opponent2 must exist and have a
            // hoMove on their parent.
            if(go)
            {

                GameObject op1 = GameObject.FindGameObjectWithTag ("Opponent1");
                GameObject op2 = GameObject.FindGameObjectWithTag ("Opponent2");

                op1.transform.parent.GetComponent<hoMove>().enabled = true;
                op2.transform.parent.GetComponent<hoMove>().enabled = true;
                HUD.SetActive(true);
                text2.gameObject.SetActive(false);
                go = false;
            }


            // Once timer drops to 0 or below, this branch is skipped on later frames, so TimesUp
            // is scheduled only once; the 0.75 s Invoke delay runs on scaled time.
            if (timer >= 0)
            {
                timer -= Time.deltaTime;
                text.text = timer.ToString("F0");

                if (timer <= 0)
                {

                    Invoke("TimesUp", 0.75f);
                }


            }
        }
	}
    public void pausenew ()
    {
        controller.SetActive (false);
        HUD.SetActive(false); 
        GamePause.SetActive(true);
        ispause = true;
        Time.timeScale = 0f;  

        
    }


    public void Pause()
    {

        controller.SetActive (false);
        HUD.SetActive(false); 
        GamePause.SetActive(true);
        ispause = true;
        Time.timeScale = 0f;  

    }


    /// <summary>
    /// timeScale is set back to 1 before the same scene is reloaded, so the new round does not
    /// start frozen.
    /// </summary>
    public  void Restart()
    {
		HUD.SetActive(true);
        controller.SetActive (true);
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);

		AudioListener.pause = false;

    }
    public void Resume()
    {   controller.SetActive (true);
        Time.timeScale = 1f;  
		ispause = false;
		HUD.SetActive(true);
        GamePause.SetActive(false);

        AudioListener.pause = false;

    }
    public void Home()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Loads the scene whose build index is one below the current scene, with isnext set for any
    /// code that reads it before the next GamePlay Start clears it.
    /// </summary>
    public void Next()
    {

        isnext = true;

        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel - 1);

    }

    public void GameCompletePanel()
    {
        HUD.SetActive(false);
        GameComplete.SetActive(true);
        GameFailed.SetActive(false);
    }

    public void GameFailPanel()
    {
        HUD.SetActive(false);
        GameComplete.SetActive(false);
        GamePause.SetActive(false);
        GameFailed.SetActive(true);
    }
    /// <summary>
    /// Guarded by TimeupFail being active, so repeated calls show the panel and schedule the ads
    /// only once.
    /// </summary>
    public void TimesUp()
    {
        if (!TimeupFail.activeSelf)
        {
            Invoke("failads", 0.2f);
            HUD.SetActive(false);
            TimeupFail.SetActive(true);
        }
    }

    /// <summary>
    /// Ads show only while Removeads is 0, which is also the value read when the key has never been
    /// saved.
    /// </summary>
    void failads()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AdsManager.Instance.showUnityAdmob();
            AdsManager.Instance.showBanner();
        }
    }

    public void GameFailPanel1()
    {
        HUD.SetActive(false);
        
        GameFailed1.SetActive(true);


    }
    public void GamePausePanel()
    {
        HUD.SetActive(false);

        GamePause.SetActive(true);
    }
    /// <summary>
    /// Sets the level that the new scene's Start reads, then loads the GamePlay scene by name.
    /// </summary>
    public void LevelSelection(int LevelNum)
    {

            GameMenu.Level = LevelNum;

        Application.LoadLevel("GamePlay");
    }
    

}
