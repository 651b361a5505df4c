/*
 * Routes game events such as menu, level, purchase, reward-video and sign-in events to AdsManager,
 * the store handlers and the Play Games helper, and most calls return early when
 * AdsManager.Instance.IsTurnOffAdSetup is set. Awake exposes the component through the static
 * myScript field. Start fills in the static PlayerPrefs key names and the discount text, so calls
 * that read those keys need Start to have run first. Purchase callbacks map a product index to
 * unlocks or coin grants and then refresh the store buttons. Rate and share prompts are raised on
 * configured levels, either at random or after a delay through Invoke by method name.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class MyAdsManager : MonoBehaviour {


	public enum PopUpTypes { Native, Design }

	public static MyAdsManager myScript;
	public PopUpTypes PopUpType;
	/// <summary>
	/// PlayerPrefs key names that Start assigns; they are null until then.
	/// </summary>
	public static string TotalCoins, IsDiscPurhcased;
	/// <summary>
	/// When true, Check_DiscountPopUp always returns false.
	/// </summary>
	public static bool Is_OnlyOnce;
	[HideInInspector]
	public string TextMsg_Discount;


	void Awake () {
		myScript = this;

	}




    private void OnEnable()
    {
        // The handler is subscribed while enabled and removed in OnDisable, so the static event
        // keeps no reference to a disabled component.
        PlayGameServicesHandler.PlayGamesSignInEvent += OnGoogleAuthenticationResponse;
    }

    private void OnDisable()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent -= OnGoogleAuthenticationResponse;
    }


    /// <summary>
    /// The skin is refreshed whether or not sign-in succeeded, and nothing happens if there is no
    /// Menu_BikeMaster instance.
    /// </summary>
    public void OnGoogleAuthenticationResponse(bool isSuccess)
    {
        if (Menu_BikeMaster.instance) {
            Menu_BikeMaster.instance.changeSignInSkin();            // trigger the signInSkin
        }
    }

    void Start () {
		TotalCoins = "TotalCashA";
		IsDiscPurhcased = "IsDiscPurchased";
		TextMsg_Discount = AdsManager.Instance.discountDescription; 
	}

	public void Check_MoreGamesLink(){

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

		AdsManager.Instance.ShowMoreGames ();
	}

	public void MenuAd(int CurrentLevel){

		// On platforms other than Android nothing happens, not even the IsTurnOffAdSetup check.
		if (Application.platform == RuntimePlatform.Android) {
            if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

            if (AdsManager.Instance != null) {
            AdsManager.Instance .SetStatus (ReachedPage.Menu, CurrentLevel);
        }
		}
	}
     
	public void Set_DiscountText(UnityEngine.UI.Text _text){
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}
 		_text.text = ""+AdsManager.Instance.discountDescription;
	}

	public void IngameAd(int CurrentLevel){

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

        if ((Application.platform == RuntimePlatform.Android)&&(AdsManager.Instance != null)) {  
            AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
        }
	}
	#region Level Comp....................
	public void LevelCompAd(int CurrentLevel){

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

        if ((Application.platform == RuntimePlatform.Android) && (AdsManager.Instance != null))
        {
            // 1 is added to the configured level-complete delay, while the level-fail path below
            // uses its delay unchanged.
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay+1, CurrentLevel);
        }
	}

	#endregion

	#region Level Fail.......................
	public void LevelFailAd(int CurrentLevel){

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

        if ((Application.platform == RuntimePlatform.Android)&&(AdsManager.Instance != null)) {  
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, CurrentLevel);            
        }
    
	}
	#endregion

	public void Call_GPAuthenticate(){

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

		// Authentication starts only when the player is not already signed in.
		if(!PlayGameServicesHandler.Instance.IsSignedIn ()){
        
		   PlayGameServicesHandler.Instance.AuthenticateOrLogin();   
        }
	}

	public static void ShowGPlusBtn()
	{

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}
	}

	public static void HideGPlusBtn()
	{

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}
	}

	#region Payment related...................

	public void InAppPacks_Succes(int CoinsCount){
		Add_Coins (CoinsCount);
        UpdateInGameCoinText();
        CheckInAppBtns ();

	}

	/// <summary>
	/// StorePage_BM is used when present, otherwise StoreButtonHandler; with neither, only the
	/// buttons are rechecked.
	/// </summary>
	public void UnlockAll_Levels(){
		if (StorePage_BM.Instance) {
			StorePage_BM.Instance.unlockalllevels ();
		} else if (StoreButtonHandler.instance) {
			StoreButtonHandler.instance.UnlockLevels ();
		}

		CheckInAppBtns ();

	}

	public void UnlockAll_Upgrades(){
		if (StorePage_BM.Instance) {
			StorePage_BM.Instance.CheckForUnlockBikes ();
		} else if (StoreButtonHandler.instance) {
			StoreButtonHandler.instance.UnlockBikes ();
		}

		CheckInAppBtns ();

	}
	/// <summary>
	/// CheckInAppBtns ends up running three times here: once in each inner call and once more
	/// below.
	/// </summary>
	public void UnlockAll_UpgradesnLevels(){
		UnlockAll_Upgrades ();
		UnlockAll_Levels ();
		CheckInAppBtns ();
	}

	#endregion

	#region Score Push...............

	public void Push_LB(int score){
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score);

        print ("Score Push Here");
	}

	public void Push_LB(long score){
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score);
        print ("Score Push Here");
	}

	#endregion


	#region Rate Function..............
	/// <summary>
	/// Checks every rateLevels entry that equals CurrentLevel, so duplicate entries repeat the
	/// action. If all bikes are done and either world has at least 15 levels unlocked, the rate
	/// prompt is scheduled after Delay. Otherwise a random choice decides: two times in three it
	/// shows the unlock dialog, and one time in three it schedules the rate prompt.
	/// </summary>
	public void CheckRate(int CurrentLevel, float Delay)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}


		for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++) {

			if (AdsManager.Instance.rateLevels [i] == CurrentLevel) {

				if (PlayerPrefs.GetString (PlayerPrefManager.AllbikesDone) == "true") {
					if ((PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15) ||
					   (PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15)) {
						// continue skips the random choice below for this entry.
						Invoke ("CallRateAfterDelay", Delay);
						continue;
					}
				}


			 
			// The integer Random.Range excludes its upper bound, so it yields 0, 1 or 2, and only
			// 0 leads to the rate prompt.
			int RandomRate = Random.Range (0, 3);

					if (RandomRate == 1 || RandomRate == 2) {
					AdsManager.Instance.ShowUnlockDialog ();
				} else {
					Invoke ("CallRateAfterDelay", Delay);

				}

			} 

		}
	} 


	/// <summary>
	/// Follows the same steps as CheckRate, but uses shareLevels and schedules the share prompt.
	/// </summary>
	public void CheckShare(int CurrentLevel, float Delay)
	{

		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}


		for (int i = 0; i < AdsManager.Instance.shareLevels .Count ; i++) {
			if (AdsManager.Instance.shareLevels[i]  == CurrentLevel) {

				if (PlayerPrefs.GetString (PlayerPrefManager.AllbikesDone) == "true") {
					if ((PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15) ||
						(PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15)) {
						Invoke ("CallShareAfterDelay", Delay);
						continue;
					}
				}


		
                int RandomRate = Random.Range(0, 3);

                if(RandomRate == 1 || RandomRate == 2)
                {
                    AdsManager.Instance.ShowUnlockDialog();
                }
                else
                {
                    Invoke("CallShareAfterDelay", Delay);
                }
                
			} 

		}
	} 


	/// <summary>
	/// Reached only through Invoke by name, so renaming this method stops it being called. It does
	/// nothing once the game is rated. The shown flag is set even when the Design path finds no
	/// GameController.
	/// </summary>
	private void CallRateAfterDelay()
	{
		if (AdsManager.Instance.IsRated == false) {
			if (PopUpType == PopUpTypes.Design) {    
                if (GameController.Instance) {
                    GameController.Instance.lvlCompleteScriptRef.RateIt();
                }
            }
            else if (PopUpType == PopUpTypes.Native) {
				Native_Rate ();
			}
			StaticVariables.sv_bisShownRate = true;
		}
	}

	/// <summary>
	/// Reached through Invoke by name, like CallRateAfterDelay, and skipped once the game has been
	/// shared.
	/// </summary>
	private void CallShareAfterDelay()
	{
		if (AdsManager.Instance.IsShared == false) {
			if (PopUpType == PopUpTypes.Design)
            {
                if (GameController.Instance)
                {
                    GameController.Instance.lvlCompleteScriptRef.Shareit();
                }
            }
            else if (PopUpType == PopUpTypes.Native) {
				Native_Share ();
			}
			StaticVariables.sv_bisShownShare = true;
		}
	}
	#endregion


	#region UnLock Functions.....................
	public void ShowPromoPopup(string Description){
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}
		AdsManager.Instance.ShowPromoPopup ();
	}


	public void CheckAch_Unlock(){
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

	}

	#endregion

	#region Coins Calls......................

	/// <summary>
	/// The coin change itself is done by StoreManager.AddCoins; UpdateInGameCoinText has an empty
	/// body.
	/// </summary>
	public void Add_Coins(int _coins){
        StoreManager.AddCoins(_coins, true);
        UpdateInGameCoinText();
    }

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when the key has never been saved.
	/// </summary>
	public int Get_Coins(){
       return PlayerPrefs.GetInt (TotalCoins);
		
	}
	#endregion

	#region Native Func..............
	public void Native_Share(){
            AdsManager.Instance.ShowShareDialog();
    }

    public void Native_Share(int _currentlevel){
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }

    public void Native_Rate(){
            AdsManager.Instance.ShowRateDialog();

    }
	#endregion

	#region WatchAndEarn

	public void VideoSucces_WatchandEarn(){
        Add_Coins(500);
        ShowToastMsg("Congratulations you got 500 Coins..");
	}

    public void VideoSucces_UpgradeUnlock()
    {
		if (UpgradeController_BM.mee) {
			UpgradeController_BM.mee.WatchVideoSuccess ();
		}
    }

    public void VideoSucces_ResumeGame()
    {
		if (InGameInAppCalls.instance) {
			InGameInAppCalls.instance.ReturnWatchRewardVideoSuccess (RewardType.WatchToResume);
		}
    }

    public void VideoSucces_DoubleReward()
    {
		if (InGameInAppCalls.instance) {
			InGameInAppCalls.instance.ReturnWatchRewardVideoSuccess (RewardType.DoubleReward);
		}
    }


	#endregion



    #region InAppPurchases

    /// <summary>
    /// Shows the price cached in PlayerPrefs under the product id at index _idcount, or "Buy" when
    /// none has been stored.
    /// </summary>
    public void Set_InAppPrice(UnityEngine.UI.Text _text, int _idcount)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}

		_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [_idcount].id, "Buy");
	}

    public void ShowToastMsg(string _string)
    {
        StartCoroutine(ShowToastMessage(_string,0));
    }
    public void ShowToastMsg(string _string, float _delay)
    {
        StartCoroutine(ShowToastMessage(_string, _delay));
    }
    /// <summary>
    /// The coroutine runs on this component, so it stops if this GameObject is deactivated before
    /// the delay ends.
    /// </summary>
    IEnumerator ShowToastMessage(string _string, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        AdsManager.Instance.ShowToast(_string);
    }
            


    /// <summary>
    /// Index 0 unlocks levels, 1 unlocks upgrades, and 2 and 9 unlock both. Indexes 3 to 8 grant
    /// coin packs from 5000 up to 300000, and 10 only logs. Any other index does nothing.
    /// </summary>
    public void InAppSucces(int _inAppId)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup) {
			return;
		}
        switch (_inAppId) {
		case 0: 
			UnlockAll_Levels ();
			break;
		case 1: 
			UnlockAll_Upgrades ();
			break;
		case 2: 
			UnlockAll_UpgradesnLevels ();
			break;
		case 3: 
			InAppPacks_Succes (5000);
			break;
		case 4: 
			InAppPacks_Succes (12000);
			break;
		case 5: 
			InAppPacks_Succes (30000);
			break;
		case 6: 
			InAppPacks_Succes (75000);
			break;
		case 7: 
			InAppPacks_Succes (200000);
			break;
		case 8: 
			InAppPacks_Succes (300000);
			break;
		case 9: 
			UnlockAll_UpgradesnLevels ();
			break;
		case 10: 
			print ("purchase success");
			break;
		}
	}
	#endregion

	public void  UpdateInGameCoinText() {

        

    }

    public void CheckInAppBtns()
    {
        Debug.Log("Check Buttons");
        StoreButtonHandler.instance.CheckUnlock();
    }

	/// <summary>
	/// Returns false when there is no AdsManager.
	/// </summary>
	public bool CheckIfRated()
	{
        if (AdsManager.Instance) {
            return AdsManager.Instance.IsRated;
        }
        return false;
	}


	/// <summary>
	/// When no discount purchase is stored and the discount is on, ISNEED_DISC flips on each call.
	/// For example, on the first call the key is missing and reads 0, so it is set to 1 and the
	/// method returns false. On the next call it reads 1, is set to 0, and the method returns true.
	/// Because the value lives in PlayerPrefs, this alternation carries over between sessions.
	/// </summary>
	public bool Check_DiscountPopUp(){
        
		if(!Is_OnlyOnce && !PlayerPrefs.HasKey(IsDiscPurhcased)){
			Is_OnlyOnce = false;

			if (AdsManager.Instance.isDiscountOn) {
				if (PlayerPrefs.GetInt ("ISNEED_DISC") == 1) {
					PlayerPrefs.SetInt ("ISNEED_DISC", 0);
					return true;
				} else {
					PlayerPrefs.SetInt ("ISNEED_DISC", 1);
					return false;
				}
			} 
			else
            {
                print("Am Here");
			}
			return false;

		} else {
			return false;
		}
	}

}
