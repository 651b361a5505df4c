/*
 * Builds the menu scene's level selection in code and checks its pages, level buttons and slider.
 * Build wires the menu, world page, level selection, rate page, a button prefab registered as
 * resource "Btn", the slider and the button creator. With garage set it also wires the upgrade
 * page and its controller. F fills every other empty engine field, and Up builds and then loads.
 * Tests mostly save unlock counts, load the root and drive pages or mouse input. They then check
 * active objects, camera placement, lock flags and stars.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
using static UnityEngine.Engine;
using P = PlayerPrefManager;
using LS = LevelSelection_BikeMaster;

public class LevelSelectTests
{
	GameObject r, cam; LS s; Menu_BikeMaster m; SelectWorld_BM w; LevelButtonsCreator_BM c; SliderControllerNew sl; SoundManager snd; UpgradePage_BikeMaster g;
	/// <summary>
	/// P6 is put on the page's seventh point and C0 is the camera's start, so camera checks can
	/// tell which of the two it reached.
	/// </summary>
	static Vector3 P6 = Vector3.back * 9, C0 = Vector3.up;
	/// <summary>
	/// Both worlds default to 1 unlocked, so W starts at 2 and reads 30 after everything unlocks
	/// (15 + 15).
	/// </summary>
	static int W => P.getIntVal(P.levels_Wa_Unlocked, 1) + P.getIntVal(P.levels_Wb_Unlocked, 1);
	static void Save(int a, int b) { P.setIntVal(P.levels_Wa_Unlocked, a); P.setIntVal(P.levels_Wb_Unlocked, b); }

	// Wires empty engine-typed fields (arrays of n) as a scene file does.
	static T F<T>(T c, bool on = true, int n = 3) where T : Component
	{
		// Public fields of the static type T are scanned. A field is skipped when its type lies
		// outside UnityEngine namespaces or it already holds a non-empty array or a live object.
		foreach (var f in typeof(T).GetFields())
		{
			var t = f.FieldType; var e = t.GetElementType() ?? t; var v = f.GetValue(c);
			if (!(e.Namespace ?? "").StartsWith("UnityEngine") || (v is System.Array a ? a.Length > 0 : v as Object != null)) continue;
			// A single field gets a one-element array, so the same loop serves both cases, and its
			// first element is what gets stored.
			var arr = System.Array.CreateInstance(e, t.IsArray ? n : 1);
			for (int i = 0; i < arr.Length; i++)
			{
				// Each value gets its own child object named after the field, created active or
				// inactive according to on.
				var o = Scene.Obj(f.Name, c.gameObject, on);
				object x = e == typeof(GameObject) ? o : e == typeof(Sprite) ? new Sprite() : e == typeof(Transform) ? o.transform : o.AddComponent(e);
				if (x is Selectable) o.AddComponent<Image>();
				arr.SetValue(x, i);
			}
			f.SetValue(c, t.IsArray ? arr : arr.GetValue(0));
		}
		return c;
	}

	void Up() { Build(); Scene.Load(r); }

	void Build(bool garage = false)
	{
		Scene.Reset();
		r = Scene.Root();
		Scene.Ads(r); snd = Scene.Sound(r);
		F(Scene.Add<StoreButtonHandler>("S", r));
		m = F(Scene.Add<Menu_BikeMaster>("M", r), false);
		w = F(Scene.Add<SelectWorld_BM>("W", r), false);
		cam = Scene.Obj("C", r); cam.transform.position = C0;
		var bike = Scene.Obj("B", r); bike.transform.position = Vector3.right;
		s = Scene.Add<LS>("L", r);
		s.myCamera = cam; s.MyBike = bike; s.menuScriptRef = m; w.levelSelectionRef = s;
		s.rateScriptRef = F(Scene.Add<RateUs_BM>("R", r), false);
		// Index 6 must exist because Open moves the camera there when the page is not opened from
		// the menu.
		F(s, true, 7).Mypoints[6].transform.position = P6;
		// The page objects start hidden, so the activation done by Open can be observed.
		foreach (var o in s.objs) o.SetActive(false);
		var p = Scene.Obj("Btn"); F(p.AddComponent<LevelSObject>()); AddResource("Btn", p);
		sl = Scene.Add<SliderControllerNew>("Sl", r);
		// maxLeft -70 is the left bound that SliderEasesBackInside expects the slider to settle
		// on.
		sl.Slider = sl.gameObject; sl.isReady = true; sl.maxLeft = -70;
		c = s.levelButtonsCreatorRef = Scene.Add<LevelButtonsCreator_BM>("Cr", r);
		c.buttonPrefab = p; c.slider = sl.transform; c.spacing = 5; c.sliderControlerRef = sl;
		// Fifteen of each array, one per level button.
		F(c, true, 15);
		if (!garage) return;
		g = s.upgradeScriptRef = Scene.Add<UpgradePage_BikeMaster>("G", r);
		g.myCamera = cam; g.MyBike = bike; g.menuScriptRef = m;
		F(g, true, 5).bikeObjectRef.AddComponent<ObjectOrbitRotator>();
		var u = F(g.gameObject.AddComponent<UpgradeController_BM>(), true, 5);
		u.bikeUpgradeRef = Scene.Add<BikeUpgrade_Menu>("MB", r);
		// Repeat shares a single TypeSkins instance across all five entries, each holding five
		// null sprites.
		u.buttonSkins = Enumerable.Repeat(new UpgradeController_BM.TypeSkins { skins = new Sprite[5] }, 5).ToArray();
	}

	[Fact]
	public void LoadSlidesInEndsDaily()
	{
		Build();
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		Transform a = s.objectsType1[0].transform, b = s.objectsType2[0].transform;
		Scene.Load(r);
		// Loading puts the first-type panel above y 90 and the second-type below -90, names the
		// page and ends the daily flag. One second later both panels sit at the origin.
		True(a.position.y > 90 && b.position.y < -90);
		Equal("LevelSelection", Menu_BikeMaster.iAmIn);
		False(DailyChallangePage_BM.isDailyChalLevelPlaying);
		Run(1);
		True(a.position == Vector3.zero && b.position == Vector3.zero);
	}

	[Theory, InlineData(1, 15, 1, "upgrade", false), InlineData(2, 15, 1, "menu", true), InlineData(2, 1, 15, "upgrade", false)]
	public void OpenShowsPage(int wo, int a, int b, string from, bool offer)
	{
		Build();
		SelectWorld_BM.selectedWorld = wo; Save(a, b);
		Scene.Load(r);
		Menu_BikeMaster.iAmIn = from;
		s.Open();
		All(s.objs, o => True(o.activeSelf));
		Equal(offer, s.objectsType1[2].activeSelf);
		// Opened from the menu, the camera stays at C0, otherwise it stays at P6. After one frame
		// it faces the bike at (1,0,0).
		Vector3 at = from == "menu" ? C0 : P6;
		Equal(at, cam.transform.position);
		Frame();
		Equal((Vector3.right - at).normalized, cam.transform.rotation * Vector3.forward);
		Empty(Scene.Thrown);
	}

	[Theory, InlineData(2, true), InlineData(3, false)]
	public void UpgradeOnlyIfUnlocked(int level, bool opens)
	{
		// Two levels are unlocked in world A, so selecting level 2 opens the garage, while level 3
		// keeps the level page.
		Build(true); Save(2, 1);
		Scene.Load(r);
		s.Open();
		LS.SelectedLevel = level;
		s.OpenUpgrade(); Run(1);
		Equal(opens, g.gameObject.activeSelf);
		Equal(!opens, s.objs[0].activeSelf);
		Equal(opens ? "upgrade" : "LevelSelection", Menu_BikeMaster.iAmIn);
		Empty(Scene.Thrown);
	}

	[Fact]
	public void UnlockAllRedrawsTiles()
	{
		Up(); Run(1);
		// The second tile starts locked with the default single level. After unlock all, the total
		// is 30, the offer hides and every tile is fully opaque.
		Equal(1, c.lvlButtons[1].isLock);
		s.unlockalllevels(); Frame();
		Equal(30, W);
		False(s.objectsType1[2].activeSelf);
		All(c.lvlButtons, b => Equal(1f, b.skin.color.a));
	}

	// The page open, the store closed.
	[Theory, InlineData(false, 2), InlineData(true, 30)]
	public void StoreBuysProduct0(bool paid, int n)
	{
		Up();
		Purchaser.AnswerPaid = paid;
		s.StoreLevlsunlock();
		// Unpaid leaves both worlds at their default of 1, a total of 2.
		Equal(n, W);
		Equal(paid, !s.objectsType1[2].activeSelf && c.lvlButtons.All(b => b.isLock == 0));
	}

	// 1 level select (as NextLevel asks), 2 the user levels hub, else the menu.
	[Theory, InlineData(0), InlineData(1), InlineData(2)]
	public void MenuSceneStartsOnPage(int page)
	{
		Build();
		var a = Scene.Add<AllMenuController_BikeMaster>("A", r);
		a.menuScriptRef = m; a.lvlSelectionScriptRef = s; a.userLevelsScriptRef = F(Scene.Add<UserLevels_BM>("U", r), false);
		AllMenuController_BikeMaster.startwithPage = page;
		Scene.Load(r);
		// Only the chosen page's root is active, and the static page choice returns to 0 after
		// loading.
		Equal(new[] { page == 0, page == 1, page == 2 }, new[] { m.menuPage, s.objs[0], a.userLevelsScriptRef.userLevelsPop }.Select(o => o.activeSelf));
		Equal(0, AllMenuController_BikeMaster.startwithPage);
		Empty(Scene.Thrown);
	}

	[Fact]
	public void ShowRatingOpensRatePage()
	{
		Up();
		s.showrating();
		True(s.rateScriptRef.ratePage.activeSelf);
		Equal("Rate to support", s.rateScriptRef.messageText.text);
	}

	[Theory, InlineData("OpenMenu"), InlineData("OpenWorldSelection")]
	public void BackClosesToMenu(string to)
	{
		Up();
		s.Open(); s.SendMessage(to);
		// Both messages hide every level-selection object and return to the menu.
		All(s.objs, o => False(o.activeSelf));
		True(m.menuPage.activeSelf && m.menuSet.activeSelf);
		Equal("menu", Menu_BikeMaster.iAmIn);
		Empty(Scene.Thrown);
	}

	// Drawn for world 1, then the world chosen on the world page.
	[Theory, InlineData(1, 3), InlineData(2, 5), InlineData(3, 3)]
	public void ButtonsLockAboveUnlocked(int wo, int n)
	{
		// Three levels are saved for world A and five for world B. World 3 is expected to lock
		// like world A, above 3.
		Build(); Save(3, 5);
		Scene.Load(r); Run(1);
		// The flag is set opposite to the expected result, so the check shows that selecting the
		// world sets it, true only for world 3 and above.
		Menu_BikeMaster.IsMultiPlayer = wo < 3;
		w.Open(); w.SelectWorld(wo); Frame();
		True(SelectWorld_BM.selectedWorld == wo && Menu_BikeMaster.IsMultiPlayer == wo > 2 && !w.worldPage.activeSelf && s.objs[0].activeSelf);
		var b = c.lvlButtons;
		for (int i = 0; i < 15; i++)
		{
			// Tiles are 5 units apart, use sprite i, and lock from index n on, with locked tiles
			// at alpha 0.3.
			Equal(Vector3.right * 5 * i, b[i].transform.localPosition);
			Same(c._sprits[i], b[i].skin.sprite);
			Equal(i < n ? 0 : 1, b[i].isLock);
			Equal(i < n ? 1f : 0.3f, b[i].skin.color.a, 3);
		}
	}

	[Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
	public void StarsFromSavedKeys(int k)
	{
		Build();
		PlayerPrefs.SetInt(StoreManager.KeysAccheivedInLevel[2], k);
		Scene.Load(r); Frame();
		var b = c.lvlButtons[1];
		// Keys saved at index 2 light the second tile's stars, one per key up to three, while the
		// first tile's stars stay off.
		Equal(new[] { k > 0, k > 1, k > 2, false }, new[] { b.star1.activeSelf, b.star2.activeSelf, b.star3.activeSelf, c.lvlButtons[0].star1.activeSelf });
	}

	[Theory, InlineData(-500, true), InlineData(-25, false)]
	public void DragSelectsLevel(int dx, bool hold)
	{
		Up(); Run(1);
		// The long drag of -500 is held an extra frame and the short one of -25 is released at
		// once. Both must settle on level 2 with the slider at x -5.3.
		Vector3 x = new Vector3(600, 300, 0), y = x + Vector3.right * dx;
		MouseDown(x); Frame();
		MouseMove(y); Frame();
		if (hold) Frame();
		MouseUp(y); Run(3);
		Equal(-5.3f, sl.transform.position.x, 2);
		Equal(2, LS.SelectedLevel);
		// The selected tile grows to 1.5 while the others stay at 1, and the first clip of the
		// first set plays.
		Equal(1.5f, c.lvlButtons[1].transform.localScale.x, 2);
		Equal(1f, c.lvlButtons[0].transform.localScale.x, 2);
		Same(snd.clips1[0], snd.source1.clip);
		sl.gameObject.SetActive(false);
		// Disabling the slider returns it to local zero.
		Equal(Vector3.zero, sl.transform.localPosition);
		Empty(Scene.Thrown);
	}

	[Theory, InlineData(3f, 0f), InlineData(-75f, -70f)]
	public void SliderEasesBackInside(float from, float to)
	{
		Build();
		sl.transform.position = Vector3.right * from;
		Scene.Load(r); Run(0.1f);
		// Whether it starts right of 0 or left of -70, the slider is still more than 0.5 from the
		// bound after 0.1 s and sits on it by 2.1 s.
		True(Mathf.Abs(sl.transform.position.x - to) > 0.5f);
		Run(2);
		Equal(to, sl.transform.position.x, 2);
	}

	[Theory, InlineData(0f), InlineData(1f)]
	public void MenuAndWorldOpen(float d)
	{
		Up();
		m.Open(d);
		// With no delay the menu page shows at once; with 1 s it shows only after the delay.
		Equal(d == 0, m.menuPage.activeSelf);
		Run(d);
		True(m.menuPage.activeSelf && m.menuSet.activeSelf);
		Equal("menu", Menu_BikeMaster.iAmIn);
		w.Open();
		True(w.worldPage.activeSelf);
	}

	[Fact]
	public void MenuRateAndSignIn()
	{
		Up();
		var b = BtnAct_AdsRelated.myScript;
		m.rateButton.SetActive(true);
		m.CheckRateButton();
		True(m.rateButton.activeSelf);
		b.Call_RateGame();
		// The rate button stays visible until Call_RateGame hides it, and authenticating leaves
		// the signed-out skin on the sign-in button.
		False(m.rateButton.activeSelf);
		b.Call_Authenticate();
		Same(m.signedOutSkin, m.signInButton.sprite);
	}

	[Fact]
	public void LoginAnimatesIn()
	{
		Scene.Reset(); r = Scene.Root();
		var p = F(Scene.Obj("Li", r, false).AddComponent<logInPage_BM>(), true, 2);
		var img = p.objectsType3[0].AddComponent<Image>();
		Scene.Load(r); p.Open();
		Transform a = p.objectsType1[0].transform, b = p.objectsType2[0].transform, t = p.objectsType2[1].transform;
		// On open, the first panel starts at y 1000 with the image transparent. At 0.6 s the first
		// second-type object is growing while the other has not started. By 2.6 s all of them are
		// in place.
		Equal(1000f, a.position.y);
		Equal(0f, img.color.a);
		Run(0.6f);
		True(b.localScale.x > 0 && t.localScale == Vector3.zero);
		Run(2);
		Equal(Vector3.zero, a.position);
		Equal(Vector3.one, t.localScale);
		Equal(1f, img.color.a);
		p.Close();
		False(p.gameObject.activeSelf);
	}
}
