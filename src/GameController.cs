/*
 * Runs one level's outcome through static state: Awake records the live instance, clears the
 * complete and failed flags and the key count, and asks the LevelsManager to make the levels.
 * NotifyLevelComplete and NotifyLevelFail are static and reach the panels through Instance, so a
 * GameController must have woken first. A win raises the stored unlock count of world 1 or 2 and
 * opens the complete panel; a fail counts once per level and shows one of two fail panels.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public static bool isLevelCompleted;
    public static Vector3 savepoint = Vector3.one;
    public static int totalFails, starsCollected;
    public GameObject unlockall;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Levelfail levelFailRef;
    public LevelfailWatchVideo watchVideoRef;
    public LevelsManager levelsManager;

    void Awake()
    {
        Instance = this;
        isLevelCompleted = Levelfail.levelIsFailed = false;
        Menu_BikeMaster.keyCollectedNumber = 0;
        // The editor's test run has no LevelsManager: its level is the one being edited.
        if (levelsManager)
            levelsManager.instantiateLevels();
    }

    public static void NotifyLevelComplete(Vector3 position)
    {
        isLevelCompleted = true;
        int level = LevelSelection_BikeMaster.SelectedLevel;
        string key = SelectWorld_BM.selectedWorld == 1 ? PlayerPrefManager.levels_Wa_Unlocked
            : SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : null;
        // Capped at 15: finishing level 15 stores 15, finishing level 3 stores 4.
        int next = Mathf.Min(level + 1, 15);
        // Only ever raised: replaying level 1 with 5 unlocked leaves 5; worlds other than 1 and 2
        // give a null key and store nothing.
        if (key != null && next > PlayerPrefManager.getIntVal(key, 1))
            PlayerPrefManager.setIntVal(key, next);
        FirebaseAnalyticsHandler.TrackEvent(level, "won");
        Instance.lvlCompleteScriptRef.Open();
    }

    // A crash fails the level once: the watch-video offer, or the fail board once the video resume was used.
    public static void NotifyLevelFail()
    {
        // After a win or an earlier fail in the same level, later crashes are ignored until Awake
        // clears the flags.
        if (isLevelCompleted || Levelfail.levelIsFailed)
            return;
        Levelfail.levelIsFailed = true;
        totalFails++;
        FirebaseAnalyticsHandler.TrackEvent(LevelSelection_BikeMaster.SelectedLevel, "lost");
        if (Menu_BikeMaster.watchVideoBtnClicked)
            Instance.levelFailRef.gameObject.SetActive(true);
        else
            Instance.watchVideoRef.gameObject.SetActive(true);
    }
}
