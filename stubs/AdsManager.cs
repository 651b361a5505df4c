// Stand-in for the ad service: shows no ads, logs what is asked, and reports rewarded videos as watched.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public enum RewardType { Coins, Unlock, WatchToResume, DoubleReward }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public bool IsTurnOffAdSetup;
	public List<int> rateLevels;
	public List<int> shareLevels;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;
	public float nextSceneLoadingDelay;
	public string menuAdMarketUrl;
	public string discountDescription;
	public bool isDiscountOn;
	public ProductID[] productIds;

	void Awake ()
	{
		Instance = this;
	}

	public bool IsRated {
		get { return PlayerPrefs.GetString ("RatedAlready") == "Done"; }
	}

	public bool IsShared {
		get { return PlayerPrefs.GetString ("Shared") == "Done"; }
	}

	public void RateGame ()
	{
		Debug.Log ("Ads: rate the game asked");
		PlayerPrefs.SetString ("RatedAlready", "Done");
	}

	public void ShowRewardedVideo (RewardType type)
	{
		Debug.Log ("Ads: rewarded video " + type + " asked; none shown, reported watched");
		switch (type) {
		case RewardType.Coins:
			MyAdsManager.myScript.VideoSucces_WatchandEarn ();
			break;
		case RewardType.Unlock:
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock ();
			break;
		case RewardType.WatchToResume:
			MyAdsManager.myScript.VideoSucces_ResumeGame ();
			break;
		case RewardType.DoubleReward:
			MyAdsManager.myScript.VideoSucces_DoubleReward ();
			break;
		}
	}

	public void SetStatus (ReachedPage page, int level)
	{
		Debug.Log ("Ads: reached " + page + " at level " + level);
	}

	public void SetStatusWithDelay (ReachedPage page, float delay, int level)
	{
		StartCoroutine (SetStatusAfter (page, delay, level));
	}

	IEnumerator SetStatusAfter (ReachedPage page, float delay, int level)
	{
		yield return new WaitForSeconds (delay);
		SetStatus (page, level);
	}

	public IEnumerator LoadNextLevel (float delay)
	{
		yield return new WaitForSeconds (delay);
		SceneManager.LoadScene ("LoadingScene");
	}

	public void ShowMoreGames ()
	{
		Debug.Log ("Ads: more games asked");
	}

	public void ShowUnlockDialog ()
	{
		Debug.Log ("Ads: unlock dialog asked");
	}

	public void ShowPromoPopup ()
	{
		Debug.Log ("Ads: promo popup asked");
	}

	public void ShowShareDialog ()
	{
		Debug.Log ("Ads: share dialog asked");
	}

	public void ShowShareDialog (int level)
	{
		Debug.Log ("Ads: share dialog asked at level " + level);
	}

	public void ShowRateDialog ()
	{
		Debug.Log ("Ads: rate dialog asked");
	}

	public void ShowToast (string text)
	{
		Debug.Log ("Ads: toast \"" + text + "\"");
	}
}
