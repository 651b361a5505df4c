// Stand-in for the sign-in, achievements and leaderboards service: no account is ever found.
using System;
using UnityEngine;

public class PlayGameServicesHandler
{
	public static event Action<bool> PlayGamesSignInEvent;

	public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler ();

	public bool IsSignedIn ()
	{
		return false;
	}

	public void AuthenticateOrLogin ()
	{
		Debug.Log ("Play services: no account found");
		if (PlayGamesSignInEvent != null)
			PlayGamesSignInEvent (false);
	}

	public void PlayGamesButtonClick ()
	{
		AuthenticateOrLogin ();
	}

	public void ShowAcheivements ()
	{
		Debug.Log ("Play services: achievements asked, no player signed in");
	}

	public void ShowLeaderBoard (string id)
	{
		Debug.Log ("Play services: leaderboard " + id + " asked, no player signed in");
	}

	public void PushScoreToLeaderBoard (long score)
	{
		Debug.Log ("Play services: score " + score + " not pushed, no player signed in");
	}
}
