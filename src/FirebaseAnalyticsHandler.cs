using Firebase;
using Firebase.Analytics;
using UnityEngine;

public class FirebaseAnalyticsHandler : MonoBehaviour {

    private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

    private void Start() {
        // Initialization runs only after the dependency check reports Available. Otherwise
        // FixDependenciesAsync is awaited and the status is checked again. If it is still
        // unavailable, only an error is logged.
        dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus != DependencyStatus.Available) {
            FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus == DependencyStatus.Available) {
                    InitializeFirebase();
                } else {
                    Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        } else {
            InitializeFirebase();
        }
    }


    /// <summary>
    /// Each successful initialization enables collection, sets the sign-up method property, then
    /// logs exactly one login event.
    /// </summary>
    void InitializeFirebase()
    {
        Debug.Log("Enabling data collection.");
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        Debug.Log("Set user properties.");
        // Set the user's sign up method.
        FirebaseAnalytics.SetUserProperty(
          FirebaseAnalytics.UserPropertySignUpMethod,
          "Google");
        AnalyticsLogin();
    }

    public void AnalyticsLogin () {
        Debug.Log("Logging a login event.");
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }
    public static void TrackEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
    }

    //This is to track the player's status i.e. if player has won or lost a level and on which level the player has won and lost
    public static void TrackEvent(int reachedLevel, string status)  
    {
        // The parameter name is the status and its value is the level. For example, TrackEvent(5,
        // "won") logs player_status with won = 5.
        FirebaseAnalytics.LogEvent("player_status", status, reachedLevel);
    }
   
    //This is to track the IAP item selected by the player and track whether it is successsful or unsuccessful
    public static void TrackEvent(string storeId, string status)
    {
        // The store id is the parameter name and the status is its string value.
        FirebaseAnalytics.LogEvent("store_inapp", storeId, status);    //store_inapp  IAP Store parameter
    }

    public static void AchievementUnlocked()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventUnlockAchievement);
    }
}
