/*
 * Tests the level editor's finish, fail, pause and publish handling and its level-complete screen,
 * in a scene built with Scene's helpers and advanced by Engine's Run, Frame and MouseDown. Game
 * classes keep much of their state in statics, which outlive a test, so every test calls Reset
 * first. Editor adds the editor's own parts to a game from BuildGame. End builds a complete screen
 * whose buttons lie in a row, and Tap turns a button name into a screen point on that row. Every
 * logged message is appended to log so that tests can look for messages.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static LevelEditorController;
using static Scene;
using static UnityEngine.Engine;
using static Xunit.Assert;
using GO = UnityEngine.GameObject;

public class EditorTests
{
	/// <summary>
	/// Message names sent with SendMessage: T is the 2D trigger entry used to reach the finish, P
	/// the application pause.
	/// </summary>
	const string T = "OnTriggerEnter2D", P = "OnApplicationPause";
	/// <summary>
	/// Tap finds a button by its index in this array, so the order sets where each button lies.
	/// </summary>
	static readonly string[] Btns = "Terms Next Home Share Createnew Replay Selectbutton Fb LevelscoreGui".Split(' ');
	/// <summary>
	/// Reads a non-public static field through reflection, on Levelcomplete unless another type is
	/// given; GetField gives null when the type has no such field, and Reset relies on that to fall
	/// back.
	/// </summary>
	static FieldInfo F(string n, System.Type t = null) => (t ?? typeof(Levelcomplete)).GetField(n, BindingFlags.NonPublic | BindingFlags.Static);
	static Vector3 Pos(string n) => GO.Find(n).transform.position;
	static GUITexture Tex(string n) => GO.Find(n).GetComponent<GUITexture>();
	static string Txt(string n) => GO.Find(n).GetComponent<GUIText>().text;
	static object Val(string n) => F(n).GetValue(null);
	/// <summary>
	/// Every message text is appended here with no separator, so tests count or search substrings;
	/// the static constructor subscribes once, and Reset empties it.
	/// </summary>
	static string log = "";
	/// <summary>
	/// Base inset for buttons; EndScreenScores expects it doubled to 128 by 64 at a screen width of
	/// 2560, twice the stub's 1280.
	/// </summary>
	static readonly Rect Q = new Rect(0, 0, 64, 32);
	static EditorTests() => Application.logMessageReceived += (t, s, y) => log += t;

	// Also the editor's statics: its static events outlive a scene.
	static void Reset()
	{
		Scene.Reset();
		// Each name is looked up on LevelEditorController first and on Levelcomplete if that gives
		// null; setupCount goes back to 0, and the two events are set to null so that handlers
		// from an earlier test's objects are dropped.
		foreach (var n in "levelCompleteEvent levelFailEvent setupCount".Split(' '))
			(F(n, typeof(LevelEditorController)) ?? F(n)).SetValue(null, n == "setupCount" ? 0 : null);
		Tutorialhelp.HelpMode = Menu.Iscreatenew = false;
		Tutorialhelp.Helpcount = AllMenuController_BikeMaster.startwithPage = 0;
		StaticVariables._SceneToLoad = log = "";
	}

	// The test run's scene: its own finish, no LevelsManager.
	static LevelEditorController Editor(Game g)
	{
		g.controller.levelsManager = null;
		// The finish is flagged as the editor's, so reaching it goes through the editor's
		// completion.
		Add<LevelFinishTrigger>("Finish", g.root).isEditor = true;
		var c = Add<LevelEditorController>("Editor", g.root);
		c.lvlCompleteScriptRef = g.complete;
		// The pause and publish popups start hidden; the tests check that pausing or publishing
		// shows them.
		c.pauseScriptRef = Obj("Pause", g.root, false).AddComponent<Pause_BikeMaster>();
		(c.publishScriptRef = Obj("Publish", g.root, false).AddComponent<publishPop_BM>()).codeText = Add<UnityEngine.UI.Text>("Code", g.root);
		var fx = Add<GameEffectsControler>("Fx", g.root);
		fx.EndParticleEffects = new GO[3];
		// Each of the three end effects is registered under its name, E0 to E2, and EditorFinish
		// looks for copies named "E0(Clone)" and so on.
		for (int i = 0; i < 3; i++)
			AddResource("E" + i, fx.EndParticleEffects[i] = Obj("E" + i));
		Load(g.root);
		return c;
	}

	[Fact]
	public void EditorFinish()
	{
		Reset();
		var g = BuildGame();
		var h = Add<Tutorialhelp>("Help", g.root);
		// Help step 0 starts shown and step 1 hidden; the first finish contact is expected to swap
		// them.
		h.steps = new[] { Obj("S0", g.root), Obj("S1", g.root, false) };
		var c = Editor(g);
		// The bike is hidden here so that the check below shows a finish in help mode bringing it
		// back.
		g.bike.SetActive(false);
		// In help mode the finish only advances the help: Helpcount goes to 1, the steps swap and
		// the level is not completed.
		g.Finish.SendMessage(T, g.bikeBody);
		Equal(1, Tutorialhelp.Helpcount);
		True(!h.steps[0].activeSelf && h.steps[1].activeSelf && g.bike.activeSelf && !isLevelCompleted);
		// With help mode off, the next contact by the bike's body counts as a real finish.
		Tutorialhelp.HelpMode = false;
		// The saved total of 700 is what TotalScore must report once the level is complete.
		PlayerPrefs.SetInt(PlayerPrefManager.totalScore, 700);
		AudioSource m = g.sound.source1, s3 = g.sound.source3;
		m.Play();
		var fin = g.Finish;
		var at = Pos("Finish");
		// A collider that is not the bike's body, touching the finish, leaves the level
		// incomplete.
		fin.SendMessage(T, Add<BoxCollider2D>("Wheel", g.root));
		False(isLevelCompleted);
		fin.SendMessage(T, g.bikeBody);
		Equal(700, TotalScore);
		// Completion stops the music on source1 and plays source3.
		True(!m.isPlaying && s3.isPlaying);
		Run(.25f);
		// After 0.25 s only the first effect has appeared, 3 units left of the finish.
		Equal(at - new Vector3(3, 0, 0), Pos("E0(Clone)"));
		Null(GO.Find("E1(Clone)"));
		s3.Stop();
		// A repeat contact after completion is ignored: source3, stopped just before, stays
		// silent.
		fin.SendMessage(T, g.bikeBody);
		False(s3.isPlaying);
		// At 0.25 + 1.2 = 1.45 s the second and third effects stand at -1.5 and 0 from the finish
		// and the music is back, but the complete panel is still hidden; by 1.55 s it shows.
		Run(1.2f);
		False(g.complete.gameObject.activeSelf);
		True(m.isPlaying);
		Equal(at - new Vector3(1.5f, 0, 0), Pos("E1(Clone)"));
		Equal(at, Pos("E2(Clone)"));
		Run(.1f);
		True(g.complete.gameObject.activeSelf);
		// Pausing once the level is complete does not open the pause popup.
		c.SendMessage(P, true);
		False(c.pauseScriptRef.gameObject.activeSelf);
		// Thrown holds any exception Scene recorded during the run, and none is expected.
		Empty(Thrown);
	}

	[Fact]
	public void FailPublishLeave()
	{
		Reset();
		var c = Editor(BuildGame());
		NotifyLevelFail(); NotifyLevelFail();
		// Splitting on the message gives one piece more than its count, so this checks that only
		// the first of the two fail calls logged it.
		Equal(1, log.Split("-- level failed").Length - 1);
		c.SendMessage(P, true);
		// Pausing shows the popup and stops time, with timeScale set to 0.
		True(c.pauseScriptRef.gameObject.activeSelf && Time.timeScale == 0);
		c.ShowPublish("AB12");
		True(c.publishScriptRef.gameObject.activeSelf && c.publishScriptRef.codeText.text == "AB12");
		c.GoHome();
		// Leaving goes to LoadingScene with MENU_BIKEMASTER queued as the scene after it.
		Equal("LoadingScene MENU_BIKEMASTER", Application.loadedLevelName + " " + StaticVariables._SceneToLoad);
		c.Continue_UserLevel();
		// Continuing a user level makes the menu open on page 2.
		Equal(2, AllMenuController_BikeMaster.startwithPage);
		c.gameObject.SetActive(false);
		Levelfail.levelIsFailed = false;
		// With the editor object inactive and the fail flag cleared, the test expects
		// NotifyLevelFail to throw a NullReferenceException.
		Throws<System.NullReferenceException>(NotifyLevelFail);
	}

	[Fact]
	public void SnapFollowsMode()
	{
		Reset();
		var root = Root();
		var view = Add<MainView>("Camera", root);
		var snap = Add<SnapSwitch>("Snap", root);
		var btn = snap.snapBtn = Obj("SnapBtn", root, false);
		Load(root);
		view.EditMode();
		True(btn.activeSelf);
		view.TestMode();
		// False(a || !b) holds only when a is false and b is true: the button is hidden and test
		// mode is on.
		False(btn.activeSelf || !MainView.nowinTestMode);
		// With the snap switch inactive, going back to edit mode clears test mode but no longer
		// shows the button.
		snap.gameObject.SetActive(false);
		view.gotoEditScene();
		False(btn.activeSelf || MainView.nowinTestMode);
	}

	[Fact]
	public void Sounds()
	{
		Reset();
		var root = Root();
		var s = Add<Leveleditorsound>("Sfx", root);
		var src = s.gameObject.AddComponent<AudioSource>();
		s.Sounds = new[] { new AudioClip(), new AudioClip() };
		Load(root);
		// A one-shot sound plays clip 1 and ends between 0.45 and 0.55 s.
		s.SendMessage("Checksound", 1);
		True(src.isPlaying && src.clip == s.Sounds[1]);
		Run(.45f);
		True(src.isPlaying);
		Run(.1f);
		False(src.isPlaying);
		s.SendMessage("Checksoundloop", 0);
		Run(1);
		True(src.isPlaying && src.loop && src.clip == s.Sounds[0]);
		// A one-shot sound during the loop replaces it: 0.55 s later nothing plays and looping is
		// off.
		s.SendMessage("Checksound", 1);
		Run(.55f);
		False(src.isPlaying || src.loop);
	}

	// Button k sits at x = k/10 of the screen.
	static GO End(int rest, int dist, int score = 0)
	{
		// These statics are set before the scene loads, and Levelcomplete reads them as rest
		// seconds, distance and score.
		Leveltarget.roundedRestSeconds = rest;
		Menu.lvldistance = dist;
		Motorcycle_Controller.score = score;
		var root = Root();
		Add<MainView>("Camera", root).gameObject.AddComponent<Camera>().enabled = false;
		Add<Loopmove>("Completecamera", root).gameObject.AddComponent<Camera>();
		foreach (var n in "Levelcompletesetup conformationPage publishsuccses".Split(' '))
			Obj(n, root);
		// The player controls start disabled; EndButtons checks that Next and Replay enable them
		// again.
		Add<GUITexture>("Ctl", Obj("Playarecontrols", root)).enabled = false;
		Add<GUITexture>("Ok", Obj("Confirmpopup", root)).pixelInset = Q;
		foreach (var n in "lvlcode Scorelevel Totallevelscore Timebonus Flipsscore Cash".Split(' '))
			Add<GUIText>(n, root).text = "0";
		var lc = Obj("Levelcompleteobj", root);
		for (int k = 0; k < Btns.Length; k++)
		{
			var t = Add<GUITexture>(Btns[k], lc);
			// Button k stands at viewport (k/10, 0.1) with a 64 by 32 inset, so the buttons lie
			// side by side in a row.
			t.transform.position = new Vector3(k / 10f, .1f, 0);
			t.pixelInset = Q;
		}
		// Levelcomplete is added after all the objects, texts and buttons it uses exist, and only
		// then is the scene loaded.
		lc.AddComponent<Levelcomplete>();
		Load(root);
		return lc;
	}

	/// <summary>
	/// On the 1280 by 720 screen button k's corner is at pixel (128k, 72), so the point (128k + 5,
	/// 80) lies inside its 64 by 32 inset; a name not in Btns gives index -1 and x = -123.
	/// </summary>
	static void Tap(string b) => MouseDown(new Vector3(128 * System.Array.IndexOf(Btns, b) + 5, 80, 0));

	[Fact]
	public void EndScreenScores()
	{
		Reset();
		// The screen is twice the default width, and the asserts below expect the insets doubled
		// from 64 by 32 to 128 by 64.
		Screen.width = 2560;
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
		triggercheck.savepos = Vector3.one;
		Leveltarget.isreset = false;
		// With distance 1, 39 rest seconds and score 50, the time bonus is 3000, and the total of
		// 4500 fits the TimeBonus cases: 1000 + 10 × 50 + 3000.
		var lc = End(39, 1, 50);
		var r = new Rect(0, 0, 128, 64);
		GUITexture a = Add<GUITexture>("A", Obj("Panel")), b = Add<GUITexture>("B", Obj("NewLevelComplete"));
		a.pixelInset = b.pixelInset = Q;
		a.gameObject.AddComponent<fittext>();
		b.gameObject.AddComponent<fittext>();
		Frame();
		// Under Panel, fittext renames the texture, but under NewLevelComplete it keeps its name;
		// both insets are doubled.
		True(a.name == "Aa_Panel" && b.name == "B" && a.pixelInset.Equals(r) && b.pixelInset.Equals(r));
		True(Tex("Next").pixelInset.Equals(r) && Tex("Ok").pixelInset.Equals(r) && !Tex("Ok").enabled);
		Equal("3000 4500 2350", Txt("Timebonus") + " " + Txt("Totallevelscore") + " " + Txt("Cash"));
		// Completion sets Leveltarget.isreset and moves the saved position back to zero.
		True(Leveltarget.isreset && triggercheck.savepos == Vector3.zero);
		// A second Levelcomplete, here with 70 rest seconds, leaves the Next inset at 128 by 64
		// rather than doubling it again.
		Object.Destroy(lc.GetComponent<Levelcomplete>());
		Leveltarget.roundedRestSeconds = 70;
		lc.AddComponent<Levelcomplete>();
		Frame();
		True(Tex("Next").pixelInset.Equals(r));
		Equal("0 10", Val("Finalminutes") + " " + Val("Finalseconds"));
	}

	[Theory]
	[InlineData(1, 39, 3000), InlineData(1, 40, 1000), InlineData(1, 60, 1000)]
	[InlineData(2, 109, 3000), InlineData(2, 110, 1000), InlineData(2, 120, 1000)]
	[InlineData(3, 233, 3000), InlineData(3, 234, 1000), InlineData(3, 240, 1000), InlineData(0, 9, 0)]
	public void TimeBonus(int dist, int rest, int bonus)
	{
		Reset();
		End(rest, dist, 3);
		Equal(1030 + bonus + "", Txt("Totallevelscore"));
	}

	[Theory]
	[InlineData("Next", "", 1), InlineData("Replay", "", 0), InlineData("Terms", "", 1)]
	[InlineData("Home", "Menu", 0), InlineData("Createnew", "Menu", 0)]
	public void EndButtons(string b, string scene, int i)
	{
		Reset();
		// Every completion flag starts true, so each check shows which of them a button clears.
		BodyTriggerCs.Islevelcompleted = BodyTriggerCs.EditorlevelComplete = MainView.nowinTestMode = Menu.islevelcomplete = true;
		var lc = End(30, 1);
		Tap(b);
		Run(1);
		bool re = b == "Replay", back = re || b == "Next";
		Equal(scene, Application.loadedLevelName);
		// Next and Terms each bump setupCount to 1; the other buttons leave it at 0.
		Equal(i, Val("setupCount"));
		Equal(b == "Createnew", Menu.Iscreatenew && !Menu.islevelcomplete);
		Equal(b == "Terms" || b == "Createnew", BodyTriggerCs.Islevelcompleted && BodyTriggerCs.EditorlevelComplete);
		// For Next and Replay every part holds: the complete script is removed, controls are back,
		// publishsuccses drops to y -0.5, and test mode and the Home texture stay on only for
		// Replay; for the other buttons at least one part fails.
		Equal(back, !lc.GetComponent<Levelcomplete>() && MainView.nowinTestMode == re && Tex("Ctl").enabled && Tex("Home").enabled == re
			&& Pos("publishsuccses").y == -.5f);
		// Terms opens the terms page, which the stub's OpenURL only logs.
		Equal(b == "Terms", log.Contains("terms.html"));
	}

	[Theory]
	[InlineData("Select", "Deselect", .2f), InlineData("Deselect", "Select", .5f)]
	public void SelectToggles(string from, string to, float alpha)
	{
		Reset();
		End(30, 1);
		Tex("Selectbutton").texture = new Texture2D(1, 1) { name = from };
		Tex("Fb").color = Color.white;
		Tap("Selectbutton");
		Run(1);
		Equal(to, Tex("Selectbutton").texture.name);
		// Tapping Select swaps the texture name and sets the Fb alpha to 0.2 when it turns to
		// Deselect and 0.5 when it turns back, compared to 3 decimals.
		Equal(alpha, Tex("Fb").color.a, 3);
	}
}
