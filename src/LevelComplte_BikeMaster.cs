/*
 * Runs the level-complete panel each time it is enabled. It sets the game state, plays staggered
 * iTween entrances, and schedules Anim2 to pop in a random caption. It also pays the daily
 * challenge bonus, saves the best key count for the selected level in PlayerPrefs, and reveals up
 * to three star icons on timed Invokes. It then adds the level score to the coins and asks the ads
 * manager for a share or rate prompt. Button handlers close the panel or load LoadingScene with
 * MENU_BIKEMASTER as the target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplte_BikeMaster : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public GameObject[] objectsType4;
    public GameObject[] objectsType5;
    public GameObject[] objectsType6;
    public GameObject dailyChallangeObject;
    public Text textToShow;
    public GameObject keysGained1;
    public GameObject keysGained2;
    public GameObject keysGained3;
    public Text[] summaryTxts;
    public Toggle canShare;
    public Share_BM script_share_BM;
    public RateUs_BM script_rateus_BM;

    float val = 200.0f;
    string[] BadgeNames = new string[] { "Good Job!", "Exciting Drive!", "You did it!" };
    int LvlScore;

    void OnEnable()
    {
        StaticVariables.eGameState = InGameState.LevelComplete;

        // Needs at least six objectsType2 entries, because the sixth one's Text is blanked every
        // time the panel opens.
        objectsType2[5].GetComponent<Text>().text = string.Empty;
        // Stagger for objectsType2: the first item scales in at 0.5 s and each next one 0.2 s
        // later, so three items start at 0.5, 0.7 and 0.9 s.
        float delay = 0.5f;

        foreach (GameObject obj in objectsType1)
        {
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y + val, "time", 0.5f, "delay", 0.5f));
        }

        foreach (GameObject obj in objectsType2)
        {
            iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay", delay));
            delay += 0.2f;
        }

        // The stagger restarts at 0.2 s with 0.1 s steps, and its final value, 0.2 plus 0.1 per
        // objectsType3 item, becomes the Anim2 delay below. For example, four items start at 0.2
        // to 0.5 s and Anim2 runs at 0.6 s.
        delay = 0.2f;
        foreach (GameObject obj in objectsType3)
        {
            iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 0.3f, "delay", delay, "easeType", iTween.EaseType.easeInOutBack));
            delay += 0.1f;
        }
        foreach (GameObject obj in objectsType4)
        {
            iTween.FadeFrom(obj, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 2));
        }
        foreach (GameObject obj in objectsType5)
        {
            iTween.MoveFrom(obj, iTween.Hash("x", obj.transform.position.x - val, "time", 0.5f, "delay", 0));
        }
        foreach (GameObject obj in objectsType6)
        {
            obj.SetActive(false);
        }

        Invoke("Anim2", delay);

        GameController.savepoint = Vector3.one;

        //----Daily Challange------
        if (DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            // Daily challenge payout: hides objectsType2[2], shows dailyChallangeObject, adds 1000
            // coins and clears both static flags, so reopening the panel later does not pay again.
            objectsType2[2].SetActive(false);
            dailyChallangeObject.SetActive(true);
            StoreManager.AddCoins(1000, true);
            DailyChallangePage_BM.isDailyChalLevelPlaying = false;
            DailyChallengeTimer.DailyChallangeActive = false;

        }
        //----------------Keys Managing
        print("keyCollectedNumber  :  " + Menu_BikeMaster.keyCollectedNumber);
        print("StoreManager.KeysAccheivedInLevel  :  " + PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[LevelSelection_BikeMaster.SelectedLevel]));
        if (Menu_BikeMaster.keyCollectedNumber >= 3) { Menu_BikeMaster.keyCollectedNumber = 3; }
        // Saves the key count only if it beats the stored one; an unset key reads 0. The key name
        // is indexed by SelectedLevel itself, the same index LevelSObject.displayStars uses.
        if (Menu_BikeMaster.keyCollectedNumber > PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[LevelSelection_BikeMaster.SelectedLevel]))
        {
            print("-----------------------" + LevelSelection_BikeMaster.SelectedLevel);
            PlayerPrefs.SetInt(StoreManager.KeysAccheivedInLevel[LevelSelection_BikeMaster.SelectedLevel], Menu_BikeMaster.keyCollectedNumber);
        }

        // Earned stars appear at 0.5 s intervals and unearned ones are hidden at once. For
        // example, two keys show star one at 0.5 s and star two at 1.0 s, and keysGained3 is
        // switched off.
        if (Menu_BikeMaster.keyCollectedNumber >= 3)
        {
            Invoke("star1_Effect", 0.5f);
            Invoke("star2_Effect", 1.0f);
            Invoke("star3_Effect", 1.5f);
            print("**********3 Stars************");
        }
        else if (Menu_BikeMaster.keyCollectedNumber == 2)
        {
            Invoke("star1_Effect", 0.5f);
            Invoke("star2_Effect", 1.0f);
            keysGained3.gameObject.SetActive(false);
            print("**********2 Stars************");
        }
        else if (Menu_BikeMaster.keyCollectedNumber == 1)
        {
            Invoke("star1_Effect", 0.5f);
            keysGained2.gameObject.SetActive(false);
            keysGained3.gameObject.SetActive(false);
            print("**********1 Stars************");
        }
        else
        {
            keysGained1.gameObject.SetActive(false);
            keysGained2.gameObject.SetActive(false);
            keysGained3.gameObject.SetActive(false);
            print("**********0 Stars************");
        }


        // Level 1 reads element 0 of the score table, so SelectedLevel must lie between 1 and the
        // table length. The score is added to the coins and both summary texts are refreshed.
        LvlScore = StoreManager.LevelScores_KingOfBikes[LevelSelection_BikeMaster.SelectedLevel - 1];
        print("LvlScore :::::::::::::::: " + LvlScore);
        summaryTxts[0].text = "Level Score :   " + LvlScore;
        StoreManager.AddCoins(LvlScore);
        summaryTxts[1].text = "Total Score :   " + StoreManager.GetCoins().ToString();
        InGameInAppCalls.instance.LevelCompleteReference(this);

        GameController.Instance.unlockall.SetActive(true);

        //Adsss--------------------------------
        if (MyAdsManager.myScript)
            MyAdsManager.myScript.LevelCompAd(LevelSelection_BikeMaster.SelectedLevel);

        // Share and rate prompts exclude each other. Share wins when the level is in
        // AdsManager.shareLevels and no share was shown yet; rate is tried only otherwise, and
        // only if RatedAlready is not Done. Both need MyAdsManager.myScript.
        if (MyAdsManager.myScript && StaticVariables.sv_bisShownShare == false && ShowShareCheck(LevelSelection_BikeMaster.SelectedLevel))
        {
            MyAdsManager.myScript.CheckShare(LevelSelection_BikeMaster.SelectedLevel, 0.25f);
        }

        else if (MyAdsManager.myScript && StaticVariables.sv_bisShownRate == false && ShowRateCheck(LevelSelection_BikeMaster.SelectedLevel) && (PlayerPrefs.GetString("RatedAlready") != "Done"))
        {
            MyAdsManager.myScript.CheckRate(LevelSelection_BikeMaster.SelectedLevel, 0.25f);
        }
    }

    void star1_Effect()
    {
        keysGained1.gameObject.SetActive(true);
        iTween.ScaleFrom(keysGained1, iTween.Hash("x", 3, "y", 3, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear));
    }

    void star2_Effect()
    {
        keysGained2.gameObject.SetActive(true);
        iTween.ScaleFrom(keysGained2, iTween.Hash("x", 3, "y", 3, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear));
    }

    void star3_Effect()
    {
        keysGained3.gameObject.SetActive(true);
        iTween.ScaleFrom(keysGained3, iTween.Hash("x", 3, "y", 3, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear));
    }

    public void InviteFriends()
    {

    }

    void Anim2()
    {
        textToShow.text = BadgeNames[Random.Range(0, BadgeNames.Length)];
        foreach (GameObject obj in objectsType6)
        {
            obj.SetActive(true);
            iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.one * 10, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.easeInOutBack));
        }
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void RetryLevelEditor()
    {
        LevelEditorController.isLevelCompleted = false;
        MainView.mee.gotoEditScene();
        Close();

    }

    public void Open()
    {
        this.gameObject.SetActive(true);
        // On multiples of 5 the share toggle is switched on if assigned, as for level 10; for
        // level 7 the toggle keeps whatever state it had.
        if (LevelSelection_BikeMaster.SelectedLevel % 5 == 0 &&
         LevelSelection_BikeMaster.SelectedLevel != 1)
        {
            if (canShare)
                canShare.isOn = true;
        }
    }

    public void Replay()
    {
        // Replay, GoHome and NextLevel all load LoadingScene with MENU_BIKEMASTER as the target
        // and differ only in the static state, page and counters they set first.
        StaticVariables.eGameState = InGameState.LevelFail;
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
    }

    public void GoHome()
    {
        StaticVariables.eGameState = InGameState.None;
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
        GameController.totalFails = 0;
    }

    public void NextLevel()
    {
        StaticVariables.eGameState = InGameState.LevelComplete;
        AllMenuController_BikeMaster.startwithPage = 1;
        GameController.starsCollected = 0;
        LoadScene();
    }

    void LoadScene()
    {
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
    }

    public void Shareit()
    {
        script_share_BM.Open();
    }

    public void RateIt()
    {
        script_rateus_BM.Open();
    }

    /// <summary>
    /// Linear scan of AdsManager.Instance.rateLevels that returns true if any entry equals the
    /// level, and false for an empty list; ShowShareCheck does the same over shareLevels.
    /// </summary>
    bool ShowRateCheck(int _current)
    {
        bool isListed = false;

        for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++)
        {
            if (AdsManager.Instance.rateLevels[i] == _current)
            {
                isListed = true;
            }
        }
        return isListed;
    }

    bool ShowShareCheck(int _current)
    {
        bool isListed = false;

        for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
        {
            if (AdsManager.Instance.shareLevels[i] == _current)
            {
                isListed = true;
            }
        }
        return isListed;
    }

    /// <summary>
    /// Pays the level score a second time: with a score of 2000, completion adds 2000 coins, each
    /// call here adds another 2000, and the total text is updated.
    /// </summary>
    public void DoubleReward()
    {
        LvlScore = StoreManager.LevelScores_KingOfBikes[LevelSelection_BikeMaster.SelectedLevel - 1];
        summaryTxts[0].text = "Level Score :   " + LvlScore;
        StoreManager.AddCoins(LvlScore);
        summaryTxts[1].text = "Total Score :   " + StoreManager.GetCoins().ToString();
    }
}
