/*
 * Drives the store page, the ad and button managers, the menu ad and the analytics handlers in a
 * hand-wired scene, then checks UI activity, PlayerPrefs, coins and logged text. A static listener
 * copies every log message into Log, which Has and Count search by substring. Build resets Scene
 * state and Log, wires the page under the inactive root, runs an optional callback for extra
 * objects, calls Load, and only then switches the platform to Android.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;
using static UnityEngine.Engine;
using static Xunit.Assert;
using F = FirebaseAnalyticsHandler;
using P = PlayerPrefManager;
using A = AchievementUnlockHandler;

public class StoreTests
{
	static readonly System.Collections.Generic.List<string> Log = new();
	/// <summary>
	/// Subscribed once per process for every log type; each test clears it first, so searches see
	/// only that test's messages.
	/// </summary>
	static StoreTests() { Application.logMessageReceived += (t, _, k) => Log.Add(t); }
	static bool Has(string s) => Count(s) > 0;
	static int Count(string s) => Log.Count(l => l.Contains(s));
	static MyAdsManager My => MyAdsManager.myScript;
	static BtnAct_AdsRelated Btn => BtnAct_AdsRelated.myScript;
	static int Coins => StoreManager.GetCoins();
	/// <summary>
	/// Sets levels_Wa_Unlocked to 15 and AllbikesDone to "true", the state the prompt tests treat
	/// as all bought.
	/// </summary>
	static void Bought() { P.setIntVal(P.levels_Wa_Unlocked, 15); PlayerPrefs.SetString(P.AllbikesDone, "true"); }
	AdsManager ads; StorePage_BM s; Menu_BikeMaster menu; GameObject[] b = new GameObject[7];
	/// <summary>
	/// One digit per offer object O0 to O6, 1 when active; "0110000" means only O1 and O2 are
	/// shown.
	/// </summary>
	string Offers => string.Concat(b.Select(o => o.activeSelf ? 1 : 0));
	bool On(int i) => s.prvNxtBtns[i].gameObject.activeSelf;
	float X => s.Slider.transform.localPosition.x;

	/// <summary>
	/// The platform is switched after Load, so components waking at Load still see the default
	/// platform.
	/// </summary>
	void Build(bool android = false, Action<GameObject> more = null)
	{
		Scene.Reset(); Log.Clear();
		var r = Root();
		ads = Ads(r);
		ads.discountDescription = "50%";
		ads.productIds = new[] { new ProductID { id = "p0" }, new ProductID { id = "p1" } };
		menu = Add<Menu_BikeMaster>("M", r);
		menu.menuPage = Obj("MP", r, false); menu.menuSet = Obj("MS", r, false);
		menu.rateButton = Obj("RB", r); menu.signInButton = Add<Image>("SI", r);
		menu.signedOutSkin = new Sprite();
		var p = Obj("Store", r, false);
		p.transform.localPosition = Vector3.up * 900;
		s = p.AddComponent<StorePage_BM>();
		s.isStore = true; s.blurBg = Obj("Blur", r, false); s.Slider = Obj("Sl", p);
		s.itemsTxt = new[] { Add<Text>("T0", p), Add<Text>("T1", p) };
		// Sets fields storeBtn_1 to storeBtn_7 by reflection, keeping object O i in b[i] for
		// Offers.
		for (int i = 0; i < 7; i++) typeof(StorePage_BM).GetField("storeBtn_" + (i + 1)).SetValue(s, b[i] = Obj("O" + i, p));
		s.pagePoses = Two(p); s.prvNxtBtns = Two(p);
		s.pagePoses[1].localPosition = new Vector3(-1000, 0, 0);
		var h = Add<StoreButtonHandler>("H", r);
		h.unlockLevelsBtn = b[0]; h.unlockBikesBtn = b[1]; h.unlockAllBtn = b[2];
		more?.Invoke(r);
		Load(r);
		if (android) Application.platform = RuntimePlatform.Android;
	}

	static Transform[] Two(GameObject p) => new[] { Obj("A", p).transform, Obj("B", p).transform };
	void Open() { s.Open(); Run(1); }

	[Fact]
	public void OpenPricesOffersPagesBuy()
	{
		// The price is saved under p0 before opening so the first item text reads "$1"; levels are
		// unlocked through the handler before the page opens.
		Build(); PlayerPrefs.SetString("p0", "$1"); StoreButtonHandler.instance.UnlockLevels();
		Open();
		Equal("$1Buy", s.itemsTxt[0].text + s.itemsTxt[1].text);
		Equal("0110000", Offers);
		True(s.blurBg.activeSelf && On(1) && !On(0) && s.transform.localPosition.y == 0);
		s.gotoPage(1); Run(1);
		Equal("0001110", Offers);
		True(On(0) && !On(1) && X == -1000);
		s.gotoPage(0); Run(1);
		Equal("1110000", Offers);
		Equal(0, X);
		// With Purchaser.AnswerPaid false after Reset, the expected result is an empty
		// AllbikesDone string followed by 500 coins.
		s.BuyItem(-1); s.BuyItem(1); Frame();
		Equal("500", PlayerPrefs.GetString(P.AllbikesDone) + My.Get_Coins());
		True(Has("toast \"Congratulations you got 500 Coins..\""));
		Empty(Thrown);
	}

	[Theory, InlineData("menu", true), InlineData("upgrade", false)]
	public void CloseHidesStore(string from, bool toMenu)
	{
		Build(); Open();
		// Set after opening; from "menu" the menu page and menu set are expected back, from
		// "upgrade" they stay hidden.
		Menu_BikeMaster.iAmIn = from;
		s.Close(); Run(1);
		False(s.gameObject.activeSelf || s.blurBg.activeSelf || StorePage_BM.Instance);
		Equal(toMenu, menu.menuPage.activeSelf && menu.menuSet.activeSelf);
	}

	// got: unlock offers left shown; open: bought in the store page, else via StoreButtonHandler.
	[Theory, InlineData(0, "011", 0, true), InlineData(0, "011", 0, false), InlineData(1, "101", 0, true), InlineData(1, "101", 0, false),
	 InlineData(2, "000", 0, true), InlineData(9, "000", 0, false), InlineData(3, "111", 5000, true), InlineData(4, "111", 12000, true),
	 InlineData(5, "111", 30000, true), InlineData(6, "111", 75000, true), InlineData(7, "111", 200000, true), InlineData(8, "111", 300000, false),
	 InlineData(10, "111", 0, true)]
	public void PaidPurchaseGrants(int id, string got, int coins, bool open)
	{
		Build(); Purchaser.AnswerPaid = true;
		if (open) { Open(); s.BuyItem(id); } else Btn.Call_PuchaseCheck(id);
		// A 0 in got means that unlock was granted: 15 level slots, or "true" with slot 8 at 0;
		// Offers.Remove(3) keeps the first three digits. For id 0 with "011" the expected text is
		// "15,1,011 0": an empty AllbikesDone with slot 8 at its default 1, and no coins.
		Equal($"{(got[0] == '0' ? 15 : 1)},{(got[1] == '0' ? "true0" : "1")},{got} {coins}", $"{P.getIntVal(P.levels_Wb_Unlocked, 1)},"
			+ $"{PlayerPrefs.GetString(P.AllbikesDone)}{P.getIntArrayVal(P.bikesUnlocked, 1, 10)[8]},{Offers.Remove(3)} {Coins}");
	}

	[Theory, InlineData(true, false, true), InlineData(true, true, false), InlineData(false, false, false)]
	public void DiscountEverySecondCall(bool on, bool bought, bool second)
	{
		Build(); ads.isDiscountOn = on;
		if (bought) PlayerPrefs.SetInt(MyAdsManager.IsDiscPurhcased, 1);
		My.Set_DiscountText(s.itemsTxt[0]); Equal("50%", s.itemsTxt[0].text);
		Func<bool> c = My.Check_DiscountPopUp;
		// Only with the discount on and not purchased is the second of the three checks true.
		Equal(new[] { false, second, false }, new[] { c(), c(), c() });
	}

	[Theory, InlineData(false, 1, "RatePage"), InlineData(false, 0, "rate dialog"), InlineData(true, 1, "SharePage"), InlineData(true, 0, "share dialog")]
	public void PromptWhenAllBought(bool share, int type, string shown)
	{
		Scene.Reset(); Log.Clear();
		Game g = BuildGame();
		g.ads.rateLevels.Add(3); g.ads.shareLevels.Add(3);
		g.ads.GetComponent<MyAdsManager>().PopUpType = (MyAdsManager.PopUpTypes)type;
		Bought();
		Load(g.root);
		if (share) My.CheckShare(3, 1); else My.CheckRate(3, 1);
		Run(0.9f);
		// GameObject.Find returns only active objects, so the page counts once shown; the prompt
		// must appear after 0.9 s and by 1.1 s.
		False(GameObject.Find(shown) || Has(shown));
		Run(0.2f);
		True((GameObject.Find(shown) || Has(shown)) && !Has("unlock dialog"));
		True(share ? StaticVariables.sv_bisShownShare : StaticVariables.sv_bisShownRate);
		Empty(Thrown);
	}

	// Not all bought: one of the two, by chance.
	[Theory, InlineData(3, false, false, 1), InlineData(4, false, true, 0), InlineData(3, true, true, 0)]
	public void RateOtherwise(int level, bool rated, bool bought, int shown)
	{
		// Level 3, unrated and not all bought, gives exactly one of the two dialogs; level 4 is
		// not in rateLevels, and a rated game gets none.
		Build(); ads.rateLevels.Add(3);
		if (rated) ads.RateGame();
		if (bought) Bought();
		My.CheckRate(level, 0.5f); Run(1);
		Equal(shown, Count("rate dialog") + Count("unlock dialog"));
		Equal(Has("rate dialog"), StaticVariables.sv_bisShownRate);
	}

	[Theory, InlineData(0, 0f), InlineData(1, 0f), InlineData(2, 3f), InlineData(3, 1.5f)]
	public void PageAdsOnAndroidOnly(int page, float wait)
	{
		foreach (bool android in new[] { false, true })
		{
			Build(android); ads.levelCompleteAdDelay = 2; ads.levelFailAdDelay = 1.5f;
			LevelSelection_BikeMaster.SelectedLevel = 7;
			// Picks one of four calls by page, each given level 7; the menu entry ignores the
			// number.
			new Action<int>[] { l => menu.Open(0), My.IngameAd, My.LevelCompAd, My.LevelFailAd }[page](7);
			string m = "reached " + (ReachedPage)page + " at level 7";
			// Worked row: page 3 waits 1.5, so at 1.4 s nothing is logged and at 1.6 s the message
			// appears on Android only; wait 0 expects it at once.
			Run(Math.Max(wait - 0.1f, 0));
			Equal(android && wait == 0, Has(m));
			Run(0.2f);
			Equal(android, Has(m));
		}
	}

	[Theory, InlineData(true), InlineData(false)]
	public void ButtonsReachServices(bool android)
	{
		Build(android);
		Btn.Call_Authenticate(); My.Call_GPAuthenticate(); My.Push_LB(42); My.Push_LB(7L); Btn.Call_AchShow(); Btn.Call_LbShow();
		Btn.Call_MoreGames(); Btn.Call_FBLike(); Btn.Call_FbShare(); Btn.Call_PromoCode(); Btn.Call_RateGame();
		Same(menu.signedOutSkin, menu.signInButton.sprite);
		Equal(2, Count("no account"));
		True(new[] { "42 not", "7 not", "more games", "share requested", "promo popup", "social.example" }.All(Has));
		// Achievement and leaderboard requests are expected logged only on Android; elsewhere "in
		// PC" appears twice.
		Equal(android, Has("achievements asked") && Has("leaderboard  asked"));
		Equal(android ? 0 : 2, Count("in PC"));
		True(ads.IsRated && !menu.rateButton.activeSelf);
	}

	[Theory, InlineData(0, "Coins"), InlineData(1, "Unlock"), InlineData(2, "WatchToResume"), InlineData(3, "DoubleReward"), InlineData(4, null)]
	public void RewardVideoByNumber(int n, string type)
	{
		Build();
		Btn.Call_RewardVideo(n);
		// For n 4 the search text is just "rewarded video ", so no reward-video line may be logged
		// at all.
		Equal(type == null ? 0 : 1, Count("rewarded video " + type));
		Equal(n == 0 ? 500 : 0, Coins);
	}

	[Fact]
	public void AdsOffSilencesEveryCall()
	{
		// Android, a paid answer, a saved price and rate and share levels are set, yet with
		// IsTurnOffAdSetup on no call below may take effect.
		Build(true); ads.IsTurnOffAdSetup = true; ads.rateLevels.Add(1); ads.shareLevels.Add(1);
		PlayerPrefs.SetString("p1", "$4"); Purchaser.AnswerPaid = true;
		Text t = s.itemsTxt[0];
		My.Set_InAppPrice(t, 1); My.Set_DiscountText(t);
		My.Check_MoreGamesLink(); My.MenuAd(1); My.IngameAd(1); My.LevelCompAd(1); My.LevelFailAd(1);
		My.Call_GPAuthenticate(); My.ShowPromoPopup(""); My.InAppSucces(3); My.CheckRate(1, 0); My.CheckShare(1, 0);
		Btn.Call_Authenticate(); Btn.Call_MoreGames(); Btn.Call_FBLike(); Btn.Call_FbShare(); Btn.Call_AchShow();
		Btn.Call_LbShow(); Btn.Call_PromoCode(); Btn.Call_RateGame(); Btn.Call_PuchaseCheck(4);
		Btn.Call_RewardVideo(0); Btn.Call_RewardVideo(RewardType.Coins);
		Run(3);
		Equal("0", t.text + Coins);
		True(menu.rateButton.activeSelf && !menu.signInButton.sprite);
		DoesNotContain(Log, l => new[] { "Ads:", "Play", "Share:", "OpenURL", "Purchase" }.Any(l.StartsWith));
	}

	[Theory, InlineData(false, 0.7f), InlineData(true, 1f)]
	public void MenuAdThenNextLevel(bool full, float scale)
	{
		MenuAdHandler ad = null;
		// The menu ad is added in the callback, before Load, so it wakes with the rest of the
		// scene.
		Build(false, r => { ad = Add<MenuAdHandler>("Ad", r); ad.menuAdBg = Add<Image>("Bg", ad.gameObject); });
		ads.nextSceneLoadingDelay = 2; ads.menuAdMarketUrl = "market://game";
		var tex = new Texture2D(64, 32);
		ad.Enable(tex, full);
		True(ad.gameObject.activeSelf && ad.menuAdBg.sprite.texture == tex);
		Equal(scale, ad.transform.localScale.x, 3);
		if (full) ad.ClickOnAd(); else ad.Close();
		False(ad.gameObject.activeSelf);
		Equal(full, Has("OpenURL: market://game"));
		// The next scene loads only after nextSceneLoadingDelay of 2 s: not yet at 1.9 s, done by
		// 2.1 s.
		Run(1.9f);
		Empty(Application.loadedLevelName);
		Run(0.2f);
		Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void AnalyticsLogs()
	{
		Build(false, r => { Add<F>("F", r); Add<A>("A", r); });
		F.TrackEvent("open"); F.TrackEvent(5, "won"); F.TrackEvent("p1", "ok");
		A.myScript.BikerSkull_Fifth(); A.myScript.BikeOn_First();
		// Substring(10) drops the ten-character "Analytics " prefix; the start-up lines are
		// expected before the tracked events and the two achievement unlocks.
		Equal("collection enabled: True|user property: sign_up_method = Google|login|open|player_status (won = 5)|store_inapp (p1 = ok)"
			+ "|unlock_achievement|unlock_achievement", string.Join("|", Log.Where(l => l.StartsWith("Analytics ")).Select(l => l.Substring(10).Replace("event: ", ""))));
	}
}
