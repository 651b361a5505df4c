/*
 * Plays levels in a game scene built in code and checks loading, finishing, the result panel,
 * prompts, pickups and props. Game sets the static world and level choice, with levelToLoad being
 * the level minus one and multiplayer for worlds above 2. It also fills every level list with the
 * built level, so a test only replaces the slot it uses. End tags the bike body, sends it into the
 * finish trigger and runs two seconds. Root clears Log, which keeps each log message's text, and
 * Dispose asserts that nothing was thrown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using P = PlayerPrefManager;
using M = Menu_BikeMaster;

public class PlayTests : System.IDisposable
{
	static readonly List<string> Log = new List<string>();
	static PlayTests() { Application.logMessageReceived += (t, s, y) => Log.Add(t); }
	static GameObject Root() { Scene.Reset(); Log.Clear(); return Scene.Root(); }
	public void Dispose() { Assert.Empty(Scene.Thrown); }
	static Collider Col(string n, string tag = "", int layer = 0) { var c = Scene.Add<Collider>(n); c.tag = tag; c.gameObject.layer = layer; return c; }

	static Scene.Game Game(int w, int n)
	{
		Root();
		SelectWorld_BM.selectedWorld = w;
		LevelSelection_BikeMaster.SelectedLevel = n;
		LevelsManager.levelToLoad = n - 1;
		M.IsMultiPlayer = w > 2;
		var g = Scene.BuildGame();
		var m = g.levels;
		// The same level appears in all 15 slots. levels_w2 gets its own array copy, so replacing
		// a world-1 slot leaves world 2 unchanged.
		var l = Enumerable.Repeat(g.level, 15).ToArray();
		m.levels = l;
		m.levels_w2 = l.ToArray();
		// Three multiplayer packages, one for each of worlds 3 to 5, each wrapping all 15 slots.
		m.MultiPlayerWorldList = new[] { 0, 1, 2 }.Select(i => new MultiPlayerPackage { Levels = l.Select(o => new MultiPlayerWorlds { Level = o }).ToArray() }).ToArray();
		return g;
	}

	/// <summary>
	/// The tag lets a test send an opponent-tagged body; the empty default stands for the player.
	/// </summary>
	static void End(Scene.Game g, string tag = "") { g.bikeBody.tag = tag; g.Finish.SendMessage("OnTriggerEnter2D", g.bikeBody); Engine.Run(2f); }

	// worlds 3-5 race and unlock none
	[Theory, InlineData(1, 15, true, 15, 15), InlineData(1, 3, false, 9, 9), InlineData(2, 4, false, 1, 5), InlineData(3, 3, true, 1, 1), InlineData(4, 2, false, 1, 1), InlineData(5, 2, true, 1, 1)]
	public void LevelLoadsPlaysCompletes(int w, int n, bool day, int before, int after)
	{
		var g = Game(w, n);
		var want = Scene.Obj("Want");
		want.AddComponent<themeDayNight>().dayTheme = day;
		// The finish is placed at x = 30 + w. Race worlds must take this as BikeUpgrade's
		// distance.
		Scene.Add<LevelFinishTrigger>("End", want).transform.position = Vector3.right * (30 + w);
		Engine.AddResource("Want", want);
		// Worlds 1 and 2 use their own lists, and worlds 3 to 5 use package w - 3.
		if (w < 3) (w == 1 ? g.levels.levels : g.levels.levels_w2)[n - 1] = want;
		else g.levels.MultiPlayerWorldList[w - 3].Levels[n - 1].Level = want;
		// World 2 progress is saved under the B key, and every other world uses A.
		string key = w == 2 ? P.levels_Wb_Unlocked : P.levels_Wa_Unlocked;
		P.setIntVal(key, before);
		// These values are left from an earlier run, and loading must clear them.
		M.keyCollectedNumber = 2;
		GameController.isLevelCompleted = true;
		var u = g.upgrade; // the garage's pick: bike 3, helmet 2
		u.bikes = new[] { Scene.Obj("B1", g.bike), Scene.Obj("B2", g.bike), Scene.Obj("B3", g.bike) };
		u.helmets = new[] { Scene.Obj("H1", g.bike), Scene.Obj("H2", g.bike) };
		BikeUpgrade.current_bike = 3; BikeUpgrade.current_helmet = 2;
		Application.platform = RuntimePlatform.Android;
		Scene.Load(g.root);
		// After loading, only bike 3 and helmet 2 (both 1-based) are shown.
		Assert.Equal(new[] { false, false, true, false, true }, u.bikes.Concat(u.helmets).Select(o => o.activeSelf));
		Assert.Contains($"Ads: reached InGame at level {n}", Log);
		Assert.False(GameController.isLevelCompleted || M.keyCollectedNumber > 0 || !GameObject.Find("Want(Clone)"));
		Assert.Equal(new[] { w != 2, w == 2 }, g.levels.Level_obj.Select(o => o.activeSelf));
		// The loaded level uses the requested day or night skybox, and the Level_obj entry for
		// world 2 or for the others is active.
		Assert.Equal((day ? "Day" : "Night", w > 2 ? 30 + w : 0f), (RenderSettings.skybox.name, BikeUpgrade.Instance.distance));
		End(g, "Opponent");
		g.Finish.SendMessage("OnTriggerEnter2D", Scene.Add<BoxCollider2D>("Wheel"));
		// Neither an opponent-tagged body nor a stray wheel collider completes the level.
		Assert.False(GameController.isLevelCompleted);
		End(g);
		// Expected progress: level 4 of world 2 raises 1 to 5, level 3 of world 1 leaves 9 at 9,
		// and race worlds keep 1.
		Assert.Equal(after, P.getIntVal(key, 1));
		g.complete.Close();
		End(g);
		// After the finish, the close and a second finish, coins total n × 100, and exactly one
		// won event is logged.
		Assert.Equal(n * 100, StoreManager.GetCoins());
		Assert.Single(Log, $"Analytics event: player_status (won = {n})");
	}

	// before, after: stars saved
	[Theory, InlineData(1, 0, 0, 0, false), InlineData(5, 1, 0, 1, true), InlineData(9, 2, 3, 3, false), InlineData(15, 5, 1, 3, true)]
	public void PanelShowsRun(int n, int keys, int before, int after, bool daily)
	{
		var g = Game(1, n);
		var c = g.complete;
		var stars = new[] { c.keysGained1, c.keysGained2, c.keysGained3, c.dailyChallangeObject, c.objectsType2[2] };
		// The first four objects start hidden so the panel's own activation is checked. The fifth
		// must be on only outside the daily challenge.
		foreach (var o in stars.Take(4)) o.SetActive(false);
		c.canShare = Scene.Add<Toggle>("Tick", c.gameObject);
		string k = StoreManager.KeysAccheivedInLevel[n];
		PlayerPrefs.SetInt(k, before);
		Scene.Load(g.root);
		M.keyCollectedNumber = keys;
		DailyChallangePage_BM.isDailyChalLevelPlaying = DailyChallengeTimer.DailyChallangeActive = daily;
		End(g);
		// The score is the level × 100 plus 1000 on a daily challenge, so level 15 daily pays
		// 2500.
		int pay = n * 100 + (daily ? 1000 : 0);
		// Saved stars keep the larger of before and keys, capped at 3: 0 and 1 give 1, 3 and 2
		// give 3, and 1 and 5 give 3.
		Assert.Equal((after, "Total Score :   " + pay), (PlayerPrefs.GetInt(k), c.summaryTxts[1].text));
		Assert.Equal(new[] { keys > 0, keys > 1, keys > 2, daily, !daily }, stars.Select(o => o.activeSelf));
		// Share is ticked on every fifth level, the daily challenge ends, and share text is filled
		// in.
		Assert.Equal((n % 5 == 0, false, true), (c.canShare.isOn, DailyChallengeTimer.DailyChallangeActive, c.textToShow.text != ""));
		c.Close();
		c.Open();
		// Reopening the panel pays the level score again.
		Assert.Equal(pay + n * 100, StoreManager.GetCoins());
	}

	// level 5 is in both lists
	[Theory, InlineData(false, false, true, false), InlineData(true, false, false, true), InlineData(true, true, false, false)]
	public void OnePrompt(bool shown, bool rated, bool share, bool rate)
	{
		var g = Game(1, 5);
		Scene.Load(g.root);
		g.ads.shareLevels = g.ads.rateLevels = new List<int> { 5 };
		MyAdsManager.myScript.PopUpType = MyAdsManager.PopUpTypes.Design;
		StaticVariables.sv_bisShownShare = shown;
		PlayerPrefs.SetString(P.AllbikesDone, "true");
		P.setIntVal(P.levels_Wa_Unlocked, 15);
		if (rated) PlayerPrefs.SetString("RatedAlready", "Done");
		End(g);
		// Expected results: share not yet shown gives the share page; share shown but not rated
		// gives the rate page; already rated gives neither.
		Assert.Equal((share, rate), (g.complete.script_share_BM.sharePage.activeSelf, g.complete.script_rateus_BM.ratePage.activeSelf));
	}

	[Fact]
	public void PanelButtons()
	{
		var g = Game(1, 3);
		var c = g.complete;
		Scene.Load(g.root);
		End(g);
		BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.DoubleReward);
		// Doubling the level-3 reward takes coins from 300 to 600.
		Assert.Equal(600, StoreManager.GetCoins());
		c.Replay();
		Assert.Equal((InGameState.LevelFail, "LoadingScene"), (StaticVariables.eGameState, Application.loadedLevelName));
		c.GoHome();
		Scene.Add<MainView>("View", g.root);
		MainView.nowinTestMode = LevelEditorController.isLevelCompleted = true;
		Time.timeScale = 0;
		c.RetryLevelEditor();
		// RetryLevelEditor must clear the game state, test mode and editor completion, hide the
		// panel and restart time.
		Assert.False(StaticVariables.eGameState != InGameState.None || MainView.nowinTestMode || LevelEditorController.isLevelCompleted || c.gameObject.activeSelf || Time.timeScale == 0);
	}

	// one rider collider meets a key and a sword
	[Theory, InlineData("3DBikeCol", "", 0, true, true), InlineData("Bip001 Spine1", "", 0, true, false), InlineData("A", "Player", 0, true, false), InlineData("A", "", 14, true, false)]
	[InlineData("3DBikeCol", "Opponent", 0, true, false), InlineData("3DBikeCol", "", 22, true, false), InlineData("A", "", 0, false, false)]
	public void KeyAndSword(string name, string tag, int layer, bool key, bool hit)
	{
		var root = Root();
		var snd = Scene.Sound(root).source2;
		var k = Scene.Add<keyCollected>("Key", root);
		Engine.AddResource("Fx", k.particleEffect = Scene.Obj("Fx"));
		var b = Scene.Add<RBike>("RBike", root);
		var parts = new[] { b.phyRider = Scene.Obj("Phy", root, false), b.animRider = Scene.Obj("Anim", root), b.body2D = Scene.Obj("B2", root), b.body3D = Scene.Obj("B3", root, false) };
		var sw = Scene.Add<collisionTestForSward>("Sword", root);
		Scene.Add<LevelEditorController>("Editor", root); // the editor's test run: a crash fails it, once
		Levelfail.levelIsFailed = true; // left by an earlier run
		Scene.Load(root);
		// The key is taken by a 3DBikeCol or Bip001 Spine1 name, a Player tag or layer 14, but a
		// plain A on layer 0 is ignored. The sword hits only an untagged 3DBikeCol on layer 0, and
		// two hits still fail the level once.
		var col = Col(name, tag, layer);
		k.SendMessage("OnTriggerEnter", col);
		sw.SendMessage("OnTriggerEnter", col);
		sw.SendMessage("OnTriggerEnter", col);
		Assert.Equal(hit ? 1 : 0, Log.Count(l => l == "-- level failed"));
		Assert.Equal((key ? 1 : 0, !key, key, key), (M.keyCollectedNumber, k.gameObject.activeSelf, snd.isPlaying && snd.clip.name == "Clip5", GameObject.Find("Fx(Clone)") != null));
		// A hit swaps in the physics rider and the 3D body, turning phyRider and body3D on and
		// animRider and body2D off.
		Assert.Equal(new[] { hit, !hit, !hit, hit }, parts.Select(o => o.activeSelf));
	}

	// b: water, space key, SmoothFollow_2 ahead; else ground, front wheel, SmoothFollow2 behind
	[Theory, InlineData(true), InlineData(false)]
	public void PropsPlay(bool b)
	{
		var root = Root();
		var body = Scene.Add<BoxCollider2D>("Crate", root);
		body.gameObject.AddComponent<destroyThisFalling>();
		var e = Scene.Add<enablerigids>("Mine", root);
		(e.blastobj = Scene.Obj("Pieces", root).transform).position = Vector3.forward * 2;
		var p = Scene.Add<Collider>("Piece", e.blastobj.gameObject);
		Engine.AddResource("Boom", (e.blasteffect = Scene.Obj("Boom").transform).gameObject);
		var c = Scene.Add<Rigidbody>("Cube", root);
		c.gameObject.AddComponent<createcubes>();
		c.transform.position = Vector3.one;
		checkController.gameObjectSelected = root;
		Scene.Add<checkController>("Check", root);
		Scene.Add<dummyClass>("Dummy", root);
		var cam = Scene.Obj("Cam", root);
		// dynamic lets both follow components share the same target and side setup.
		dynamic f = b ? cam.AddComponent<SmoothFollow_2>() : cam.AddComponent<SmoothFollow2>();
		f.target = Scene.Obj("Bike", root).transform;
		f.followBehind = !b;
		Scene.Load(root);
		Assert.True(checkController.gameObjectSelected == null && Log.Contains("55"));
		// On water the crate's collider becomes a trigger and the crate is gone by about 2.1 s. On
		// ground the crate remains.
		body.SendMessage("OnTriggerEnter2D", Scene.Add<BoxCollider2D>(b ? "waterTrigger" : "Ground"));
		if (b) Engine.KeyDown(KeyCode.Space);
		else e.SendMessage("OnTriggerEnter", Col("W", "Frontwheel"));
		foreach (float t in new[] { 0.9f, 3.8f })
		{
			// Each pass restarts the cube at y 1 moving up. It must still be there after t seconds
			// and back at (1,1,1) at rest 0.2 s later.
			c.transform.position = c.velocity = Vector3.up;
			Engine.Run(t);
			// The mine pieces get no Rigidbody before 1 s and have one by the second pass.
			Assert.True(c.transform.position == Vector3.up && !p.GetComponent<Rigidbody>() == (t < 1));
			Engine.Run(0.2f);
			Assert.Equal((Vector3.one, Vector3.zero), (c.transform.position, c.velocity));
			if (t > 1) continue;
			var r = p.GetComponent<Rigidbody>();
			// The pieces get mass 0.1, move toward negative z, and the Boom effect is spawned. The
			// effect is gone by about 2.1 s.
			Assert.True(r.mass == 0.1f && r.velocity.z < 0 && GameObject.Find("Boom(Clone)"));
			Engine.Run(0.8f);
			Assert.True(body.isTrigger == b && body.gameObject);
			Engine.Run(0.2f);
			Assert.True(b != body.gameObject && !GameObject.Find("Boom(Clone)"));
		}
		// The camera settles at (3,3,0) for SmoothFollow_2 ahead or at (0,3,-3) for SmoothFollow2
		// behind, and stays upright.
		Assert.True((cam.transform.position - (b ? new Vector3(3, 3, 0) : new Vector3(0, 3, -3))).magnitude < 0.01f && cam.transform.up.y > .5f);
	}
}
