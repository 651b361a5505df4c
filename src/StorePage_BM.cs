/*
 * Runs a store panel. Enabling it slides the panel in, fills the price labels, animates its item
 * groups, and sets the store buttons from saved unlocks. A Slider object moves between pagePoses
 * to page through the store, and prvNxtBtns and the storeBtn_n objects are switched to match the
 * current page. Purchases and rewarded videos go to the ads script, and Close slides the panel out
 * before deactivating it.
 */
using UnityEngine;

using UnityEngine.Events;

using UnityEngine.UI;

public class StorePage_BM : MonoBehaviour 
{
	public GameObject blurBg;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	
	public Text[] itemsTxt;
	public GameObject Slider;
	public bool isStore;
	
	/// <summary>
	/// Set while the page is enabled and cleared in OnDisable.
	/// </summary>
	public static StorePage_BM Instance;


	public GameObject storeBtn_1;
	public GameObject storeBtn_2;
	public GameObject storeBtn_3;

	public GameObject storeBtn_4;
	public GameObject storeBtn_5;
	public GameObject storeBtn_6;
	public GameObject storeBtn_7;
	
	public Transform[] pagePoses;
	public Transform[] prvNxtBtns;
	
	int currentPage;
	float val = 1000f;

	void OnDisable()
	{
		Instance = null;
	}

