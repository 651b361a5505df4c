/*
 * Turns UI button presses into calls on the ad, store, rating, social and Play Games singletons.
 * Awake publishes the component through a static field so other scripts can reach it. Every
 * handler with a body first returns at once when AdsManager.Instance.IsTurnOffAdSetup is true.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these id and consumable pairs in the inspector.
/// </summary>
[System.Serializable]
public class ProductID {
	public string id;
	public bool isConsumable;
}

public class BtnAct_AdsRelated : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance replaces any earlier one.
	/// </summary>
	public static BtnAct_AdsRelated myScript;

	void Awake()
	{
		myScript = this;
	}

	void Start ()
	{
	
	}

	public void Call_Authenticate(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		PlayGameServicesHandler.Instance.PlayGamesButtonClick ();	
	}


	public void Call_MoreGames(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;

		// Skipped silently when no MyAdsManager has registered itself.
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.Check_MoreGamesLink ();	
		}
	}

	public void Call_FBLike(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Application.OpenURL("https://social.example/gamestudio/");
	}


	//FACE BOOK SHARE
	public void Call_FbShare(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		FacebookHandler.Instance.Share ();
	}




	public void Call_Feedback(){
	}

	public void Call_AchShow(){
		if(AdsManager.Instance.IsTurnOffAdSetup)
			return;
		// Achievements open only on Android; other platforms just log.
		if (Application.platform == RuntimePlatform.Android) {
			PlayGameServicesHandler.Instance.ShowAcheivements ();	
		} else {
			print ("Calling Achievements in PC");	
		}
	}
	public void Call_LbShow(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		if (Application.platform == RuntimePlatform.Android) {
			PlayGameServicesHandler.Instance.ShowLeaderBoard (null);
		} else {
			print ("Calling Achievements in PC");	
		}
	}

	public void Call_PromoCode(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowPromoPopup ();
	}

	public void Call_RateGame(){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.RateGame ();

		// Unity's object test is false when the menu is missing or destroyed; otherwise the rate
		// button is refreshed after rating.
		if(Menu_BikeMaster.instance){
			Menu_BikeMaster.instance.CheckRateButton();
		}
	}

	public void Call_PuchaseCheck(int _value){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Purchaser.Instance.BuyProductID (_value);
	}


	public void Call_FBWithOutId(){
	}

	public void Call_RewardVideo(RewardType _videotype){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowRewardedVideo(_videotype);
	}

	/// <summary>
	/// Integer overload for inspector button events. It maps 0 to 3 onto reward types, so 2
	/// requests WatchToResume; any other value shows nothing.
	/// </summary>
	public void Call_RewardVideo(int _videotype){
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		switch(_videotype){
		case 0:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
			break;
		case 1:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
			break;
		case 2:
			AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
			break;
		case 3:
			AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
			break;
		}
	}
}
