/*
 * Every 5 seconds, starting 1 second in, puts the object back at its starting position with zero
 * Rigidbody velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class createcubes : MonoBehaviour {
	Vector3 startpos;
	// Use this for initialization
	void Start () {
		startpos = transform.position;
		InvokeRepeating("create",1.0f,5.0f);

	}

	void create () {
		transform.position = startpos;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
