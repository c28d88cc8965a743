/*
 * Starts play by playing a one-shot sound, showing Stuff[0] and hiding Stuff[1], and enables the
 * two tagged hoMove components when GUIMANAGER.RL is true.
 */
using UnityEngine;

public class StartPlay : MonoBehaviour {

	public GameObject[] Stuff;
	public AudioClip goo;
	public AudioSource go;

	public void Start1234()
	{
		go.PlayOneShot (goo);
		Stuff [0].SetActive (true);
		Stuff [1].SetActive (false);
		if (GUIMANAGER.RL == true) {
			GameObject.FindGameObjectWithTag ("Oppo1").GetComponent<hoMove> ().enabled = true;
			GameObject.FindGameObjectWithTag ("Oppo2").GetComponent<hoMove> ().enabled = true;
		}
	}
}
