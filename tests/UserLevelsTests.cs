/*
 * Exercises the user-level hub, the created and downloaded level lists, a level row and an older
 * click-driven menu. Scrolls starts each test: it resets shared state, saves the level-name
 * strings in PlayerPrefs, registers tile prefabs as resources and replaces the static root R under
 * which O and A build. Tests then wire more objects, call Scene.Load and compare active flags,
 * positions and the tiles that Tiles renders.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UserLevelsTests
{
	/// <summary>
	/// Replaced by every Scrolls call; O and A attach to whichever root the latest call made.
	/// </summary>
	static GameObject R;
	static GameObject O(string n, bool on = true) => Scene.Obj(n, R, on);
	static T A<T>(string n) where T : Component => Scene.Add<T>(n, R);

	// New scene, both lists, their tile prefabs and saved names; returns the holders (created, downloaded).
	static GameObject[] Scrolls()
	{
		Scene.Reset();
		PlayerPrefs.SetString("createulevels", "lvlA_ab");
		PlayerPrefs.SetString("ulevels", "d1");
		R = Scene.Root();
		foreach (var (n, t) in new[] { ("Createlvlgroup", typeof(prevCreated)), ("Downloadlevelsicon", typeof(prevDonloaded)) })
		{
			// Each prefab is made at the top level, outside R, and registered as a resource under
			// its own name.
			var p = Scene.Obj(n);
			p.AddComponent(t);
			Engine.AddResource(n, p);
		}
		return new[] { A<createlevelsscroll>("C").createbuttonsholder = O("CH"), A<downloadlevelsscroll>("D").downloadbuttonsholder = O("DH") };
	}

	/// <summary>
	/// Each child renders as name=levelName@x with up to two decimals, using prevDonloaded when
	/// there is no prevCreated; an empty holder gives "".
	/// </summary>
	static string Tiles(GameObject h) => string.Join(",", h.transform.Cast<Transform>().Select(t => t.name + "="
		+ (t.GetComponent<prevCreated>()?.levelName ?? t.GetComponent<prevDonloaded>().levelName) + "@" + t.position.x.ToString("0.##")));

	static UserLevels_BM Hub()
	{
		var u = A<UserLevels_BM>("UL");
		u.userLevelsPop = O("Pop", false);
		u.createPop1 = O("CP", false);
		u.downloadPop = O("DP", false);
		u.objectsType1 = new[] { O("T1") };
		u.objectsType2 = new[] { O("T2") };
		u.objectsType3 = new[] { O("T3") };
		u.scroll = A<Scrollbar>("S1");
		u.scroll2 = A<Scrollbar>("S2");
		u.menuScriptRef = A<Menu_BikeMaster>("Menu");
		u.menuScriptRef.menuPage = O("MP", false);
		u.menuScriptRef.menuSet = O("MS", false);
		u.woldselectionRef = A<SelectWorld_BM>("Worlds");
		u.woldselectionRef.worldPage = O("WP", false);
		return u;
	}

	[Fact]
	public void OpenAnimatesHub()
	{
		Scrolls();
		var u = Hub();
		Transform a = u.objectsType1[0].transform, b = u.objectsType2[0].transform, c = u.objectsType3[0].transform;
		u.scroll.value = u.scroll2.value = 0.8f;
		Menu_BikeMaster.IsMultiPlayer = true;
		Scene.Load(R);
		u.Open();
		Assert.True(u.userLevelsPop.activeSelf && !Menu_BikeMaster.IsMultiPlayer);
		// Opening sets T1 at y 1000, T2 at scale 0 and T3 at y -1000; the bars still read 0.8 at
		// 0.4 s, and by 1.6 s all are at rest.
		Assert.Equal(new Vector3(0, 1000, 0), a.position);
		Assert.Equal(Vector3.zero, b.localScale);
		Assert.Equal(new Vector3(0, -1000, 0), c.position);
		Engine.Run(0.4f);
		Assert.Equal(0.8f, u.scroll.value);
		Engine.Run(1.2f);
		Assert.Equal(0f, u.scroll.value + u.scroll2.value);
		Assert.Equal(Vector3.zero, a.position + c.position);
		Assert.Equal(Vector3.one, b.localScale);
		Assert.Empty(Scene.Thrown);
	}

	[Theory]
	[InlineData("Close", -1)]
	[InlineData("OpenMenu", 0)]
	[InlineData("OpenWorldSelection", 1)]
	[InlineData("OpenCreatedLvlPop", 2)]
	[InlineData("OpenDownloadedLevels", 3)]
	public void HubButtons(string button, int shown)
	{
		var h = Scrolls();
		var u = Hub();
		Menu_BikeMaster.iAmIn = "LevelSelection";
		Scene.Load(R);
		u.userLevelsPop.SetActive(true);
		// SendMessage calls the method by name; shown -1 means every page, the hub included, ends
		// hidden.
		u.SendMessage(button);
		var pages = new[] { u.menuScriptRef.menuPage, u.woldselectionRef.worldPage, u.createPop1, u.downloadPop, u.userLevelsPop };
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == shown, pages[i].activeSelf);
		Assert.Equal(shown == 0, u.menuScriptRef.menuSet.activeSelf);
		Assert.Equal(shown == 0 ? "menu" : "LevelSelection", Menu_BikeMaster.iAmIn);
		// Only the opened list fills: the saved "lvlA_ab" gives one tile, tile1 for lvlA at x
		// 0.01.
		Assert.Equal(shown == 2 ? "tile1=lvlA@0.01" : "", Tiles(h[0]));
		Assert.Equal(shown == 3 ? "tile1=d1@0.01" : "", Tiles(h[1]));
		Assert.Empty(Scene.Thrown);
	}

	[Theory]
	[InlineData(0, "lvlA_ab_lvlC", "tile1=lvlA@0.01,tile3=lvlC@0.39")]
	[InlineData(1, "d1_d2", "tile1=d1@0.01,tile2=d2@0.2")]
	[InlineData(1, "", "")]
	public void ListTiles(int list, string saved, string tiles)
	{
		var h = Scrolls();
		PlayerPrefs.SetString(list == 0 ? "createulevels" : "ulevels", saved);
		Scene.Load(R);
		if (list == 0)
			createlevelsscroll.mee.setCreatedItems();
		else
			downloadlevelsscroll.mee.setDownloadedItems();
		// Worked row: "lvlA_ab_lvlC" yields tile1=lvlA and tile3=lvlC with no tile2, while ""
		// yields no tiles.
		Assert.Equal(tiles, Tiles(h[list]));
	}

	[Theory]
	[InlineData("", false)]
	[InlineData("x_lvl7", true)]
	public void RowFills(string played, bool tick)
	{
		Scrolls();
		PlayerPrefs.SetString("iplayedtheselevels", played);
		var row = A<UserLevel_BM>("Row");
		row.Name = A<Text>("Name");
		row.Code = A<Text>("Code");
		row.totalPlays = A<Text>("Plays");
		row.tick = O("Tick", false);
		Scene.Load(R);
		row.TimeMsg(new LVO { levelname = "lvl7", uname = "Ann", played = 3 });
		Assert.Equal("lvl7|Ann|Plays   3", row.Code.text + "|" + row.Name.text + "|" + row.totalPlays.text);
		Assert.Equal(tick, row.tick.activeSelf);
		string log = "";
		// Listens only around LoadThisLevel; the logged text must contain playlevel followed by
		// the uploader name.
		Application.LogCallback f = (t, s, y) => log += t + "|";
		Application.logMessageReceived += f;
		row.LoadThisLevel();
		Application.logMessageReceived -= f;
		Assert.Contains("playlevelAnn|", log);
	}

	// Clicks: 0 close, 1 Download, 2 create, 3 next tabs, 4 previous tabs. State: popups up: menu, user, download,
	// create; flag; tiles downloaded, created; Group1 x, Group2 x and alpha. The first three buttons are on the user popup.
	[Theory]
	[InlineData(true, "0", "1,0,0,0,0,0,0,0.13,1.19,0")]
	[InlineData(true, "1", "0,0,1,0,0,1,0,0.13,1.19,0")]
	[InlineData(true, "2", "0,0,0,1,0,0,1,0.13,1.19,0")]
	[InlineData(true, "3", "0,1,0,0,1,0,0,-1,0.13,1")]
	[InlineData(true, "34", "0,1,0,0,1,0,0,0.13,1.19,0")]
	[InlineData(false, "0123", "0,0,0,0,0,0,0,0.13,1.19,0")]
	public void OldMenuButtons(bool up, string clicks, string state)
	{
		var h = Scrolls();
		var cam = O("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var gl = cam.AddComponent<GUILayer>();
		var kran = cam.AddComponent<camControlKran>();
		A<UserlvlBtns>("Btns");
		var vm = A<Menu_Vallavex>("Menus");
		// Popups at y 0 count as up and those at y -1 as down; only U starts up, and only when up
		// is true.
		GameObject[] p = { vm.menuPopup = O("M"), vm.userlvlPopup = O("U"), vm.downloadlvlPopup = O("D"), vm.createlvlPopup = O("C") };
		foreach (var o in p)
			o.transform.position = new Vector3(0, o == p[1] && up ? 0 : -1);
		var names = new[] { "uselvlpopupclose", "Download", "create", "nextDownTabs", "prevDownTabs", "downTab1", "Group2" };
		GUITexture g2 = null; // the last one made: Group2
		for (int i = 0; i < 7; i++)
		{
			// The first three textures are children of U, the rest sit under R; Group2 is made
			// last, so g2 ends as Group2.
			g2 = Scene.Add<GUITexture>(names[i], i < 3 ? p[1] : R);
			// Textures 0 to 5 sit at x 0.1 times their index; Group2 starts at x 1.19058, printed
			// as 1.19.
			g2.transform.localPosition = new Vector3(i < 6 ? 0.1f * i : 1.19058f, 0.1f);
			g2.pixelInset = new Rect { width = 50, height = 50 };
		}
		var g1 = O("Group1").transform;
		g1.position = new Vector3(0.1282493f, 0.5f);
		Scene.Load(R);
		Engine.Run(1f);
		foreach (char c in clicks)
		{
			// Click digit c presses at x 128c + 10, y 80; for example "3" presses at 394, 80.
			Engine.MouseDown(new Vector3(128 * (c - '0') + 10, 80));
			Engine.Run(1f);
		}
		// A popup counts as up when y > -0.5; h.Reverse puts the downloaded tile count before the
		// created one.
		var s = p.Select(o => o.transform.position.y > -.5f ? 1 : 0).Concat(new[] { Menu_Vallavex.InUserlvlActive ? 1 : 0 }).Concat(h.Reverse().Select(o => o.transform.Cast<Transform>().Count()));
		// Worked row "3": Group1 moves to x -1 while Group2 takes x 0.13 with alpha 1; after "34"
		// both are back.
		Assert.Equal(state, string.Join(",", s) + "," + string.Join(",", new[] { g1.position.x, g2.transform.position.x, g2.color.a }.Select(v => v.ToString("0.##"))));
		// Reads camControlKran's private gl field by reflection to check it holds the camera's
		// GUILayer.
		Assert.Same(gl, typeof(camControlKran).GetField("gl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kran));
		Assert.Empty(Scene.Thrown);
	}
}
