/*
 * Level-select screen. Enabling it sets the static mee, slides objectsType1 down from above and
 * objectsType2 up from below by moveValue, fades in objectsType3, clears the daily-challenge flag
 * and records LevelSelection in Menu_BikeMaster.iAmIn. Open and Close toggle the objs group. Open
 * also moves the camera to Mypoints[6] when iAmIn is not menu, and hides objectsType1[2] once
 * world 1 or 2 has 15 levels unlocked. Update keeps the camera aimed at the bike.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection_BikeMaster : MonoBehaviour
{
    public Menu_BikeMaster menuScriptRef;
    public UpgradePage_BikeMaster upgradeScriptRef;
    public LevelButtonsCreator_BM levelButtonsCreatorRef;
    public SelectWorld_BM worldSelectionRef;
    public RateUs_BM rateScriptRef;

    public GameObject[] objs;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;


    public Image title;
    public Sprite[] titleImgs;
    /// <summary>
    /// 1-based level number; other screens subtract 1 for array indexes such as lvlButtons and the
    /// score table.
    /// </summary>
    public static int SelectedLevel = 1;
    public static LevelSelection_BikeMaster mee;
    public GameObject[] Mypoints;
    public GameObject myCamera,MyBike;

    int levelsUnlocked = 1;
    void Start()
    {
        StoreButtonHandler.instance.CheckUnlock();
    }

    void OnDisable()
    {
        LevelSelection_BikeMaster.mee = null;
    }
    public void showrating()
    {
        Debug.Log("showrate");
        rateScriptRef.Open();
        rateScriptRef.AssignText("Rate to support");
    }

    public void Open()
    {
        foreach (GameObject obj in objs)
            obj.SetActive(true);

        if(Menu_BikeMaster.iAmIn!="menu")
            myCamera.transform.position = Mypoints[6].transform.position;
        print("-----------------------------------Rating" + LevelSelection_BikeMaster.SelectedLevel);
        if (SelectWorld_BM.selectedWorld == 1)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15)
                objectsType1[2].SetActive(false);
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15)
                objectsType1[2].SetActive(false);
        }
    }

    void OnEnable()
    {
        LevelSelection_BikeMaster.mee = this;
        foreach (GameObject obj in this.objectsType1)
        {
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y + moveValue, "time", 1));
        }

        foreach (GameObject obj in this.objectsType2)
        {
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y - moveValue, "time", 1));
        }

        foreach (GameObject obj in this.objectsType3)
        {
            iTween.FadeFrom(obj, iTween.Hash("a", 0, "time", 0.5f));
        }

        DailyChallangePage_BM.isDailyChalLevelPlaying = false;
        Menu_BikeMaster.iAmIn = "LevelSelection";
    }
    /// <summary>
    /// Declared after OnEnable but set when the object is created, so the 100-unit slide distance
    /// is ready when OnEnable runs.
    /// </summary>
    float moveValue = 100.0f;
    public void Close()
    {
        foreach (GameObject obj in objs)
            obj.SetActive(false);
    }

    public void OpenWorldSelection()
    {
        this.Close();
        menuScriptRef.Open(0);
    }
    public void OpenMenu()
    {
        this.Close();
        menuScriptRef.Open(0);
    }
    public void StoreLevlsunlock()
    {
        Debug.Log("unlock levels..");
        BtnAct_AdsRelated.myScript.Call_PuchaseCheck(0);
    }

    public void unlockalllevels()
    {
        // Both worlds are set to 15 unlocked, the threshold Open uses to hide objectsType1[2];
        // tiles are refreshed only if a LevelButtonsCreator_BM instance exists.
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 15);
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 15);
        objectsType1[2].gameObject.SetActive(false);
        if (LevelButtonsCreator_BM.mee)
            LevelButtonsCreator_BM.mee.RefreshTiles();
    }

    // Update is called once per frame
    void Update()
    {
        myCamera.transform.LookAt(MyBike.transform);
    }

    public void OpenUpgrade()
    {
        Debug.Log("SelectedLevel " + SelectedLevel + " stats " + levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock);
        // The upgrade page opens only when the button at SelectedLevel - 1 has isLock 0; for a
        // locked level the call does nothing.
        if (levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock == 0)
        {
            Close();
            upgradeScriptRef.Open();
        }
    }
}
