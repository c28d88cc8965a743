using UnityEngine;

public class Opponent2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The first opponent to reach the finish disables its collider so the fail flag is raised only
    /// once.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.tag == "EndPoint")
        {
            obj.GetComponent<BoxCollider>().enabled = false;
                GameManager.lfail = true;
        }        
    }

}