	void OnEnable()
	{
		Instance = this;

		PriceDisplay ();

		blurBg.gameObject.SetActive (true);

		float delay = 0.2f;

		// Slides the panel to local y 0 in half a second; Close reverses this to y 900.
		iTween.MoveTo (gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", delay, "easeType", iTween.EaseType.linear, "islocal", true));



		foreach (var obj in objectsType1)
		{

		}

		if (storeBtn_1)
		{
			storeBtn_1.gameObject.SetActive (true);
		}
		if (storeBtn_2)
		{
			storeBtn_2.gameObject.SetActive (true);
		}
		if (storeBtn_3)
		{
			storeBtn_3.gameObject.SetActive (true);
		}

		if (storeBtn_4)
		{
			storeBtn_4.gameObject.SetActive (false);
		}
		if (storeBtn_5)
		{
			storeBtn_5.gameObject.SetActive (false);
		}
		if (storeBtn_6)
		{
			storeBtn_6.gameObject.SetActive (false);
		}
		if (storeBtn_7)
		{
			storeBtn_7.gameObject.SetActive (false);
		}
		delay = 0.2f;

		Debug.Log ("show store btns" + Time.timeScale);

		foreach (var obj in objectsType2)
		{

		}

		foreach (var obj in objectsType3)
		{
			// Stops any tween still running on the object before the one-second fade in from alpha
			// 0.
			iTween.Stop (obj);
			iTween.FadeFrom (obj, iTween.Hash ("a", 0, "time", 1f));
		}

		foreach (var obj in objectsType4)
		{
			iTween.Stop (obj);
			iTween.MoveFrom (obj, iTween.Hash ("x", -1000, "time", 1f, "delay", delay));
			// Staggers the slide-in from x -1000: the first object starts after 0.2 s, the next
			// after 0.4 s, and so on.
			delay += 0.2f;
		}

		handlePrvNxtButtons ();
		AssignPrices ();
		CheckForButtonVisibility ();

		StoreButtonHandler.instance.CheckUnlock ();
		gotoPage (0);

		StoreButtonHandler.instance.CheckUnlock ();
	}

	void AssignPrices()
	{
		
	}


	/// <summary>
	/// Close Click event.
	/// </summary>
	public void Close()
	{
		blurBg.gameObject.SetActive (false);
		// The OnComplete callback hideStore deactivates the panel only after the slide-out
		// finishes.
		iTween.MoveTo (gameObject, iTween.Hash ("y", 900, "time", 0.5f, "delay", 0.2f, "OnComplete", "hideStore", "easeType", iTween.EaseType.linear, "islocal", true));
		// When Menu_BikeMaster.iAmIn reports the menu, the menu is reopened with no delay.
		if (Menu_BikeMaster.iAmIn == "menu")
		{
			openMenu ();
		}
	}

	public void openMenu()
	{
		Menu_BikeMaster.instance.Open (0f);
	}

	void hideStore()
	{
		gameObject.SetActive (false);
	}

	public void Open()
	{



		gameObject.SetActive (true);

	}
	public void OpenMenu()
	{
		Close ();
	}

	public void CheckForUnlockBikes()
	{
		int[] bikes = PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked, 1, 10);

		PlayerPrefs.SetString (PlayerPrefManager.AllbikesDone, "true");
		// Writes 0 into the first nine entries and saves the array after each one; 0 is the value
		// CheckBikeUnlocks counts as unlocked.
		for (int i = 1; i < 10; i++) {
			bikes [i-1] = 0;
			PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, bikes);
		}
		CheckForButtonVisibility ();

	}

	public void unlockalllevels()
	{
		PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, 15);
		PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, 15);
		CheckForButtonVisibility ();
	}

	bool CheckBikeUnlocks()
	{
		bool isUnlocked = true;
		int[] bikes = PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked, 1, 10);


		// Returns true only when every checked entry is 0; the loop stops one entry short of the
		// end, so the last entry never affects the result.
		for (int i = 1; i < bikes.Length; i++) {
			

			if (bikes [i - 1] == 0) {

				if (isUnlocked) {
					isUnlocked = true;
				}
				bikes [i - 1] = 0;
				PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, bikes);
			
			} else {

				isUnlocked = false;
			
			}
		}
		return isUnlocked;
	}
	void CheckForButtonVisibility(){

		if (isStore)
		{

			bool levelsunlocked = false;
			bool bikesunlocked = false;

			// Both level counters must reach 15, the value unlockalllevels writes, before the
			// level button is hidden.
			if (PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1)>=15 && PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1)>=15)
			{
				levelsunlocked = true;
			}

			if (CheckBikeUnlocks ())
			{
				bikesunlocked = true;
			}
			Debug.Log ("CON::" + levelsunlocked + ":::" + bikesunlocked);
			if (levelsunlocked)
			{
				
				storeBtn_1.gameObject.SetActive (false);
				
				
			}
			if (bikesunlocked) {

				storeBtn_2.gameObject.SetActive (false);
				
				
			}
			if (levelsunlocked && bikesunlocked)
			{
				storeBtn_3.gameObject.SetActive (false);
				
			}

			
			
		}
	}
	
	public void gotoPage(int num)
	{
		iTween.MoveTo (Slider, iTween.Hash ("position", pagePoses [num].localPosition, "time", 0.5f, "isLocal", true));
		currentPage = num;

		handlePrvNxtButtons ();

		print ("--------------" + num);

		// Page 0 shows storeBtn_1 to 3 and hides 4 to 7; page 1 swaps them but leaves storeBtn_7
		// as it was; any other page only moves the slider.
		if (num == 0)
		{
			storeBtn_1.gameObject.SetActive (true);
			storeBtn_2.gameObject.SetActive (true);
			storeBtn_3.gameObject.SetActive (true);

			if (storeBtn_4)
			{
				storeBtn_4.gameObject.SetActive (false);
			}
			if (storeBtn_5)
			{
				storeBtn_5.gameObject.SetActive (false);
			}
			if (storeBtn_6)
			{
				storeBtn_6.gameObject.SetActive (false);
			}
			if (storeBtn_7)
			{
				storeBtn_7.gameObject.SetActive (false);
			}
		}
		else if (num == 1)
		{
			storeBtn_1.gameObject.SetActive (false);
			storeBtn_2.gameObject.SetActive (false);
			storeBtn_3.gameObject.SetActive (false);

			if (storeBtn_4)
			{
				storeBtn_4.gameObject.SetActive (true);
			}
			if (storeBtn_5)
			{
				storeBtn_5.gameObject.SetActive (true);
			}
			if (storeBtn_6)
			{
				storeBtn_6.gameObject.SetActive (true);
			}
		}
	}
	
	void handlePrvNxtButtons()
	{
		foreach (Transform t in prvNxtBtns)
		{
			t.gameObject.SetActive (true);
		}
		
		// Hides the button whose index matches the current page, so page 0 hides prvNxtBtns[0];
		// currentPage must be within the array.
		prvNxtBtns [currentPage].gameObject.SetActive (false);
		
	}
	
	public void BuyItem(int itemIndex)
	{
		// Index -1 requests a coin reward video; any other index goes to the purchase check.
		if(itemIndex == -1)
		{
			BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.Coins);
		}
		else
		{
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(itemIndex);
		}
		
		
		
		
	}

	public void PriceDisplay()
	{
		for(int i=0;i<itemsTxt.Length;i++)
		{
			// Null labels are skipped, and each remaining label's array index is passed to the ads
			// manager as its price index.
			if (itemsTxt [i] != null )
			{
				MyAdsManager.myScript.Set_InAppPrice(itemsTxt[i],i);
			}
		}
	}
}
