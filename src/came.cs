using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Only logs whenever a trigger is entered.
/// </summary>
public class came : MonoBehaviour {
public Transform hero;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
void OnTriggerEnter(Collider other)
{print("arj");
	}
}
