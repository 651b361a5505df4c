/*
 * Exercises the garage, which is the upgrade page plus its controller, on a menu scene built in
 * code. Open resets state, saves the first n bikes as bought and wires the page, controller, bike
 * preview, level selection and store together. Fill and Make then supply every remaining empty
 * engine field, and Open can optionally open the page. Each test drives the page or controller,
 * advances engine time with Run, and checks camera positions, active objects, saved locks and log
 * lines. Dispose asserts that nothing was thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
using PM = PlayerPrefManager;

public class GarageTests : IDisposable
{
	static readonly List<string> Log = new List<string>();
	/// <summary>
	/// The static constructor subscribes once for the whole test class, and only the message text
	/// of each log entry is kept. Open clears the list, so each test sees only its own calls for
	/// ads, share and toasts.
	/// </summary>
	static GarageTests() { Application.logMessageReceived += (t, s, y) => Log.Add(t); }
	public void Dispose() => Empty(Scene.Thrown);

	UpgradePage_BikeMaster p; UpgradeController_BM c; BikeUpgrade_Menu m; StoreButtonHandler sb;
	GameObject cam, bike, store, lp;
	/// <summary>
	/// This counter is shared by every Make call and is never reset here, so each new object sits
	/// one unit further along x than the last.
	/// </summary>
	static int k;

	// Wires unset public engine fields (arrays: 10 items) to new objects, as a scene file does.
	static void Fill(Component c)
	{
		// A field qualifies when it is null or an empty array, and its type or element type is in
		// a namespace starting with Unity. A null value is swapped for an empty int array only so
		// the pattern can match. A field already holding an object or a non-empty array is left as
		// it is.
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if ((f.GetValue(c) ?? new int[0]) is Array { Length: 0 } && ((f.FieldType.GetElementType() ?? f.FieldType).Namespace ?? "").StartsWith("Unity"))
				f.SetValue(c, Make(f.FieldType, c.gameObject));
	}
	/// <summary>
	/// Builds a value recursively. An array type becomes ten elements made the same way, and a
	/// Sprite is created bare. Any other type gets a new child object under par, and the method
	/// returns that object, its Transform, or a newly added component of the type.
	/// </summary>
	static object Make(Type t, GameObject par)
	{
		Type e = t.GetElementType();
		if (e != null) { var a = Array.CreateInstance(e, 10); for (int i = 0; i < 10; i++) a.SetValue(Make(e, par), i); return a; }
		if (t == typeof(Sprite)) return new Sprite();
		var o = Scene.Obj(t.Name, par);
		// The counter is pre-incremented, so the first object sits at x = 1 and the next at x = 2.
		// This keeps camera markers apart, so a position check can tell which marker the camera
		// reached.
		o.transform.position = Vector3.right * ++k;
		// A Button gets an Image here so that its image property has a target for the sprite
		// checks.
		if (t == typeof(Button)) o.AddComponent<Image>();
		return t == typeof(GameObject) ? o : t == typeof(Transform) ? o.transform : o.AddComponent(t);
	}
	static void Run(float s) => Engine.Run(s);
	static bool On(GameObject o) => o.activeSelf;
	/// <summary>
	/// Reads the ten saved bike locks with a default of 1: 0 means bought and 1 means locked,
	/// matching what Open writes.
	/// </summary>
	static int Lock(int i) => PM.getIntArrayVal(PM.bikesUnlocked, 1, 10)[i];
	static string Done => PlayerPrefs.GetString(PM.AllbikesDone);

	// The menu scene with n bikes bought, then (open) the garage opened.
	void Open(int n = 0, bool open = true)
	{
		Scene.Reset(); Log.Clear();
		// For n = 4 this saves 0,0,0,0,1,1,1,1,1,1, so items 1 to 4 are bought and the rest are
		// locked.
		PM.setIntArrayVal(PM.bikesUnlocked, Enumerable.Range(0, 10).Select(i => i < n ? 0 : 1).ToArray());
		// These statics outlive a test, so they are cleared before each scene is built.
		UpgradePage_BikeMaster.bikeUpgradeVisits = 0; StaticVariables._SceneToLoad = "";
		var r = Scene.Root(); Scene.Ads(r);
		sb = Scene.Add<StoreButtonHandler>("SB", r);
		var menu = Scene.Add<Menu_BikeMaster>("Menu", r);
		cam = Scene.Obj("Cam", r); cam.tag = "MainCamera"; cam.AddComponent<Camera>();
		bike = Scene.Obj("Bike", r); bike.transform.position = Vector3.up * .8f;
		bike.AddComponent<ObjectOrbitRotator>().enabled = false;
		m = bike.AddComponent<BikeUpgrade_Menu>();
		lp = Scene.Obj("Lvl", r, false);
		var ls = lp.AddComponent<LevelSelection_BikeMaster>(); ls.objs = new[] { lp }; ls.myCamera = cam;
		store = Scene.Obj("Store", r, false);
		var sp = store.AddComponent<StorePage_BM>(); sp.itemsTxt = new Text[1];
		var g = Scene.Obj("Garage", r);
		p = g.AddComponent<UpgradePage_BikeMaster>(); c = g.AddComponent<UpgradeController_BM>();
		p.lvlSelctionScript = ls; p.menuScriptRef = menu; p.upgradeCtrScriptRef = c; p.bikeObjectRef = p.MyBike = bike; p.myCamera = cam;
		// The 3 here is the count the Price test expects in the video text for item 2.
		c.bikeUpgradeRef = m; c.upgradePageRef = p; c.storePageRef = sp; c.array_iwatchVideoCount = new[] { 0, 3 };
		// Five categories get ten sprites each. Category checks that the chosen category's first
		// sprite ends up on the first type button.
		c.buttonSkins = Enumerable.Range(0, 5).Select(x => new UpgradeController_BM.TypeSkins { skins = (Sprite[])Make(typeof(Sprite[]), g) }).ToArray();
		foreach (Component x in new Component[] { sb, menu, m, ls, sp, p, c }) Fill(x);
		// These objects are hidden after filling, so later checks show what opening the page
		// itself switched on.
		foreach (var x in new[] { menu.menuSet, p.set2, p.bikeUpgradeEffect, c.coinshare_pop }) x.SetActive(false);
		Scene.Load(r);
		// One frame after Open lets per-frame updates run before the test inspects state.
		if (open) { p.Open(); Engine.Frame(); }
	}

	[Fact]
	public void OpenAndLeave()
	{
		// Records the first panel's resting place before any open. After a half-finished open, a
		// close and a full reopen, the panel must be back there.
		Open(0, false); var y = p.objectsType1[0].transform.position;
		p.Open(); Run(2.1f);
		// After 2.1 s the camera must stand on the last of Make's ten upgrade points.
		Equal(p.Mypoints_Upgrade[9].transform.position, cam.transform.position);
		True(On(p.gameObject) && On(p.set2) && On(p.menuScriptRef.menuSet) && !On(p.set1));
		True(On(m.bikes[0]) && On(m.pants[0]) && !On(m.bikes[1]) && BikeUpgrade.current_pant == 1);
		True(c._NameTxt.text == "SpeedRay Pack" && Menu_BikeMaster.iAmIn == "upgrade" && On(c.nxtBtn) && !On(c.PrevBtn));
		p.OpenLvlSelection();
		True(On(p.set1) && On(lp) && !On(p.gameObject) && !On(p.set2));
		Equal(p.lvlSelctionScript.Mypoints[6].transform.position, cam.transform.position);
		p.Open();
		// Open(0, false) left the count at 0, so the two opens in this test give 2.
		Equal(2, UpgradePage_BikeMaster.bikeUpgradeVisits);
		Run(.5f); p.Close(); p.Open(); Run(2f);
		Equal(y, p.objectsType1[0].transform.position);
	}

	[Fact]
	public void BikeTurnsWhileOpen()
	{
		Func<float> y = () => bike.transform.eulerAngles.y;
		Open(); Run(1.5f);
		float a = y();
		Run(1f);
		// Once the turn is steady, one more second adds 30 degrees of yaw, checked to 1 decimal
		// place. After Close, the angle must hold to 3 places.
		Equal(30f, y() - a, 1);
		p.Close(); a = y();
		Run(1f);
		Equal(a, y(), 3);
	}

	[Fact]
	public void ChooseBike()
	{
		Open(); c.SelectCategory("Bike"); c.chooseItem(3);
		Equal("LT Bumbleray", c._NameTxt.text);
		// Item numbers are 1-based: item 3 shows bikes[2] and stores current_bike 3. Its first
		// three spec images use specsSkins entries 2, 4 and 3.
		Equal(new[] { 2, 4, 3 }, c.specsArray.Take(3).Select(s => Array.IndexOf(c.specsSkins, s.overrideSprite)));
		True(On(m.bikes[2]) && !On(m.bikes[0]) && On(m.helmets[0]) && !c.typeButtons[2].interactable && BikeUpgrade.current_bike == 3 && BikeUpgrade.current_helmet == 1);
	}

	// pt: trouser, helmet, pant, upgrade camera.
	[Theory]
	[InlineData("Bike", 0, 3, true)]
	[InlineData("Jersey", 1, 0, false)]
	[InlineData("Helmet", 2, 1, false)]
	[InlineData("Pants", 3, 2, false)]
	[InlineData("Pack", 4, 3, true)]
	public void Category(string name, int i, int pt, bool details)
	{
		Open(); Run(2f);
		c.SelectCategory(name); Run(1.1f);
		// After 1.1 s the camera sits on the category's marker. Bike and Pack share the upgrade
		// camera, and only those two show the bike details.
		Equal(new[] { p.trouserCamPos, p.helmetPos, p.pantCamPos, p.upgradeCamPos }[pt].position, cam.transform.position);
		Equal(details, On(c.bikeDetails));
		// The chosen category's button is disabled, while the next one (wrapping from 4 to 0)
		// stays clickable.
		True(!c.buttons[i].interactable && c.buttons[(i + 1) % 5].interactable);
		Same(c.buttonSkins[i].skins[0], c.typeButtons[0].image.overrideSprite);
	}

	// Items 2 (videos), 3 (share), 5 (coins) locked.
	[Theory]
	[InlineData(1, "Continue")]
	[InlineData(2, "Watch Video")]
	[InlineData(3, "Share")]
	[InlineData(5, "30000")]
	public void Price(int item, string text)
	{
		Open(); c.chooseItem(item);
		bool price = item == 5;
		Equal(text, c.itemPriceTxt2.text);
		Equal(price, On(c.coinImg));
		Equal(item == 2, c.mtext_videoCount.text == "3");
		// A share item shows the share sprite. Other items use plyButtonsSkins[1] when priced in
		// coins and [0] otherwise. Locked coin item 5 is not worn, so current_pant stays 1.
		Same(item == 3 ? c.msprite_Share : c.plyButtonsSkins[price ? 1 : 0], c.playButton.image.overrideSprite);
		Equal(price ? 1 : item, BikeUpgrade.current_pant);
	}

	[Theory]
	[InlineData(0, true, 2, true, true)]
	[InlineData(8, true, 9, true, true)]
	[InlineData(2, false, 1, true, false)]
	public void Step(int n, bool next, int item, bool nx, bool pv)
	{
		// Expected results: with 0 bought, two Next presses show item 2. With 8 bought they show
		// item 9 with both arrows. With 2 bought, two Prev presses reach item 1, where the Prev
		// arrow hides.
		Open(n);
		for (int i = 0; i < 2; i++)
			if (next) c.NextItem(); else c.PrevItem();
		Run(0.5f);
		True(On(m.bikes[item - 1]) && nx == On(c.nxtBtn) && pv == On(c.PrevBtn));
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 5)]
	public void Go(bool wc, int item)
	{
		Open(); c.chooseItem(item); LevelSelection_BikeMaster.SelectedLevel = 3;
		if (wc) p.GotoLvlFromWC(); else p.GotoLevel();
		// SelectedLevel 3 becomes levelToLoad 2, a 0-based index, and both routes go through the
		// loading scene to the game.
		True(LevelsManager.levelToLoad == 2 && StaticVariables._SceneToLoad == "Game_Main" && Application.loadedLevelName == "LoadingScene");
	}

	// Play on a locked item: coins, videos (3 needed) or a share unlock it.
	[Theory]
	[InlineData(5, 30000, 0, true, "Continue")]
	[InlineData(5, 29999, 0, false, "30000")]
	[InlineData(2, 0, 1, false, "Watch Video")]
	[InlineData(2, 0, 2, true, "Continue")]
	[InlineData(3, 0, 0, true, "Continue")]
	public void Unlock(int item, int coins, int videos, bool ok, string text)
	{
		// Bike_2 holds the saved video count for item 2. With 1 saved it stays locked and with 2
		// saved it unlocks, so the play itself counts toward the 3 needed.
		Open(); StoreManager.AddCoins(coins); PlayerPrefs.SetInt("Bike_2", videos);
		c.SelectCategory("Bike"); c.chooseItem(item); p.GotoLevel(); Run(0.4f);
		// Share unlocks item 3, which is bike index 2, straight away and logs the request.
		if (item == 3) True(Lock(2) == 1 && Log.Contains("Share: share requested"));
		Run(0.2f);
		// Only coin item 5 charges 30000 and shows the toast. With too few coins the store opens
		// instead, and no level loads in any case.
		bool buy = ok && item > 3;
		True(Lock(item - 1) == (ok ? 0 : 1) && text == c.itemPriceTxt2.text && Application.loadedLevelName == "");
		Equal(buy ? coins - 30000 : coins, StoreManager.GetCoins());
		Equal(buy, Log.Contains("Ads: toast \"Bike Bought Successfully\""));
		Equal(item > 3 && !ok, On(store));
	}

	[Fact]
	public void SecondBikeAndAll()
	{
		Open(); c.buy2ndBike();
		// The second bike unlocks at once, and the share pop-up appears between 0.9 and 1.1 s
		// later.
		True(Lock(1) == 0 && !On(c.BuyAlert));
		Run(0.9f); False(On(c.coinshare_pop));
		Run(0.2f); True(On(c.coinshare_pop));
		c.CloseSharepop(); False(On(c.coinshare_pop));
		c.unlockAll_bikeyes();
		// Unlock-all saves the first nine bikes as bought, leaves the tenth locked, and sets the
		// done flag.
		True(PlayerPrefs.GetString(PM.bikesUnlocked) == "0,0,0,0,0,0,0,0,0,1" && Done == "true");
	}

	// how: 8/9 bought at open; 0/1: store purchase unpaid/paid; 2: UnlockBikes.
	[Theory]
	[InlineData(8, false)]
	[InlineData(9, true)]
	[InlineData(0, false)]
	[InlineData(1, true)]
	[InlineData(2, true)]
	public void AllBikes(int how, bool all)
	{
		// how above 2 buys that many bikes before opening. Below 2 it takes the store path, where
		// the purchaser answers paid only for 1.
		Open(how > 2 ? how : 0); Run(0.3f);
		Purchaser.AnswerPaid = how == 1;
		if (how < 2) p.StoreUnlockBikes();
		if (how == 2) p.UnlockBikes();
		// A full unlock covers bike indexes up to 8, and the tenth stays locked in every case.
		// With 9 already bought, opening alone sets the done flag. The unlock button and offer
		// object stay only while bikes are missing.
		True(Lock(8) == (all ? 0 : 1) && Lock(9) == 1 && Done == (all ? "true" : ""));
		Equal(!all, On(sb.unlockBikesBtn));
		Equal(!all, On(p.objectsType2[2]));
	}

	// Bike 4 bought: helmet 5 bought for 300 and ridden, helmet 4 still for sale, jersey and pants 4 shown.
	[Fact]
	public void CategoryKeepsItsLocks()
	{
		Open(4); StoreManager.AddCoins(300);
		c.SelectCategory("Helmet"); c.chooseItem(5); p.GotoLevel(); p.GotoLevel();
		// The helmet purchase leaves the bike list untouched: index 3 is bought and index 4 is
		// locked. The first GotoLevel spends all 300 coins, and the second loads the level.
		True(Lock(3) == 0 && Lock(4) == 1 && StoreManager.GetCoins() == 0 && Application.loadedLevelName == "LoadingScene");
		c.chooseItem(4);
		Equal("250", c.itemPriceTxt2.text);
		c.SelectCategory("Jersey"); c.chooseItem(4);
		c.SelectCategory("Pants"); c.chooseItem(4);
		True(On(m.jackets[3]) && On(m.pants[3]) && !On(m.jackets[0]) && !On(m.pants[0]));
	}

	[Fact]
	public void AnimateBike()
	{
		Open(0, false); p.AnimateBikeObject(); Run(1f);
		// Within 1 s the bike drops to local y -4.2 and tilts. By 2.2 s it is back at its start
		// height of 0.8 and upright.
		Equal(-4.2f, bike.transform.localPosition.y, 2);
		NotEqual(Vector3.forward, bike.transform.rotation * Vector3.forward);
		Run(1.2f);
		Equal(0.8f, bike.transform.localPosition.y, 2);
		Equal(Vector3.forward, bike.transform.rotation * Vector3.forward);
	}
}
