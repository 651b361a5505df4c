using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
    public static int startwithPage;
    public Menu_BikeMaster menuScriptRef;
    public LevelSelection_BikeMaster lvlSelectionScriptRef;
    public UserLevels_BM userLevelsScriptRef;

    // The menu scene starts on the page the scene before it asked for: 1 level select, 2 the user levels hub.
    void Start()
    {
        if (startwithPage == 1)
            lvlSelectionScriptRef.Open();
        else if (startwithPage == 2)
            userLevelsScriptRef.Open();
        else
            menuScriptRef.Open(0);
        startwithPage = 0;
    }
}
