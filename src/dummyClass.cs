using UnityEngine;
using System.Xml.Serialization;
using System;



using UnityEngine.SceneManagement;

public  class dummyClass : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		print (FindDifference (68, 13));
	}

	/// <summary>
	/// Returns the absolute difference, e.g. 68 and 13 give 55.
	/// </summary>
	public decimal FindDifference (Int32 nr1, Int32 nr2)
	{
		return Mathf.Abs (nr1 - nr2);
	}

	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
