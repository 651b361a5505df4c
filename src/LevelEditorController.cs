/*
 * Handles the end of a level-editor run through two static events: NotifyLevelComplete and
 * NotifyLevelFail raise them, and the enabled instance reacts, having subscribed in OnEnable and
 * unsubscribing in OnDisable. On completion it adds LvlScore to the stored total, changes sounds,
 * opens the complete panel after 1.5 s and spawns three end effects near the finish. The static
 * isLevelCompleted and Levelfail.levelIsFailed flags stop repeated results. Other methods load the
 * menu through LoadingScene or show the publish popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelEditorController : MonoBehaviour
{
    //increase/decrease levels from the script...
    public static int TotalScore = 0;

    /// <summary>
    /// Thirty values rising from 1000 in steps of 500; levelscores starts out with the same values.
    /// </summary>
    public static int[] fixedscores = { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 
                                        9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500 };

    public static int[] levelscores = { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 
                                        9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500 };

    public static int starsCollected = 0;

    public static Vector3 savepoint = Vector3.one;

    public LevelFail_BikeMaster lvlFialScriptRef;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public publishPop_BM publishScriptRef;
    public oneTimeShare onetimeRef;

    public delegate void LevelComplete();
    /// <summary>
    /// Both events are raised without a null check, so an enabled instance must be subscribed
    /// before NotifyLevelComplete or NotifyLevelFail is called.
    /// </summary>
    public static event LevelComplete levelCompleteEvent;

    public delegate void LevelFail();
    public static event LevelFail levelFailEvent;
    public static LevelEditorController instance;
    public static bool isLevelCompleted = false;
    private static Vector3 lcEffectsPos = Vector3.zero;
    public GameObject GameOver;
    public UnityEngine.UI.Text[] summaryTxts;
    int flips;
    int LvlScore;
    /// <summary>
    /// Only the first three offsets are used by showLevelCompAnim: effects appear 3 and 1.5 units
    /// left of the finish, then at it.
    /// </summary>
    private float[] effectOffsets = { 3, 1.5f, 0 ,3,1.5f,0};
    void Start()
    {
        instance = this;
    }
    private void OnApplicationPause()
    {
        if (isLevelCompleted == false && pauseScriptRef)
            pauseScriptRef.Open();
    }
    void OnEnable()
    {
        levelFailEvent += levelFailed;
        levelCompleteEvent += levelCompleted;
        // Every enable clears both flags, so a new attempt can finish or fail again.
        isLevelCompleted = Levelfail.levelIsFailed = false;

    }

    void OnDisable()
    {
        levelFailEvent -= levelFailed;
        levelCompleteEvent -= levelCompleted;
    }

    void levelFailed()
    {
        Debug.Log("-- level failed");
    }

    void levelCompleted()
    {
        // LvlScore is set only by DisplaySummary, so 0 is added if that has not run.
        TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
        TotalScore += LvlScore;
        PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);
        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(0, 1);
        }
        lvlCompleteScriptRef.Invoke("Open", 1.5f);
        StartCoroutine(showLevelCompAnim());
        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        // Setting isLevelCompleted blocks later fail notifications and further LevelFinishTrigger
        // hits.
        StopCamera();
        Debug.Log("--- totalLevelUnlocked"+PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));
    }

    void RunActionsLC()
    {
    }

    void DisplaySummary()
    {
        //temp
        LvlScore = UnityEngine.Random.Range(100, 500);
        print("LvlScore ++++++++++++++++++++++++ " + LvlScore);
        // Integer Random.Range excludes 500, giving 100 to 499; the shown total adds it to the
        // saved total without saving it.
        summaryTxts[0].text = "Level Score :   " + LvlScore;
        summaryTxts[1].text = "FLips :    0";
        summaryTxts[2].text = "Total Score :   " + (PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0) + LvlScore);
    }

    void StopCamera()
    {
        isLevelCompleted = true;
    }

    public static void NotifyLevelFail()
    {
        // These guards make the fail event fire at most once per attempt and never after
        // completion.
        if (isLevelCompleted || Levelfail.levelIsFailed)
            return;
        Levelfail.levelIsFailed = true;
        Debug.Log("Notifying level fail.. in level editor " + Application.loadedLevelName);
        levelFailEvent();
    }

    public static void NotifyLevelComplete(Vector3 position)
    {
        lcEffectsPos = position;
        Debug.Log("pos to celebrate");
        levelCompleteEvent();
    }
    IEnumerator showLevelCompAnim()
    {
        int i = 0;
        while (i < 3)
        {
            GameObject effect = Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
            effect.transform.position = lcEffectsPos - new Vector3(effectOffsets[i], 0, 0);
            yield return new WaitForSeconds(0.5f);
            i++;
        }
    }

    public void GoHome()
    {
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
    }

    public void ShowPublish(string code)
    {
        publishScriptRef.Open();
        publishScriptRef.ShowPublishedCode(code);
    }

    public void Continue_UserLevel()
    {
        AllMenuController_BikeMaster.startwithPage = 2;
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
    }
    public void CheckBack()
    {
    }
}
