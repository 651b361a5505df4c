/*
 * Spawns the level prefab for the selected world and sets its skybox. Start asks for an in-game ad
 * and, in multiplayer, measures the race distance from the spawned level's finish trigger.
 * instantiateLevels hides both Level_obj entries and spawns from levels, levels_w2 or a
 * MultiPlayerWorldList entry based on SelectWorld_BM.selectedWorld. It then replaces the skybox
 * with DaySky or nightSky according to the spawned level's themeDayNight.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{

    public GameObject[] Level_obj;
    public Material[] WorldSky;
    /// <summary>
    /// Used directly as an array index with no offset, so the default of 1 selects the second
    /// element.
    /// </summary>
    public static int levelToLoad = 1;
    public GameObject[] levels;
    public GameObject[] levels_w2;
    public GameObject[] MultiPlayerLevels;
    public MultiPlayerWorlds[] MultiPlayerWorldLevels;
    public MultiPlayerPackage[] MultiPlayerWorldList;
    public Material DaySky;
    public Material nightSky;




    void Start()
    {
        if (MyAdsManager.myScript)
            MyAdsManager.myScript.IngameAd(LevelSelection_BikeMaster.SelectedLevel);
        
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            // Race length is the horizontal gap from the start position to the level's finish
            // trigger. It relies on levelObject being set by instantiateLevels before Start runs.
            BikeUpgrade.Instance.FinalPosition = levelObject.GetComponentInChildren<LevelFinishTrigger>().transform.position;
            // The distance is the horizontal gap only; y and z differences are ignored. A start at
            // x 0 and a finish at x -350 gives 350.
            BikeUpgrade.Instance.distance = Mathf.Abs(BikeUpgrade.Instance.StartPosition.x - BikeUpgrade.Instance.FinalPosition.x);
            Debug.Log(" multiplayer Distance is " + BikeUpgrade.Instance.distance);
        }
    }

    GameObject levelObject;



    public static string GetThemeFrmLvl(int lvl)
    {
        // Returns an empty string whatever lvl is passed.
        return string.Empty;

    }


    public void instantiateLevels()
    {
        print("GOT NO: a d " + RenderSettings.ambientSkyColor);
        //Assign levels to specific world here
        Level_obj[0].SetActive(false);
        Level_obj[1].SetActive(false);

        Debug.Log("--- " + SelectWorld_BM.selectedWorld);

        // A selectedWorld outside 1 to 5 spawns nothing and leaves levelObject as it was, null on
        // the first call, so the themeDayNight lookup below then throws.
        switch (SelectWorld_BM.selectedWorld)
        {
            case 1:
                print("GOT NO:" + levelToLoad);
                print("SC:a " + levels[levelToLoad]);
                levelObject = Instantiate(levels[levelToLoad]);
                RenderSettings.skybox = WorldSky[0];
                // Worlds 1, 3, 4 and 5 turn fog off. World 2 leaves fog as it was.
                RenderSettings.fog = false;

                Level_obj[0].SetActive(true);
                break;
            case 2:
                print("GOT NO:" + levelToLoad);
                print("SC:b " + levels_w2[levelToLoad]);
                levelObject = Instantiate(levels_w2[levelToLoad]);
                RenderSettings.skybox = WorldSky[1];
                
                Level_obj[1].SetActive(true);
                
                break;
            case 3:
                // Worlds 3, 4 and 5 map to MultiPlayerWorldList entries 0, 1 and 2, and
                // levelToLoad indexes into that entry's Levels.
                levelObject = Instantiate(MultiPlayerWorldList[0].Levels[levelToLoad].Level);
                RenderSettings.skybox = MultiPlayerWorldList[0].Levels[levelToLoad].SkyBox;

                Level_obj[0].SetActive(true);
                RenderSettings.fog = false;
                break;
            case 4:
                levelObject = Instantiate(MultiPlayerWorldList[1].Levels[levelToLoad].Level);
                RenderSettings.skybox = MultiPlayerWorldList[1].Levels[levelToLoad].SkyBox;

                Level_obj[0].SetActive(true);
                RenderSettings.fog = false;
                break;
            case 5:
                levelObject = Instantiate(MultiPlayerWorldList[2].Levels[levelToLoad].Level);
                RenderSettings.skybox = MultiPlayerWorldList[2].Levels[levelToLoad].SkyBox;

                Level_obj[0].SetActive(true);
                RenderSettings.fog = false;
                break;

        }

        // Runs after every case, so the skybox set by the switch is always replaced. The spawned
        // level must carry a themeDayNight component.
        if (levelObject.GetComponent<themeDayNight>().dayTheme)
        {
            RenderSettings.skybox = DaySky;
        }
        else
        {
            RenderSettings.skybox = nightSky;
        }
    }



}

/// <summary>
/// Pairs a multiplayer level prefab with its skybox. Being serializable lets arrays of it be edited
/// in the inspector.
/// </summary>
[System.Serializable]
public class MultiPlayerWorlds
{
    public GameObject Level;
    public Material SkyBox;
}

/// <summary>
/// Groups the levels of one multiplayer world. The worlds are indexed by position in
/// MultiPlayerWorldList.
/// </summary>
[System.Serializable]
public class MultiPlayerPackage
{
    public MultiPlayerWorlds[] Levels;
}
