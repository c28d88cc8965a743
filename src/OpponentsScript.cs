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
    
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.tag == "EndPoint")
        {
            print("EndPoint");
                obj.GetComponent<BoxCollider>().enabled = false;
                GameManager.lfail = true;
        }
    }

}
