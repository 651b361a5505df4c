/*
 * Keeps the last awakened instance in myScript; both achievement methods make the same analytics
 * call, with nothing to tell them apart.
 */
using UnityEngine;

public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler myScript;

    void Awake()
    {
        myScript = this;
    }

    public void BikerSkull_Fifth()
    {
        FirebaseAnalyticsHandler.AchievementUnlocked();
    }

    public void BikeOn_First()
    {
        FirebaseAnalyticsHandler.AchievementUnlocked();
    }
}
