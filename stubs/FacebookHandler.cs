// Stand-in for the sharing service: logs the share request and shares nothing.
using UnityEngine;

public class FacebookHandler
{
	public static readonly FacebookHandler Instance = new FacebookHandler ();

	public void Share ()
	{
		Debug.Log ("Share: share requested");
	}
}
