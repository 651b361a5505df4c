/*
 * Once the object enters the 2D trigger named waterTrigger, its box collider becomes a trigger and
 * the object is destroyed 2 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class destroyThisFalling : MonoBehaviour {
	
	
	void Start ()
	{
		
	}
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.name== "waterTrigger")
        {
            print("++++++++++++++++++++++++");

                // As a trigger, the box stops physically colliding with other colliders.
                gameObject.GetComponent<BoxCollider2D>().isTrigger=true;
            			Invoke("destroyThis", 2);

           
        }
    }
    
    void destroyThis()
    {
        print("++++++++++0000++++++++++++++++");
        if (transform)
        {
            print("++++++++++11111111+++++++++++++++");
            Destroy(gameObject);
        }
        
        
    }
}
