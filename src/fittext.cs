/*
 * Appends "a_" and the parent's name unless the parent is NewLevelComplete (Play under Menu
 * becomes Playa_Menu), then passes the name to GUIItils.FindAndFit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fittext : MonoBehaviour
{  
	GUITexture fitTexture;
	
	// Use this for initialization
	void Start ()
	{
 
		if(transform.parent!=null && transform.parent.name!="NewLevelComplete")
		{ 
			name=name+"a_"+transform.parent.name;
		}
		fitTexture= GUIItils.FindAndFit(name);
	}
	
	
	
	
}
