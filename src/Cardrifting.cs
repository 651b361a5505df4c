using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds drift points and time; Makecardrift does nothing yet.
/// </summary>
public class Cardrifting : MonoBehaviour {
	public GameObject[] Movepoints;
	public float Timetodrift=5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Makecardrift(){}
}
