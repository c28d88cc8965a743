/*
 * Handles the rider's trigger hits. Reaching an EndPoint removes the opponents, plays fireworks
 * and awards score three seconds later. An lfail hit, or a hit on an opponent or obstacle, slows
 * time to 0.3, stops the bike and shakes the camera until an invoked method restores time and the
 * Canvas. The score is kept in the totalScore PlayerPrefs key.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public Animator Anim;
    public BikeControl bikeScript;

    public GameObject Canvas;
    public GameObject Camera;
    public int TotalScore;

    public GameObject[] FireWorks;


    // Use this for initialization
    void Start()
    {
        TotalScore = PlayerPrefs.GetInt("totalScore");
    }

    /// <summary>
    /// Rereads the stored total so that writes made since Start are kept, then adds 200 per
    /// GUIMANAGER.RLevels; for example, a total of 1000 with RLevels 3 becomes 1600.
    /// </summary>
    public void LevleComplete()
    {
        GameManager.lcom = true;
        TotalScore = PlayerPrefs.GetInt("totalScore");
        TotalScore += 200 * GUIMANAGER.RLevels;
        PlayerPrefs.SetInt("totalScore", TotalScore);
    }

    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.tag == "EndPoint")
        {

            GameObject op1 = GameObject.FindGameObjectWithTag("Oppo1");
            GameObject op2 = GameObject.FindGameObjectWithTag("Oppo2");

            Destroy(op1);
            Destroy(op2);

            // Random.Range with ints excludes its upper bound, so any element of FireWorks can be
            // picked.
            Instantiate(FireWorks[Random.Range(0, FireWorks.Length)], obj.transform.position, obj.transform.rotation);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BikeCamera>().enabled = false;
            Camera.SetActive(true);

            Invoke("LevleComplete", 3);



        }

        if (obj.gameObject.tag == "lfail")
        {
            Time.timeScale = 0.3f;
            Canvas.SetActive(false);
            GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().enabled = true;
            GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().ShakeCamera(10, 0.05f);
            bikeScript.speed = 0;
            bikeScript.accelFwd = 0;
            Anim.SetBool("Still",false);
            Anim.SetBool("Ride",false);

            // Invoke runs on scaled time, so at timeScale 0.3 this 1 s delay lasts about 3.3 real
            // seconds before CanvasActivate2 flags the failure.
            Invoke("CanvasActivate2", 1);
        }


        if (obj.gameObject.tag == "Oppo1" || obj.gameObject.tag == "Oppo2"  || obj.gameObject.tag == "Hit")
        {
            GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().enabled = true;
            GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().ShakeCamera(10,0.05f);
            bikeScript.speed = 0;
            bikeScript.accelFwd = 0;
            Anim.SetBool("Still", false);
            Anim.SetBool("Ride", false);
            Anim.SetBool("RideAgain", true);


            Time.timeScale = 0.3f;
            Canvas.SetActive(false);



            // At timeScale 0.3 the 2.5 s delay is roughly 8.3 real seconds; CanvasActivate then
            // restores normal speed without failing the level.
            Invoke("CanvasActivate", 2.5f);
    
        }

    }

    public void CanvasActivate()
    {
        Canvas.SetActive(true);
        GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().enabled = false; 
        Time.timeScale = 1f;
    }

    public void CanvasActivate2()
    {
        Canvas.SetActive(true);
        GameManager.lfail = true;
        GameObject.FindGameObjectWithTag("Camera").GetComponent<CameraShake>().enabled = false;
        Time.timeScale = 1f;
    }

}
