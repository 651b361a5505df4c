/*
 * Drives an upgrade and store screen where the player browses bikes, jerseys, helmets, pants and
 * whole packs, then unlocks them or confirms them. A category is chosen with SelectCategory and an
 * item with chooseItem or the next and previous coroutines. Each choice updates the shared
 * bikeUpgradeRef preview and then calls checkLokStatsAndShowPrices, which sets the play button for
 * how that slot unlocks: item 1 is free, item 2 needs rewarded videos, item 3 needs a share, and
 * items 4 and up cost coins. Lock flags live in the static itemsLocksStatus, which is loaded from
 * and saved to the PlayerPrefs key of the current category. In that array 0 means unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeController_BM : MonoBehaviour
{
   
    public BikeUpgrade_Menu bikeUpgradeRef;
    public UpgradePage_BikeMaster upgradePageRef;
    public StorePage_BM storePageRef;
    public Button[] buttons;
    public Button[] typeButtons;
    public Button playButton;
    public Sprite[] plyButtonsSkins;
    public Text itemPriceTxt;
    public Text itemPriceTxt2;
    public GameObject bikeDetails, coinImg;
    public GameObject BuyAlert;
    public GameObject ConnectTxtImg;
    public Image[] specsArray;
    public Sprite[] specsSkins;
    public Text _NameTxt;
    /// <summary>
    /// Static handle to the instance. OnEnable assigns it only while it is still null, so the first
    /// instance to be enabled keeps it.
    /// </summary>
    public static UpgradeController_BM mee;
  /// <summary>
  /// Number of rewarded videos needed per item, indexed by item number minus one. Only the entry
  /// for item 2 is read, by checkLokStatsAndShowPrices and WatchVideoSuccess.
  /// </summary>
  public int[] array_iwatchVideoCount;
    public Sprite msprite_Share;
    public Image mImg_WatchVideo;
    public Text mtext_videoCount;

    /// <summary>
    /// The position of each name here is the category index. buttons, buttonSkins,
    /// priceDetailsList, getCurrentCategoryKey and UpdateOrgBikeVals all use the same 0 to 4 order.
    /// </summary>
    private string[] selections = { "Bike", "Jersey", "Helmet", "Pants", "Pack" };
    /// <summary>
    /// The start values, "Pack" and index 4, agree, so the screen opens on the pack category.
    /// </summary>
    private string currentSelection = "Pack";
    private int currentCategoryIndex = 4;

    /// <summary>
    /// Spec tables for the three spec images. UpdateSpecs indexes them directly by the 1-based item
    /// number, which is why each table has 11 entries for 10 items.
    /// </summary>
    int[] values = { 0, 3, 1, 2, 3, 3, 2, 3, 4, 4, 4 };
    int[] values2 = { 3, 1, 2, 4, 3, 3, 3, 3, 3, 4, 4 };
    int[] values3 = { 1, 2, 4, 3, 2, 3, 4, 4, 4, 4, 4 };

    /// <summary>
    /// Name lists are indexed by item number minus one, so item 1 shows the first name.
    /// </summary>
    string[] bikeNames = { "Stingray VZR", "Hopper 500 XT", "LT Bumbleray", "Trailblazer II", "Thunderstorm", "Hazelslash", "Blazebird", "Tornado", "Lightning Bolter", "Blizz Ride" };
    string[] packNames = { "SpeedRay Pack", "Crimson Pack", "Fire Pack", "Dynamo Pack", "Alpha Pack", "Riders Pack", "Millennia Pack", "Esteem Pack", "Trophy Pack", "Ultimate Pack" };

    /// <summary>
    /// Each price table holds ten entries, one per item slot. Only entries from index 3 upward are
    /// read as coin prices, because items 1 to 3 unlock for free, by video or by share.
    /// </summary>
    int[] bikePrices = { 0, 5000, 10000, 20000, 30000, 50000, 75000, 100000, 125000, 1500000 };
    int[] jerseyPrices = { 0, 200, 400, 600, 700, 800, 900, 900, 1000, 1000 };
    int[] helmetPrices = { 0, 100, 200, 250, 300, 300, 350, 400, 600, 650 };
    int[] pantsPrices = { 0, 100, 200, 300, 400, 500, 550, 650, 700, 800 };
    int[] packPrices = { 0, 5000, 10000, 20000, 30000, 50000, 75000, 100000, 125000, 1500000 };

    /// <summary>
    /// One skin set per category. updateTypeButtonSkins takes the entry at currentCategoryIndex and
    /// gives skins[j] to typeButtons[j], so each set needs at least as many sprites as there are
    /// type buttons.
    /// </summary>
    public TypeSkins[] buttonSkins;
    [System.Serializable]
    public class TypeSkins
    {
        public Sprite[] skins;
    }

    [System.Serializable]
    public class PricesDetals
    {
        public int[] price;
    }
    /// <summary>
    /// Filled by AddPricesInfo in category order, so priceDetailsList[c].price[i - 1] is the coin
    /// price of item i in category c.
    /// </summary>
    public PricesDetals[] priceDetailsList = new PricesDetals[5];

    public GameObject coinshare_pop;

    /// <summary>
    /// Static, so every instance shares one array. It holds only the current category's flags and
    /// is reloaded whenever the category or the checked item changes.
    /// </summary>
    public static int[] itemsLocksStatus;
    // Use this for initialization
    void Awake()
    {
        // Prices are copied in before the lock flags are read, so that both are ready before Start
        // and any button handler can use them.
        AddPricesInfo();
        getLocksStatus();
    }

    void OnDisable()
    {

    }

    void Start()
    {
        //---initial button setting
        buttons[currentCategoryIndex].interactable = false;
        // The selected category and item buttons are made non-interactable to show the current
        // choice. Start uses the default category index 4 for both.
        typeButtons[currentCategoryIndex].interactable = false;
        updateTypeButtonSkins();

        // Called by name half a second later to reset the scrollbar after the first frame's
        // layout.
        Invoke("SetScrolValToStart", 0.5f);
        CheckPNBtnsStatus();
        StoreButtonHandler.instance.CheckUnlock();
    }

    private void OnEnable()
    {
        // Reset here because Unity stops running coroutines when the object is disabled. Without
        // this reset, a disable during _NextItem or _PrevItem would leave isReady false and block
        // navigation.
        isReady = true;
        if (mee == null)
        {
            mee = this;
        }
    }

    void SetScrolValToStart()
    {
        scroll.value = 0;
    }

    //--- UI functions
    public void SelectCategory(string name)
    {
        // If the name matches no entry in selections, currentCategoryIndex keeps its old value,
        // yet every category button is still re-enabled.
        currentSelection = name;

        for (int j = 0; j < selections.Length; j++)
        {
            if (selections[j] == currentSelection)
                currentCategoryIndex = j;

            buttons[j].interactable = true;
        }
        // Moves the camera before the button states and skins are refreshed, using the index just
        // resolved.
        UpgradePage_BikeMaster.instance.moveCamTo(currentCategoryIndex);
        buttons[currentCategoryIndex].interactable = false;
        Debug.Log("currentSelection-----" + currentSelection);

        updateTypeButtonSkins();

        // Spec bars and the name are shown only for bikes and packs, the two categories that
        // UpdateSpecs handles.
        if (currentSelection == selections[0] || currentSelection == selections[4])
        {
            bikeDetails.SetActive(true);
        }
        else
        {
            bikeDetails.SetActive(false);
        }
        scroll.value = 0;
        resetTypeBtnsState();
        // The lock flags are reloaded for the new category key, so later checks read the right
        // save slot.
        getLocksStatus();
    }

    public Scrollbar scroll;
    public int currentItemSelectedIndex;

    void updateTypeButtonSkins()
    {
        for (int j = 0; j < typeButtons.Length; j++)
        {
            // Each category has its own artwork for the same row of item buttons.
            typeButtons[j].image.overrideSprite = buttonSkins[currentCategoryIndex].skins[j];
        }
    }

    void resetTypeBtnsState()
    {
        for (int j = 0; j < typeButtons.Length; j++)
        {
            typeButtons[j].interactable = true;
        }
    }

    public void chooseItem(int numb)
    {
        // Null-checked because the upgrade page instance may not exist on this screen.
        if(UpgradePage_BikeMaster.instance)
            UpgradePage_BikeMaster.instance.SetBikesRotation();

        // Item numbers are 1-based. typeButtons[numb - 1] and the lock and price lookups all
        // subtract one.
        currentItemSelectedIndex = numb;
        if (currentSelection == selections[0])
        {
            bikeUpgradeRef.current_bikeMenu = numb;
            UpdateSpecs(numb, 1);
        }
        else if (currentSelection == selections[1])
        {
            //jacket
            bikeUpgradeRef.current_jacketMenu = numb;
        }
        else if (currentSelection == selections[2])
        {
            //helmet
            bikeUpgradeRef.current_helmetMenu = numb;
        }
        else if (currentSelection == selections[3])
        {
            //Pants
            bikeUpgradeRef.current_pantMenu = numb;
        }
        else if (currentSelection == selections[4])
        {
            // A pack sets all four slots to the same item number, so pack 5 shows bike 5, jersey
            // 5, helmet 5 and pants 5.
            bikeUpgradeRef.current_bikeMenu = numb;
            bikeUpgradeRef.current_helmetMenu = numb;
            bikeUpgradeRef.current_jacketMenu = numb;
            bikeUpgradeRef.current_pantMenu = numb;
            UpdateSpecs(numb, 2);
        }

        resetTypeBtnsState();
        // Disables only the chosen item's button, so it looks selected while the others stay
        // clickable.
        typeButtons[numb - 1].interactable = false;

        // The preview bike is rebuilt from the menu indices before the lock state decides whether
        // to commit them through UpdateOrgBikeVals.
        bikeUpgradeRef.UpdateBike();
       
        Debug.Log(" clicked on item" + numb);

        // Runs last so that the play button and price text match the item just previewed.
        checkLokStatsAndShowPrices(numb);
    }

    public GameObject nxtBtn, PrevBtn;
    public GameObject bikeEffect;
    int currentItem = 1;
    /// <summary>
    /// Guard flag shared by _NextItem and _PrevItem. It stops a second press from stepping again
    /// during the 0.4 seconds that a step takes.
    /// </summary>
    bool isReady = true;
    public void NextItem()
    {
        StartCoroutine(_NextItem());
    }

    public void PrevItem()
    {
        StartCoroutine(_PrevItem());
    }

    IEnumerator _NextItem()
    {
        // A press while a step is still running is ignored, and currentItem stays as it is.
        if(!isReady)
            yield break;
        
        // currentItem moves before the delay. The next and previous buttons are hidden at the ends
        // by CheckPNBtnsStatus, so a step does not normally pass 1 or typeButtons.Length.
        currentItem += 1;
        isReady = false;

        if(SoundManager.obj)
            SoundManager.obj.PlaySource1Clip(1);

        yield return new WaitForSeconds(0.2f);
        
        chooseItem(currentItem);

        CheckPNBtnsStatus();
        // Turning the effect off and on again restarts it on every step, even when it was already
        // active.
        bikeEffect.gameObject.SetActive(false);
        bikeEffect.gameObject.SetActive(true);
        
        yield return new WaitForSeconds(0.2f);
        isReady = true;
    }
    IEnumerator _PrevItem()
    {
        if(!isReady)
            yield break;
        
        currentItem -= 1;
        isReady = false;

        if(SoundManager.obj)
            SoundManager.obj.PlaySource1Clip(1);

        yield return new WaitForSeconds(0.2f);

        chooseItem(currentItem);

        CheckPNBtnsStatus();

        bikeEffect.gameObject.SetActive(false);
        bikeEffect.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        isReady = true;
    }
    public void SetCurrentUnlockedBike(int _currentUnlockedBike)
    {
        // Only sets the position that next and previous step from. The buttons and the preview are
        // not refreshed here.
        currentItem = _currentUnlockedBike;
    }
    public void CheckPNBtnsStatus()
    {
        // The item is kept within 1 to the number of type buttons. With 10 buttons, a value of 11
        // becomes 10 and the next button is hidden.
        currentItem = Mathf.Clamp(currentItem, 1, typeButtons.Length);
        nxtBtn.SetActive(true);
        PrevBtn.SetActive(true);
        if (currentItem >= typeButtons.Length)
        {
            nxtBtn.SetActive(false);
        }
        if (currentItem <= 1)
        {
            PrevBtn.SetActive(false);
        }
    }

    public int ShowLastBike ()
    {
        Debug.Log("ShowLastBike");
        // The bikes' locks are read into bikeLocks, leaving the current category's in itemsLocksStatus.
        int[] bikeLocks = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);
       // Counts the zero (unlocked) entries and remembers the last one. For flags {0,0,1,1,...}
       // the count is 2 and lastUnlockedIndex is 1.
       int unlockedCount = 0;
        int lastUnlockedIndex = 0;
       
       for(int i=0;i<bikeLocks.Length;i++)
            {
            if(bikeLocks[i] == 0)
            {
                lastUnlockedIndex = i;
                unlockedCount++;
            }
        }

        // With ten bike slots, nine or more unlocked bikes count as all done. The flag is saved
        // and the store button is rechecked.
        if(unlockedCount>=9)
        {
            PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");
            StoreButtonHandler.instance.CheckUnlock();
        }

        // Converts the 0-based slot back to an item number. In the example above it returns 2.
        return (lastUnlockedIndex + 1);  
    }
    //--- lock and unlock functions
    public void checkLokStatsAndShowPrices(int index)
    {
        // Locks are read from the current category's key, as getLocksStatus reads them.
        itemsLocksStatus = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 1, 10);

        // Reset on every call because the Watch Video branch shrinks the font to 40.
        itemPriceTxt2.fontSize = 60;
        // Item 1 has no lock check at all. It always shows Continue.
        if (index == 1)
        {
            playButton.image.overrideSprite = plyButtonsSkins[0];
            itemPriceTxt.text = string.Empty;
            itemPriceTxt2.text = "Continue";
            itemPriceTxt2.gameObject.SetActive(true);
            ConnectTxtImg.gameObject.SetActive(false);
            mImg_WatchVideo.gameObject.SetActive(false);
            mtext_videoCount.gameObject.SetActive(false);
            coinImg.SetActive(false);
            UpdateOrgBikeVals();

        }
        else if (index == 2)
        {
            // The watched count uses the key "Bike_" plus the item number. That key does not
            // include the category, so video progress is shared across categories.
            int watched = PlayerPrefs.GetInt("Bike_" + index);
            mtext_videoCount.text = (array_iwatchVideoCount[index - 1] - watched).ToString();
            // Item 2 counts as open when enough videos have been watched or its flag is 0. For
            // example, if 3 are needed and 1 is watched, the label shows 2 remaining and the Watch
            // Video button appears.
            if (watched >= array_iwatchVideoCount[index - 1] || itemsLocksStatus[index - 1] == 0)
            {
                playButton.image.overrideSprite = plyButtonsSkins[0];
                itemPriceTxt.text = string.Empty;
                itemPriceTxt2.text = "Continue";
                itemPriceTxt2.gameObject.SetActive(true);
                ConnectTxtImg.gameObject.SetActive(false);
                mImg_WatchVideo.gameObject.SetActive(false);
                mtext_videoCount.gameObject.SetActive(false);
                coinImg.SetActive(false);
                UpdateOrgBikeVals();
            }
            else
            {
                playButton.image.overrideSprite = plyButtonsSkins[0];
                itemPriceTxt.text = string.Empty;
                itemPriceTxt2.text = "Watch Video";
                itemPriceTxt2.fontSize = 40;
                itemPriceTxt2.gameObject.SetActive(true);
                ConnectTxtImg.gameObject.SetActive(false);
                mtext_videoCount.gameObject.SetActive(true);
                coinImg.SetActive(false);
                mImg_WatchVideo.gameObject.SetActive(true);
                UpdateOrgBikeVals();

            }
        }
        else if (index == 3)
        {
            // The "Shared" flag is also not per category. Once any share succeeds, item 3 shows
            // Continue in every category.
            if (PlayerPrefs.GetString("Shared") == "Done" || itemsLocksStatus[index - 1] == 0)
            {
                playButton.image.overrideSprite = plyButtonsSkins[0];
                itemPriceTxt.text = string.Empty;
                itemPriceTxt2.text = "Continue";
                itemPriceTxt2.gameObject.SetActive(true);
                ConnectTxtImg.gameObject.SetActive(false);
                mImg_WatchVideo.gameObject.SetActive(false);
                mtext_videoCount.gameObject.SetActive(false);
                coinImg.SetActive(false);
                UpdateOrgBikeVals();
            }
            else
            {
                playButton.image.overrideSprite = msprite_Share;
                itemPriceTxt.text = string.Empty;
                itemPriceTxt2.text = "Share";
                itemPriceTxt2.gameObject.SetActive(true);
                ConnectTxtImg.gameObject.SetActive(false);
                mImg_WatchVideo.gameObject.SetActive(false);
                mtext_videoCount.gameObject.SetActive(false);
                coinImg.SetActive(false);
                UpdateOrgBikeVals();
            }
        }

        // This is a separate if rather than an else-if, so only items 4 and up take the coin-price
        // path. Both price labels show the same number for the current category, for example the
        // bike index 5 reads bikePrices[4] = 30000.
        if (index >= 4)
        {
            ConnectTxtImg.gameObject.SetActive(false);
            mImg_WatchVideo.gameObject.SetActive(false);
            mtext_videoCount.gameObject.SetActive(false);

            // A flag of 1 means still locked. The coin sprite and the price from priceDetailsList
            // are shown, and UpdateOrgBikeVals is not called, so the saved selection keeps its
            // previous item.
            if (itemsLocksStatus[index - 1] == 1)
            {
                playButton.image.overrideSprite = plyButtonsSkins[1];
                itemPriceTxt.text = priceDetailsList[currentCategoryIndex].price[index - 1].ToString();
                itemPriceTxt2.gameObject.SetActive(true);
                ConnectTxtImg.gameObject.SetActive(false);

                itemPriceTxt2.text = priceDetailsList[currentCategoryIndex].price[index - 1].ToString();
                coinImg.SetActive(true);
            }
            else
            {
                playButton.image.overrideSprite = plyButtonsSkins[0];
                itemPriceTxt.text = string.Empty;
                itemPriceTxt2.text = "Continue";
                coinImg.SetActive(false);
                ConnectTxtImg.gameObject.SetActive(false);
                UpdateOrgBikeVals();

            }
        }
    }

    /// <summary>
    /// Copies the menu preview indices into BikeUpgrade's static current values for the current
    /// category, or all four for a pack. checkLokStatsAndShowPrices calls it on every path except
    /// the locked coin case.
    /// </summary>
    void UpdateOrgBikeVals()
    {
        Debug.Log("  currentCategoryIndex in UpdateOrg BikeVals" + currentCategoryIndex);
        if (currentCategoryIndex == 0)
        {
            BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
        }
        else if (currentCategoryIndex == 1)
        {
            BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
        }
        else if (currentCategoryIndex == 2)
        {
            BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
        }
        else if (currentCategoryIndex == 3)
        {
            BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
        }
        else if (currentCategoryIndex == 4)
        {
            BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
            BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
            BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
            BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
        }
    }

    public bool  isItemLocked()
    {
        // Only the first branch sets false. Every unlock attempt below returns true, including the
        // case where BuyItemYes runs right away.
        bool islocked = true;
        Debug.Log("iItemUnlocked:   itemsLocksStatus value: " + (currentItemSelectedIndex > 0 ? itemsLocksStatus[currentItemSelectedIndex - 1] : 0) + " currentItemSelectedIndex: " + currentItemSelectedIndex);

        // Item 0 or 1, or a flag of 0, counts as unlocked. Item 0 is tested first so that the flag
        // lookup never uses index -1.
        if (currentItemSelectedIndex == 0 || currentItemSelectedIndex == 1 || itemsLocksStatus[currentItemSelectedIndex - 1] == 0)
        {
            islocked = false;
        }
        else
        {
            Debug.Log(" Item Price" + priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1] +
                "  totalCoins" + StoreManager.totalCoins + "currentItemSelectedIndex: " + currentItemSelectedIndex);

            // The unlock route depends on the item number. Items 4 and up cost coins, item 2 needs
            // a rewarded video, and item 3 needs a share.
            if (currentItemSelectedIndex >= 4)
            {
                Debug.Log(currentItemSelectedIndex+" : in lock " + priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);
                // When coins are enough, the purchase happens at once with no confirmation.
                // Otherwise the store page is opened.
                if (priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1] <= StoreManager.totalCoins)
                {
                    BuyItemYes();
                }
                else
                {
                    islocked = true;
                    Debug.Log(" No sufficientCoins show Store");
                    storePageRef.Open();
                }
            }
            else if (currentItemSelectedIndex == 2)
            {
                //Watch Video
                BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.Unlock);
            }
            else
            {
                //Share 
                Debug.Log("SHARE UNLOCK");
                BtnAct_AdsRelated.myScript.Call_FbShare();
                // ShareSuccess is called by name half a second after the share call, with no
                // result from the share being checked here.
                Invoke("ShareSuccess", 0.5f);
            }

        }
        return islocked;
    }

    void showBuyAlert()
    {
        BuyAlert.SetActive(true);
    }

    public void BuyItemYes()
    {
        BuyAlert.SetActive(false);

        // The price is read with the same category and item indices that isItemLocked checked
        // against totalCoins.
        StoreManager.DeductCoins(priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);

        // The flag is cleared and the whole array is saved under the current category's key, so
        // the unlock survives a restart.
        itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
        PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);

        Debug.Log("  aft Val" + itemsLocksStatus[currentItemSelectedIndex - 1]);

        checkLokStatsAndShowPrices(currentItemSelectedIndex);

        // The achievement is tied to item number 4 in whichever category is current, not only to
        // bikes.
        if (currentItemSelectedIndex == 4 && AchievementUnlockHandler.myScript != null)
        {
            AchievementUnlockHandler.myScript.BikerSkull_Fifth();
        }
        MyAdsManager.myScript.ShowToastMsg("Bike Bought Successfully");

        // Called for its side effect of setting AllbikesDone once enough bikes are unlocked. The
        // return value is not used.
        ShowLastBike();
    }

    public void WatchVideoSuccess()
    {
        if (currentItemSelectedIndex == 2)
        {
            // Seeds the counter at 0 before the first increment, so the read below always finds a
            // stored value.
            if (!PlayerPrefs.HasKey("Bike_" + (currentItemSelectedIndex)))
            {
                PlayerPrefs.SetInt("Bike_" + (currentItemSelectedIndex), 0);
            }

            int watched = PlayerPrefs.GetInt("Bike_" + currentItemSelectedIndex);
            watched+=1;
            PlayerPrefs.SetInt("Bike_" + (currentItemSelectedIndex), watched);
            Debug.Log("Count of video: " + watched + " Videos to Watch: " + array_iwatchVideoCount[currentItemSelectedIndex - 1]);

            // The item unlocks on the video that reaches the required count. Later videos only
            // raise the count further.
            if (watched >= array_iwatchVideoCount[currentItemSelectedIndex - 1])
            {
                itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
                PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);

                checkLokStatsAndShowPrices(currentItemSelectedIndex);

                Debug.LogError("Video Success: " + itemsLocksStatus[currentItemSelectedIndex - 1] + " currentItemSelectedIndex" + currentItemSelectedIndex);

                if (AchievementUnlockHandler.myScript != null)
                {
                    AchievementUnlockHandler.myScript.BikeOn_First();
                }
            }

            // Shows how many videos are left. For example, with 3 needed and 2 watched it shows 1.
            mtext_videoCount.text = (array_iwatchVideoCount[currentItemSelectedIndex - 1] - watched).ToString();
        }
    }

    public void ShareSuccess()
    {
        // Acts only while item 3 is selected, since the invoked call can arrive after the
        // selection has changed.
        if (currentItemSelectedIndex == 3)
        {
            // This global flag makes checkLokStatsAndShowPrices treat item 3 as open in every
            // category from now on.
            PlayerPrefs.SetString("Shared", "Done");

            itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
            PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);

            checkLokStatsAndShowPrices(currentItemSelectedIndex);
            Debug.LogError("Share Success: " + itemsLocksStatus[currentItemSelectedIndex - 1] + " currentItemSelectedIndex" + currentItemSelectedIndex);

            if (AchievementUnlockHandler.myScript != null)
            {
                AchievementUnlockHandler.myScript.BikerSkull_Fifth();
            }
        }
    }

    public void unlockAll_bikeyes()
    {
        // Works on the bike key directly, whatever the current category. Each pass saves the array
        // and refreshes the UI for item i.
        int[] bikeLocks = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);
        PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");

        // The loop clears bikeLocks[0] through bikeLocks[8] and refreshes items 1 to 9.
        for (int i = 1; i < 10; i++)
        {
            bikeLocks[i - 1] = 0;
            PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, bikeLocks);

            checkLokStatsAndShowPrices(i);
        }
    }

    public void buy2ndBike()
    {
        BuyAlert.SetActive(false);
        int[] bikeLocks = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);

        // Slot 1 is bike number 2, which is unlocked directly in the bike key without coins.
        bikeLocks[1] = 0;
        PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, bikeLocks);

        Debug.Log("  aft Val" + bikeLocks[1]);

        // The refresh reads itemsLocksStatus from the current category's key, which gives the bike
        // unlock above only when the bike category is current.
        checkLokStatsAndShowPrices(2);

        // Opens the share popup one second later through Invoke by name.
        Invoke("openSharepop", 1.0f);

    }

    void openSharepop()
    {
        coinshare_pop.SetActive(true);

    }
    public void CloseSharepop()
    {
        coinshare_pop.SetActive(false);

    }
    public void ShareandgetCoins()
    {

    }

    public void BuyItemNo()
    {
        BuyAlert.SetActive(false);
    }

    void getLocksStatus()
    {
        // The arguments 1 and 10 are passed to PlayerPrefManager.getIntArrayVal wherever lock
        // flags are loaded in this class.
        itemsLocksStatus = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 1, 10);
    }

    string getCurrentCategoryKey()
    {
        string key = string.Empty;
        // Maps the category index to its PlayerPrefs key in the same order as selections.
        if (currentCategoryIndex == 0)
        {
            key = PlayerPrefManager.bikesUnlocked;
        }
        else if (currentCategoryIndex == 1)
        {
            key = PlayerPrefManager.shirtsUnlocked;
        }
        else if (currentCategoryIndex == 2)
        {
            key = PlayerPrefManager.helmetsUnlocked;
        }
        else if (currentCategoryIndex == 3)
        {
            key = PlayerPrefManager.pantsUnlocked;
        }
        else if (currentCategoryIndex == 4)
        {
            key = PlayerPrefManager.totalPacksUnlocked;
        }

        return key;
    }

    void UpdateSpecs(int numb, int type)
    {
        // Each spec image picks a sprite from its table at the item number. For item 2 that is
        // specsSkins[1], specsSkins[2] and specsSkins[4].
        specsArray[0].overrideSprite = specsSkins[values[numb]];
        specsArray[1].overrideSprite = specsSkins[values2[numb]];
        specsArray[2].overrideSprite = specsSkins[values3[numb]];

        // Type 1 comes from the bike category and type 2 from packs, as chooseItem passes them.
        if (type == 1)
        {
            _NameTxt.text = bikeNames[numb - 1];
        }
        else
        {
            _NameTxt.text = packNames[numb - 1];

        }
    }
    private void AddPricesInfo()
    {
        // index steps from 0 to 4 in the same order as selections. Each category gets a new array
        // of ten entries filled from its price table.
        int index = 0;
        //bike  prices
        priceDetailsList[index].price = new int[10];
        for (int j = 0; j < bikePrices.Length; j++)
        {
            priceDetailsList[index].price[j] = bikePrices[j];
        }
        //jersey  prices
        index++;
        priceDetailsList[index].price = new int[10];
        for (int j = 0; j < jerseyPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = jerseyPrices[j];
        }
        //helmet  prices
        index++;
        priceDetailsList[index].price = new int[10];
        for (int j = 0; j < helmetPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = helmetPrices[j];
        }
        //pants prices
        index++;
        priceDetailsList[index].price = new int[10];
        for (int j = 0; j < pantsPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = pantsPrices[j];
        }
        //pack prices
        index++;
        priceDetailsList[index].price = new int[10];
        for (int j = 0; j < packPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = packPrices[j];
        }

    }
}
