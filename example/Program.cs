// The host's part for one game scene: builds the scene as a scene file would, runs frames,
// drives the bike through two keys and the finish, presses Next level and prints the results.
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Obj(string name, GameObject parent)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static void Main()
    {
        Engine.Reset();
        // What the menu leaves behind: world 1, level 1.
        SelectWorld_BM.selectedWorld = 1;
        LevelSelection_BikeMaster.SelectedLevel = 1;
        LevelsManager.levelToLoad = 0;

        // Prefabs: the level with its finish line, and the key's pick-up effect.
        GameObject level = Obj("Level1", null);
        level.AddComponent<themeDayNight>().dayTheme = true;
        GameObject finish = Obj("Finish", level);
        finish.transform.position = new Vector3(120, 0, 0);
        finish.AddComponent<LevelFinishTrigger>();
        Engine.AddResource("Levels/Level1", level);
        GameObject keyEffect = Obj("KeyEffect", null);
        Engine.AddResource("Effects/KeyEffect", keyEffect);

        GameObject scene = Obj("Game_Main", null);
        // Switched off before any component is added: Unity defers Awake on an inactive hierarchy,
        // so GameController.Awake runs only after levelsManager is assigned below; otherwise it
        // would find the field null and skip instantiateLevels.
        scene.SetActive(false);

        var levels = Obj("LevelsManager", scene).AddComponent<LevelsManager>();
        levels.Level_obj = new[] { Obj("World1Set", scene), Obj("World2Set", scene) };
        levels.WorldSky = new[] { new Material { name = "World1Sky" }, new Material { name = "World2Sky" } };
        levels.levels = new[] { level };
        levels.DaySky = new Material { name = "DaySky" };
        levels.nightSky = new Material { name = "NightSky" };

        // All three share one object; the ads stub reports each rewarded video through
        // MyAdsManager.myScript, and InGameInAppCalls calls BtnAct_AdsRelated.myScript.
        GameObject ads = Obj("Ads", scene);
        ads.AddComponent<AdsManager>();
        ads.AddComponent<MyAdsManager>();
        ads.AddComponent<BtnAct_AdsRelated>();

        var sound = Obj("Sound", scene).AddComponent<SoundManager>();
        sound.source1 = sound.gameObject.AddComponent<AudioSource>();
        sound.source2 = sound.gameObject.AddComponent<AudioSource>();
        sound.source3 = sound.gameObject.AddComponent<AudioSource>();
        // SoundManager indexes these arrays directly: clips1 takes 0–1, clips2 0–5 and clips3 only
        // 0; any other index throws.
        sound.clips1 = new[] { new AudioClip { name = "Win" }, new AudioClip { name = "Click" } };
        sound.clips2 = new AudioClip[6];
        for (int i = 0; i < 6; i++)
            sound.clips2[i] = new AudioClip { name = "Fx" + i };
        sound.clips3 = new[] { new AudioClip { name = "Voice" } };

        Obj("InApp", scene).AddComponent<InGameInAppCalls>();

        GameObject bike = Obj("Bike", scene);
        GameObject body3D = Obj("3DBikeCol", bike);
        // The bike carries a 3D collider for the keys' OnTriggerEnter and a 2D one for the
        // finish's OnTriggerEnter2D, matching the messages sent below.
        var bikeCollider = body3D.AddComponent<Collider>();
        var bikeBody = Obj("BikeCollisionBody", bike).AddComponent<BoxCollider2D>();
        Obj("BikeUpgrade", scene).AddComponent<BikeUpgrade>().Bike = bike;

        var keys = new keyCollected[2];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = Obj("Key" + (i + 1), scene).AddComponent<keyCollected>();
            // Key n sits at x = 40n, so Key1 is at 40 and Key2 at 80, both before the finish at
            // 120.
            keys[i].transform.position = new Vector3(40 * (i + 1), 2, 0);
            keys[i].particleEffect = keyEffect;
        }

        GameObject panelObj = Obj("LevelComplete", scene);
        // Inactive on its own, so switching the scene on leaves it hidden until something opens
        // it.
        panelObj.SetActive(false);
        var panel = panelObj.AddComponent<LevelComplte_BikeMaster>();
        panel.objectsType2 = new GameObject[6];
        for (int i = 0; i < 6; i++)
            panel.objectsType2[i] = Obj("Part" + i, panelObj);
        panel.objectsType2[5].AddComponent<Text>();
        panel.textToShow = Label("Badge", panelObj);
        panel.keysGained1 = Obj("Star1", panelObj);
        panel.keysGained2 = Obj("Star2", panelObj);
        panel.keysGained3 = Obj("Star3", panelObj);
        panel.summaryTxts = new[] { Label("LevelScore", panelObj), Label("TotalScore", panelObj) };
        panel.dailyChallangeObject = Obj("DailyChallenge", panelObj);
        panel.canShare = Obj("CanShare", panelObj).AddComponent<Toggle>();

        var game = Obj("GameController", scene).AddComponent<GameController>();
        game.unlockall = Obj("UnlockAll", scene);
        game.lvlCompleteScriptRef = panel;
        game.levelsManager = levels;

        // The scene is loaded: every object wakes up at once.
        scene.SetActive(true);
        Engine.Run(1f);
        // Unity names an Instantiate copy with a "(Clone)" suffix, so finding it shows the level
        // was copied during wake-up.
        System.Console.WriteLine("Level loaded: " + GameObject.Find("Level1(Clone)") + ", sky " + RenderSettings.skybox.name);

        // Taken before play so the difference printed later is the net change the level made to
        // the balance.
        int coinsBefore = StoreManager.GetCoins();
        foreach (keyCollected key in keys)
        {
            // SendMessage calls the named method on every component of the key, as a trigger
            // contact would, passing the bike's 3D collider.
            key.SendMessage("OnTriggerEnter", bikeCollider);
            Engine.Run(0.5f);
        }
        Object.FindObjectOfType<LevelFinishTrigger>().SendMessage("OnTriggerEnter2D", bikeBody);
        Engine.Run(3f);

        System.Console.WriteLine("Keys collected: " + Menu_BikeMaster.keyCollectedNumber);
        // Index 1 is level 1, since KeysAccheivedInLevel[0] is unused: the key read is
        // "KeysInLevel1".
        System.Console.WriteLine("Stars saved for level 1: " + PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[1]));
        System.Console.WriteLine("Stars shown: " + panel.keysGained1.activeSelf + ", " + panel.keysGained2.activeSelf + ", " + panel.keysGained3.activeSelf);
        System.Console.WriteLine("Badge: " + panel.textToShow.text);
        System.Console.WriteLine("Coins paid: " + (StoreManager.GetCoins() - coinsBefore) + ", balance " + StoreManager.GetCoins());
        System.Console.WriteLine(panel.summaryTxts[0].text + " / " + panel.summaryTxts[1].text);
        // NotifyLevelComplete with world 1 and level 1 raises this from the default 1 to 2, unless
        // a higher count was already stored.
        System.Console.WriteLine("World 1 levels unlocked: " + PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));

        panel.NextLevel();
        // startwithPage picks the page AllMenuController_BikeMaster opens next: 1 level select, 2
        // user levels, otherwise the main menu.
        System.Console.WriteLine("Scene asked for next: " + Application.loadedLevelName + " -> " + StaticVariables._SceneToLoad
            + " (menu page " + AllMenuController_BikeMaster.startwithPage + ")");
    }
}
