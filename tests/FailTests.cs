/*
 * Tests the in-game fail screens: the Levelfail board and its buttons, the LevelFail_BM panel's
 * calls, the watch-video offer a crash opens, and in-app button clicks. Build assembles a game
 * with a hidden Levelfail whose buttons are colliders stacked at local y 3 to -1 on a board, and
 * Tap turns a world y into a screen press followed by one frame. Messages logged through
 * Application go into a static list that Build clears, so tests can look for messages. xUnit makes
 * a new instance for each test, so g, f and board belong to one test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FailTests
{
    static readonly List<string> Log = new List<string>();
    static FailTests() { Application.logMessageReceived += (t, s, k) => Log.Add(t); }
    Scene.Game g;
    Levelfail f;
    GameObject board;

    // The fail screen, hidden, the bike out of the ray's way; its board above view, buttons on it at y 3..-1.
    void Build()
    {
        Scene.Reset();
        Log.Clear();
        g = Scene.BuildGame();
        g.bike.transform.position = new Vector3(0, -50, 0);
        // The fail screen is built inactive, and Show turns it on only after the scene is loaded.
        var p = Scene.Obj("Levelfail", g.root, false);
        f = p.AddComponent<Levelfail>();
        // The camera sits 10 units in front of the board, so taps reach the buttons at their y.
        f.targetCamera = Cam(p);
        f.Bg = Scene.Obj("Bg", p);
        f.pauseBtn = Scene.Obj("Pause", g.root);
        board = f.totalBiard = Scene.Obj("Board", p);
        board.transform.localPosition = new Vector3(0, 10, 0);
        f.mtextMesh_coins = Scene.Add<TextMesh>("Coins", board);
        // From top to bottom: title at y 3, Home 2, Replay 1, more games 0 and watch video -1; the
        // watch-video button is left out of Levelfail's fields.
        f.Titleobj = Btn("Title", 3, board);
        f.Home = Btn("Home", 2, board);
        f.Replay = Btn("Levelreplay", 1, board);
        f.Moregames = Btn("Moregames", 0, board);
        Btn("Btn_WatchVideo", -1, board);
        f.levelFail_BMRef = g.fail;
        g.controller.levelFailRef = f;
    }

    static GameObject Btn(string n, float y, GameObject p)
    {
        var b = Scene.Add<Collider>(n, p).gameObject;
        b.transform.localPosition = new Vector3(0, y, 0);
        return b;
    }

    static Camera Cam(GameObject p)
    {
        var c = Scene.Add<Camera>("Cam", p);
        c.transform.position = new Vector3(0, 0, -10);
        return c;
    }

    void Show() { Scene.Load(g.root); f.gameObject.SetActive(true); }

    // A tap on the screen point that shows world (0, y).
    static void Tap(float y)
    {
        // The screen's centre (640, 360) shows world y 0, at 72 pixels per world unit: Tap(1)
        // presses pixel y 432.
        Engine.MouseDown(new Vector3(640, 360 + 72 * y));
        Engine.Frame();
    }

    [Fact]
    public void LevelfailShowsThenEachButtonWorks()
    {
        Build();
        Application.platform = RuntimePlatform.Android;
        // The saved 250 coins show on the board, and watching the video must raise them to 750, a
        // gain of 500.
        PlayerPrefs.SetInt("TotalCashA", 250);
        Show();
        Assert.Equal("250", f.mtextMesh_coins.text);
        Assert.False(f.pauseBtn.activeSelf);
        Assert.True(g.controller.unlockall.activeSelf);
        Assert.False(f.Bg.activeSelf);
        Engine.Run(0.5f);
        // Within 0.5 s the board slides from local y 10 to 0, and the background appears.
        Assert.Equal(0f, board.transform.localPosition.y, 3);
        Assert.True(f.Bg.activeSelf);
        Assert.Equal(InGameState.LevelFail, StaticVariables.eGameState);
        Assert.Contains("Ads: reached LevelFail at level 1", Log);

        // 0.5 + 0.6 = 1.1 s have passed, beyond the first second in which taps are ignored.
        Engine.Run(0.6f);
        Tap(0);
        Assert.Contains("Ads: more games asked", Log);
        Tap(-1);
        Assert.Equal(750, StoreManager.GetCoins());
        GameController.totalFails = 3;
        // Home clears the fail count, sets the state to None and goes to LoadingScene.
        Tap(2);
        Assert.Equal(0, GameController.totalFails);
        Assert.Equal(InGameState.None, StaticVariables.eGameState);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        // These are cleared so the Replay checks below can tell what Replay sets.
        StaticVariables._SceneToLoad = "";
        GameController.savepoint = Vector3.zero;
        Menu_BikeMaster.watchVideoBtnClicked = true;
        // Replay keeps the LevelFail state, sets the save point to Vector3.one, clears the video
        // flag and queues MENU_BIKEMASTER.
        Tap(1);
        Assert.Equal(InGameState.LevelFail, StaticVariables.eGameState);
        Assert.Equal(Vector3.one, GameController.savepoint);
        Assert.False(Menu_BikeMaster.watchVideoBtnClicked);
        Assert.Equal("MENU_BIKEMASTER", StaticVariables._SceneToLoad);
        Assert.Empty(Scene.Thrown);
    }

    [Theory]
    [InlineData(0.9f, 2f)] // Home, inside the first second
    [InlineData(1.1f, 3f)] // the title: no button
    [InlineData(1.1f, -3f)] // nothing hit
    public void LevelfailTapIgnored(float wait, float y)
    {
        Build();
        Show();
        Engine.Run(wait);
        Tap(y);
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal(InGameState.LevelFail, StaticVariables.eGameState);
        Assert.Empty(Scene.Thrown);
    }

    [Fact]
    public void LevelFailBMShowsAndEachCallWorks()
    {
        Scene.Reset();
        g = Scene.BuildGame();
        // A part of the panel listed in objectsType1 is expected to slide in from x -100 to 0
        // within 0.5 s.
        var part = Scene.Obj("Part", g.fail.gameObject);
        g.fail.objectsType1 = new[] { part };
        Scene.Load(g.root);
        // Time starts stopped, and opening the panel must put timeScale back to 1.
        Time.timeScale = 0;
        g.fail.Open();
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains(g.fail.textToShow.text, new[] { "Try  again now!", "You Failed!", "Track Crash!", "Bike Busted!" });
        Assert.Equal(-100f, part.transform.position.x, 3);
        Engine.Run(0.5f);
        Assert.Equal(0f, part.transform.position.x, 3);

        GameController.totalFails = 2;
        g.fail.GoHome();
        Assert.Equal(0, GameController.totalFails);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        // Resuming from the save point queues Game_Main.
        g.fail.ResumeFromSave();
        Assert.Equal("Game_Main", StaticVariables._SceneToLoad);
        // Replay must restart stopped time as well as hide the panel.
        Time.timeScale = 0;
        g.fail.Replay();
        Assert.Equal("MENU_BIKEMASTER", StaticVariables._SceneToLoad);
        Assert.False(g.fail.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Scene.Thrown);
    }

    // The sword meets the bike twice: the watch-video offer (c 0), the fail board once the video resume
    // was used (1), or nothing after the finish (2).
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void CrashFailsOnceThenVideoResumesOrCloseShowsFail(int c)
    {
        Build();
        var p = Scene.Obj("WatchVideo", g.root, false);
        var w = p.AddComponent<LevelfailWatchVideo>();
        w.targetCamera = Cam(p);
        w.Bg = Scene.Obj("Bg2", p);
        w.pauseBtn = f.pauseBtn;
        w.totalBiard = Scene.Obj("Board2", p);
        Btn("CloseButton", 1, w.totalBiard);
        Btn("WatchVideoBtn", 0, w.totalBiard);
        g.controller.watchVideoRef = w;
        // All four rider parts are one object, enough for the crash to reach them.
        var r = Scene.Add<RBike>("RBike", g.root);
        r.animRider = r.phyRider = r.body2D = r.body3D = Scene.Obj("Rider", g.root);
        var sword = Scene.Add<collisionTestForSward>("Sword", g.root);
        // Case 1 acts as if the video resume has already been used this level.
        Menu_BikeMaster.watchVideoBtnClicked = c == 1;
        GameController.totalFails = 0;
        Scene.Load(g.root);
        // In case 2 the bike reaches the finish first, so the crash is expected to change nothing.
        if (c == 2)
            g.Finish.SendMessage("OnTriggerEnter2D", g.bikeBody);
        sword.SendMessage("OnTriggerEnter", g.bikeCollider);
        sword.SendMessage("OnTriggerEnter", g.bikeCollider);
        int fails = c < 2 ? 1 : 0;
        // The crash counts once across both contacts: for c = 0 the tuple is (true, false, 1, 1,
        // 0), the offer shown, the board hidden, one fail and one "(lost = 1)" log line, nothing
        // thrown.
        Assert.Equal((c == 0, c == 1, fails, fails, 0), (p.activeSelf, f.gameObject.activeSelf, GameController.totalFails, Log.Count(l => l.Contains("(lost = 1)")), Scene.Thrown.Count));
        if (c > 0)
            return;
        // The watch-video button at y 0 queues Game_Main, goes to LoadingScene and marks the video
        // as used.
        Tap(0);
        Assert.Equal("Game_Main", StaticVariables._SceneToLoad);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.True(Menu_BikeMaster.watchVideoBtnClicked);
        // Closing the offer at y 1 hides it and shows the fail board instead.
        Tap(1);
        Assert.False(p.activeSelf);
        Assert.True(f.gameObject.activeSelf);
        Assert.Empty(Scene.Thrown);
    }

    [Theory]
    [InlineData("moregames", true)]
    [InlineData("watchresume", true)]
    [InlineData("replay", false)] // no such button
    public void InAppClickDoesNothing(string name, bool adsOff)
    {
        Build();
        Scene.Load(g.root);
        // With ads off, the known button names do nothing; "replay" is tried with ads on and
        // matches no button.
        g.ads.IsTurnOffAdSetup = adsOff;
        InGameInAppCalls.instance.OnButtonClick(name);
        Assert.Equal("", Application.loadedLevelName);
        Assert.DoesNotContain("Ads: more games asked", Log);
    }
}
