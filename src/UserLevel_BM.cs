/*
 * Fills one user-level row from an LVO record, ticking it if the stored played-levels string
 * contains its name.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

 

public class UserLevel_BM : MonoBehaviour
{ 
	
	public Text Name;
	public Text Code;
	string levelNameString=string.Empty;
	public Text totalPlays;

	public GameObject tick;
	 
	public void  TimeMsg(LVO level)
	{
		Code.text=string.Empty+level.levelname;
		levelNameString=level.levelname;
		
		Name.text=level.uname;
		totalPlays.text="Plays   "+level.played;

		// Substring match: a name inside a longer played name also ticks.
		if(PlayerPrefs.GetString("iplayedtheselevels",string.Empty).Contains(level.levelname))
		{
			tick.SetActive(true);
		} 
	}


	public void LoadThisLevel()
	{ 
		print("playlevel"+Name.text);
	} 

} 
