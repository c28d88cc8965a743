using UnityEngine;

public class OpponentsScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void failads(){

	}
    
    /// <summary>
    /// The nested tag test can never pass inside the "EndPoint" branch, so only the print runs.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.tag == "EndPoint")
        {
            print("EndPoint");
            if(obj.gameObject.tag == "Opponent1")
            {
                obj.GetComponent<BoxCollider>().enabled = false;
                GameManager.lfail = true;
            }
        }
    }

}
