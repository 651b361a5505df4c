using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class enablerigids : MonoBehaviour {
	public Transform blastobj,blasteffect;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			StartCoroutine (waitforblast());
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Frontwheel")
		{
       	StartCoroutine(waitforblast());
		}
	}
    /// <summary>
    /// The blast fires 1 s after the trigger, and each child of blastobj becomes a light rigidbody.
    /// </summary>
    IEnumerator waitforblast()
{     
    yield return new WaitForSeconds(1f);
    foreach (Transform t in blastobj)
    {
        GameObject clone = (GameObject)Instantiate(blasteffect.gameObject, t.position, t.rotation);
        Destroy(clone, 1f);
        // Adding a second Rigidbody fails if the child already has one, e.g. when the blast fires
        // twice.
        t.gameObject.AddComponent<Rigidbody>();
        t.gameObject.GetComponent<Rigidbody>().mass = 0.1f;
        t.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
        t.gameObject.GetComponent<Collider>().enabled=true;
        // Force 50 from the blast object with a radius of 1000 reaches every piece, and the upward
        // modifier is 10000.
        t.gameObject.GetComponent<Rigidbody>().AddExplosionForce(50f,blastobj.position, 1000f, 10000f);

    }
 
} 
}
