/*
 * Runs the store's unlock buttons: UnlockLevels and UnlockBikes write the full unlock to
 * PlayerPrefs and tell any live level or upgrade page, then CheckUnlock hides each button whose
 * goods are fully owned. The unlock-all button hides only when both levels and bikes are done.
 */
using UnityEngine;

public class StoreButtonHandler : MonoBehaviour
{
    public static StoreButtonHandler instance;
    public GameObject unlockLevelsBtn, unlockBikesBtn, unlockAllBtn;

    void Awake()
    {
        instance = this;
    }

    public void CheckUnlock()
    {
        // Levels count as done only when world 1 and world 2 both store 15 or more.
        bool levels = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15 && PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15;
        // Read as text, so only the exact string "true" counts.
        bool bikes = PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone) == "true";
        if (levels)
            unlockLevelsBtn.SetActive(false);
        if (bikes)
            unlockBikesBtn.SetActive(false);
        if (levels && bikes)
            unlockAllBtn.SetActive(false);
    }

    public void UnlockLevels()
    {
        if (LevelSelection_BikeMaster.mee)
            LevelSelection_BikeMaster.mee.unlockalllevels();
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 15);
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 15);
        CheckUnlock();
    }

    public void UnlockBikes()
    {
        if (UpgradePage_BikeMaster.instance)
            UpgradePage_BikeMaster.instance.UnlockBikes();
        // Slots 0..8 are set to 0 (unlocked), as the store page does.
        int[] bikes = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);
        for (int i = 0; i < 9; i++)
            bikes[i] = 0;
        PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, bikes);
        PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");
        CheckUnlock();
    }
}
