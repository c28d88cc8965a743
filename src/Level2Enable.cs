/*
 * In Awake, activates the start and end objects for the current level, which are child
 * GameMenu.Level - 1 of each parent, and moves the Player to the first child of that start object;
 * for example, Level 1 uses child 0.
 */
using UnityEngine;

public class Level2Enable : MonoBehaviour {

	public GameObject LevelStart;
	public GameObject LevelEnd;
	public GameObject Player;

	void Awake(){

		LevelStart.transform.GetChild(GameMenu.Level - 1).gameObject.SetActive (true);
		LevelEnd.transform.GetChild(GameMenu.Level - 1).gameObject.SetActive (true);
		Player.transform.position  = 	LevelStart.transform.GetChild(GameMenu.Level - 1).transform.GetChild(0).transform.position;
		Player.transform.rotation  = 	LevelStart.transform.GetChild(GameMenu.Level - 1).transform.GetChild(0).transform.rotation;

	}

}
