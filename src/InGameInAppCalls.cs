/*
 * Routes in-game button names to BtnAct_AdsRelated's video and more-games calls, and hands a
 * finished reward video to the fail or complete panel. The complete panel is known only once
 * LevelCompleteReference has been called, so that call must come before a DoubleReward result.
 */
using UnityEngine;

public class InGameInAppCalls : MonoBehaviour
{
    public static InGameInAppCalls instance;
    public LevelFail_BikeMaster levelFailRef;
    LevelComplte_BikeMaster levelCompleteRef;

    void Awake()
    {
        instance = this;
    }

    public void LevelCompleteReference(LevelComplte_BikeMaster panel)
    {
        levelCompleteRef = panel;
    }

    public void OnButtonClick(string name)
    {
        // Names not listed here do nothing.
        switch (name)
        {
            case "moregames":
                BtnAct_AdsRelated.myScript.Call_MoreGames();
                break;
            case "watchreward":
                BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.Coins);
                break;
            case "watchresume":
                BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.WatchToResume);
                break;
        }
    }

    public void ReturnWatchRewardVideoSuccess(RewardType type)
    {
        // Coins and Unlock results are not handled here.
        if (type == RewardType.WatchToResume)
            levelFailRef.ResumeFromSave();
        else if (type == RewardType.DoubleReward)
            levelCompleteRef.DoubleReward();
    }
}
