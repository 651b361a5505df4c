// The tests' one scene-building helper: objects as a scene file would hold them, and the game scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BuildGame does not call Reset, so callers reset first, as PromptWhenAllBought does.
/// </summary>
static class Scene
{
    // What the game's messages threw this test: the engine logs it and goes on, as Unity does.
    public static readonly List<string> Thrown = new List<string>();

    /// <summary>
    /// A static constructor runs once per process, so the handler is subscribed only once and
    /// Thrown keeps growing across tests until Reset clears it.
    /// </summary>
    static Scene()
    {
        // Only LogType.Exception messages are kept; the stack text and every other log type are
        // dropped.
        Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Exception) Thrown.Add(text); };
    }

    // A new scene and the game's statics as a fresh start leaves them.
    public static void Reset()
    {
        // Thrown is cleared after Engine.Reset, so nothing logged as an exception while the engine
        // resets is carried into the next test.
        Engine.Reset();
        Thrown.Clear();
        // Static fields outlive one test in the same process, so each one the tests read is put
        // back to its first-start value, such as world and level 1 and iAmIn "menu".
        Purchaser.AnswerPaid = false;
        SelectWorld_BM.selectedWorld = 1;
        LevelSelection_BikeMaster.SelectedLevel = 1;
        LevelsManager.levelToLoad = 0;
        Menu_BikeMaster.IsMultiPlayer = false;
        Menu_BikeMaster.iAmIn = "menu";
        Menu_BikeMaster.keyCollectedNumber = 0;
        DailyChallangePage_BM.isDailyChalLevelPlaying = false;
        StaticVariables.sv_bisShownRate = StaticVariables.sv_bisShownShare = false;
        MyAdsManager.Is_OnlyOnce = false;
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The flag is set before parenting, so objects made with false, such as the result panels
        // and share and rate pages, stay hidden after Load activates the root.
        go.SetActive(active);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    // A scene root that wakes its objects when Load is called, after the fields are wired.
    public static GameObject Root()
    {
        return Obj("Scene", null, false);
    }

    public static void Load(GameObject root)
    {
        // Activation comes before the frame, so that frame runs with the fully wired scene already
        // awake.
        root.SetActive(true);
        Engine.Frame();
    }

    // The ad and button managers every page calls through.
    public static AdsManager Ads(GameObject parent)
    {
        // All three managers share one object; tests reach MyAdsManager and BtnAct_AdsRelated
        // later through their static myScript fields, so only AdsManager is returned.
        GameObject ads = Obj("Ads", parent);
        ads.AddComponent<MyAdsManager>();
        ads.AddComponent<BtnAct_AdsRelated>();
        return ads.AddComponent<AdsManager>();
    }

    public static SoundManager Sound(GameObject parent)
    {
        var sound = Add<SoundManager>("Sound", parent);
        sound.source1 = sound.gameObject.AddComponent<AudioSource>();
        sound.source2 = Add<AudioSource>("Source2", sound.gameObject);
        sound.source3 = Add<AudioSource>("Source3", sound.gameObject);
        // All three clip fields point at one six-element array, so filling clips1 in the loop also
        // fills clips2 and clips3.
        sound.clips1 = sound.clips2 = sound.clips3 = new AudioClip[6];
        for (int i = 0; i < 6; i++)
            sound.clips1[i] = new AudioClip { name = "Clip" + i };
        return sound;
    }

    // The game scene: a world-1 level with its finish, the bike, keys, and the result panels.
    public class Game
    {
        public GameObject root, level, bike;
        public Collider bikeCollider;
        public BoxCollider2D bikeBody;
        public GameController controller;
        public LevelsManager levels;
        public LevelComplte_BikeMaster complete;
        public LevelFail_BikeMaster fail;
        public AdsManager ads;
        public SoundManager sound;
        public BikeUpgrade upgrade;

        /// <summary>
        /// Searched on each read rather than stored, so it reports whichever LevelFinishTrigger is
        /// active in the scene at that moment, or null when there is none.
        /// </summary>
        public LevelFinishTrigger Finish { get { return Object.FindObjectOfType<LevelFinishTrigger>(); } }
    }

    public static Game BuildGame()
    {
        var g = new Game();
        // The level is made outside the root, active, and registered under "Levels/Level1", so it
        // exists both as a loadable resource and as the one entry of both level arrays below.
        g.level = Obj("Level1");
        g.level.AddComponent<themeDayNight>().dayTheme = true;
        Add<LevelFinishTrigger>("Finish", g.level).transform.position = new Vector3(100, 0, 0);
        Engine.AddResource("Levels/Level1", g.level);

        g.root = Root();
        g.levels = Add<LevelsManager>("LevelsManager", g.root);
        g.levels.Level_obj = new[] { Obj("World1", g.root), Obj("World2", g.root) };
        g.levels.WorldSky = new[] { new Material(), new Material() };
        g.levels.levels = g.levels.levels_w2 = new[] { g.level };
        g.levels.DaySky = new Material { name = "Day" };
        g.levels.nightSky = new Material { name = "Night" };
        g.ads = Ads(g.root);
        g.sound = Sound(g.root);

        g.bike = Obj("Bike", g.root);
        g.bikeCollider = Add<Collider>("3DBikeCol", g.bike);
        g.bikeBody = Add<BoxCollider2D>("BikeCollisionBody", g.bike);
        (g.upgrade = Add<BikeUpgrade>("BikeUpgrade", g.root)).Bike = g.bike;

        // The panel starts inactive, so its component does not wake at Load; of the six parts only
        // index 5 gets a Text.
        GameObject panel = Obj("LevelComplete", g.root, false);
        g.complete = panel.AddComponent<LevelComplte_BikeMaster>();
        g.complete.objectsType2 = new GameObject[6];
        for (int i = 0; i < 6; i++)
            g.complete.objectsType2[i] = Obj("Part" + i, panel);
        g.complete.objectsType2[5].AddComponent<Text>();
        g.complete.textToShow = Add<Text>("Badge", panel);
        g.complete.keysGained1 = Obj("Star1", panel);
        g.complete.keysGained2 = Obj("Star2", panel);
        g.complete.keysGained3 = Obj("Star3", panel);
        g.complete.summaryTxts = new[] { Add<Text>("LevelScore", panel), Add<Text>("TotalScore", panel) };
        g.complete.dailyChallangeObject = Obj("Daily", panel);
        g.complete.script_share_BM = Add<Share_BM>("Share", g.root);
        g.complete.script_share_BM.sharePage = Obj("SharePage", g.root, false);
        g.complete.script_rateus_BM = Add<RateUs_BM>("Rate", g.root);
        g.complete.script_rateus_BM.ratePage = Obj("RatePage", g.root, false);

        GameObject failPanel = Obj("LevelFail", g.root, false);
        g.fail = failPanel.AddComponent<LevelFail_BikeMaster>();
        g.fail.textToShow = Add<Text>("Caption", failPanel);
        Add<InGameInAppCalls>("InApp", g.root).levelFailRef = g.fail;

        // The controller is added last, once the completion panel and levels manager it is handed
        // already exist.
        g.controller = Add<GameController>("GameController", g.root);
        g.controller.unlockall = Obj("UnlockAll", g.root, false);
        g.controller.lvlCompleteScriptRef = g.complete;
        g.controller.levelsManager = g.levels;
        // The root is still inactive here; callers set what they need, such as saved prefs, and
        // then call Load(g.root).
        return g;
    }
}
