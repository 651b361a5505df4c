/*
 * Keeps one static selected GameObject shared by all instances, cleared to null whenever an
 * instance starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class checkController : MonoBehaviour {

     
    public static GameObject gameObjectSelected;

	// Use this for initialization
	void Start () {
		gameObjectSelected = null;
	}
	

}
