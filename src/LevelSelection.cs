/*
 * Start reads saved unlock progress from PlayerPrefs and deactivates the matching entries of
 * LevelsToUnlock; keys that were never saved read as 0, so their entries stay active.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour {

    public List<GameObject> LevelsToUnlock;

	// Use this for initialization
	void Start () {
        // Entries 1-7 use keys LevelLock2 to LevelLock8, and each key must reach at least its own
        // level number; for example, LevelLock5 must be 5 or more to deactivate entry 4.
        if (PlayerPrefs.GetInt("LevelLock2", 0) >= 2)
        {
            LevelsToUnlock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock3", 0) >= 3)
        {
            LevelsToUnlock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock4", 0) >= 4)
        {
            LevelsToUnlock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock5", 0) >= 5)
        {
            LevelsToUnlock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock6", 0) >= 6)
        {
            LevelsToUnlock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock7", 0) >= 7)
        {
            LevelsToUnlock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelLock8", 0) >= 8)
        {
            LevelsToUnlock[7].SetActive(false);
        }
		// Entry 0 depends on CityMode being at least 2 rather than on a LevelLock key.
		if (PlayerPrefs.GetInt("CityMode", 0) >= 2)
		{
			LevelsToUnlock[0].SetActive(false);
		}
		// Entries 8-14 use LevelLock10 to LevelLock16, and no LevelLock9 key is read. The list
		// needs at least 15 entries whenever the last condition holds.
		if (PlayerPrefs.GetInt("LevelLock10", 0) >= 10)
		        {
		         LevelsToUnlock[8].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock11", 0) >= 11)
		        {
		         LevelsToUnlock[9].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock12", 0) >= 12)
		        {
		         LevelsToUnlock[10].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock13", 0) >= 13)
		        {
		         LevelsToUnlock[11].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock14", 0) >= 14)
		        {
		         LevelsToUnlock[12].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock15", 0) >= 15)
		        {
		         LevelsToUnlock[13].SetActive(false);
		        }
		if (PlayerPrefs.GetInt("LevelLock16", 0) >= 16)
		        {
		         LevelsToUnlock[14].SetActive(false);
		        }

	}
	

}
