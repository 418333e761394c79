using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Main (home) scene as the host builds it, and the start-up that reaches it. The First, Title
/// and Init pieces (cat and toy tables, AudioManager, FadeManager, UI children) come from example/Scenes.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>
	/// A normal start of a player past the tutorial, up to Main: GameManager boots (unless already up),
	/// the Title's start button (its AudioManager and TutorialManager, LoadDate), Init's managers and
	/// InitManager, then Main from BuildMain. Returns once MainSceneManager has started and its fade is over.
	/// </summary>
	protected static MainSceneManager StartMain()
	{
		if (GameManager.instance == null) Boot();
		if (!PlayerPrefs.HasKey("FirstStartUp"))
		{
			// The tutorial was played today: LoadDate stored the first start-up, TutoriaPanel.Present the 0.
			PlayerPrefs.SetString("FirstStartUp", DateTime.Today.ToString("s"));
			SaveData.instance.Set("NeedTutorialKey", 0);
		}
		Host.SceneBuilder = name => { Scenes.Build(name); if (name == "Main") BuildMain(); };
		Host.Load(() => { Scenes.Audio(); new GameObject("TutorialManager", typeof(Rijndael), typeof(TutorialManager)); });
		Host.Frame();
		GameManager.instance.ApplicationData.LoadDate();
		GameManager.instance.ChangeScene("Init");
		for (int i = 0; i < 10 && SceneManager.GetActiveScene().name != "Main"; i++) Host.Frame();
		Host.Frame(10);
		return Get<MainSceneManager>("MainSceneManager");
	}

	/// <summary>
	/// Saves the last login day (plain PrevStartUpKey, as LoadLoginInfo writes it) and the streak, then the
	/// game restarts, so the next start reads them.
	/// </summary>
	protected static void SaveLastLogin(DateTime day, int streak)
	{
		if (GameManager.instance == null) Boot();
		SaveData.instance.SaveInt("ContinuousLoginNumKey", streak);
		PlayerPrefs.SetString("PrevStartUpKey", day.ToString("s"));
		PlayerPrefs.Save();
		Restart();
	}

	/// <summary>
	/// The Main scene's objects: managers (missions, events, cat counts), the player's cat, the cat
	/// factory, panel makers, the header, background, ranking plate, and the login bonus, news and present panel prefabs.
	/// The other panels MainSceneManager opens are left for their jobs' builders to set.
	/// </summary>
	protected static MainSceneManager BuildMain()
	{
		Scenes.Fade();
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		new GameObject("CollectNekoNumManager", typeof(CollectNekoNumManager));
		MissionManagers();
		BuildEventManager(DateTime.Now.AddDays(-7), DateTime.Now.AddDays(7));

		// The factory starts before MainSceneManager, which asks it for the cats' data.
		var factory = new GameObject("MainNekoFactory").AddComponent<MainNekoFactory>();
		factory.NekoDataObj = Host.Prefab(() => Neko("FriendNeko", NekoData.NekoKind.NEKOKIND_MAINSTAY));
		factory.MaxNekoFactoryNum = 3;
		Host.Set(factory, "point", new[] { new Vector2(-2, 0), new Vector2(0, 1), new Vector2(2, 0) });
		Host.Set(factory, "pool", new GameObject("Pool"));
		Neko("MainPlayerNeko", NekoData.NekoKind.NEKOKIND_PLAYER);

		var bg = new GameObject("BGCanvas", typeof(RectTransform));
		var ui = new GameObject("UICanvas", typeof(RectTransform));
		var plate = Scenes.Child(ui, "TwitterRankingPlate");
		Scenes.Child(plate, "RankingKindText", typeof(Text));
		Scenes.Child(plate, "Period", typeof(Text));
		var main = new GameObject("MainSceneManager").AddComponent<MainSceneManager>();
		Host.Set(main, "MiddlePanelMaker", Scenes.Child(ui, "MiddlePanelMaker").AddComponent<MiddlePanelMaker>());
		Host.Set(main, "PanelMaker", Scenes.Child(ui, "PanelMaker").AddComponent<PanelMaker>());
		Header(ui.transform);
		Host.Set(main, "buttonList", Scenes.Child(ui, "ButtonList"));
		Host.Set(main, "UIcan", ui);
		Host.Set(main, "BgImage", Scenes.Child(bg, "BgImage", typeof(Image)));
		Host.Set(main, "dokan", new GameObject("Dokan", typeof(SpriteRenderer)));
		Host.Set(main, "bg_sprite", Sprites("Daytime", "Morning", "Night"));
		Host.Set(main, "donkan_sprite", Sprites("DokanDaytime", "DokanMorning", "DokanNight"));
		Host.Set(main, "fadetime", 0.1f);
		Host.Set(main, "TwitterRankingPlate", plate);
		Host.Set(main, "LoginBonusPanel", Host.Prefab(BuildLoginBonusPanel));
		Host.Set(main, "LoginNewsPanel", Host.Prefab(() =>
		{
			var news = new GameObject("LoginNewsPanel", typeof(RectTransform));
			Host.Set(news.AddComponent<LoginNewsPanel>(), "DoNotShowCheckImage", Scenes.Child(news, "Check", typeof(Image)));
			return news;
		}));
		Host.Set(main, "PresentPanel", PresentPanelPrefab());
		return main;
	}

	static Sprite[] Sprites(params string[] names) { return Array.ConvertAll(names, n => new Sprite { name = n }); }

	/// <summary>A home cat: NekoData, MainNekoMotion, Rigidbody2D, collider; child NekoAnimator with its bubble.</summary>
	static GameObject Neko(string name, NekoData.NekoKind kind)
	{
		var neko = new GameObject(name, typeof(NekoData), typeof(MainNekoMotion), typeof(Rigidbody2D), typeof(BoxCollider2D));
		Host.Set(neko.GetComponent<NekoData>(), "_nekoKind", kind);
		var animator = new GameObject("NekoAnimator", typeof(FriendNekoAnimator), typeof(Animator), typeof(SpriteRenderer));
		animator.transform.SetParent(neko.transform, false);
		var bubble = new GameObject("Hukidashi", typeof(SpriteRenderer));
		bubble.transform.SetParent(animator.transform, false);
		bubble.SetActive(false);
		var hukidashi = animator.AddComponent<MainNekoHukidashi>();
		Host.Set(hukidashi, "hukidashi", bubble);
		Host.Set(hukidashi, "hukidashiImage", Sprites("Bubble1", "Bubble2"));
		return neko;
	}

	/// <summary>Daily, weekly, limited (off) and regular mission managers, three missions each.</summary>
	protected static void MissionManagers()
	{
		var daily = new GameObject("DailyMissonManager", typeof(DailyMissionFactory));
		Host.Set(daily.GetComponent<DailyMissionFactory>(), "DailyMissionData", new[] {
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO, requireEasy = 10, requireNarmal = 30, requireDifficult = 60 },
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_FISH, requireEasy = 20, requireNarmal = 50, requireDifficult = 100 },
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE, requireEasy = 1000, requireNarmal = 5000, requireDifficult = 20000 } });
		var dm = daily.AddComponent<DailyMissonManager>();
		dm.DailyMissionCount = 3;
		dm.REWARD_EASY = dm.REWARD_NORMAL = Mission.REWARD_CATEGORY.REWARD_CAT;   // handed out as fish (DailyMissionImage)
		dm.REWARD_DIFFICULT = Mission.REWARD_CATEGORY.REWARD_TICKET;
		dm.REWARD_EASY_NUM = 10; dm.REWARD_NORMAL_NUM = 30; dm.REWARD_DIFFICULT_NUM = 1;

		var weekly = new GameObject("WeeklyMissionManager", typeof(WeeklyMissionFactory));
		Host.Set(weekly.GetComponent<WeeklyMissionFactory>(), "WeeklyMissionData", new[] {
			new WeeklyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO, requireEasy = 100, requireNarmal = 300, requireDifficult = 600 },
			new WeeklyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_FISH, requireEasy = 200, requireNarmal = 500, requireDifficult = 1000 },
			new WeeklyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE, requireEasy = 10000, requireNarmal = 50000, requireDifficult = 200000 } });
		var wm = weekly.AddComponent<WeeklyMissionManager>();
		wm.WeeklyMissionCount = 3;
		wm.REWARD_EASY = wm.REWARD_NORMAL = Mission.REWARD_CATEGORY.REWARD_FISH;
		wm.REWARD_DIFFICULT = Mission.REWARD_CATEGORY.REWARD_TICKET;
		wm.REWARD_EASY_NUM = 50; wm.REWARD_NORMAL_NUM = 100; wm.REWARD_DIFFICULT_NUM = 3;

		var limit = new GameObject("LimitMissionManager", typeof(LimitMissionFactory));
		Host.Set(limit.GetComponent<LimitMissionFactory>(), "LimitMissionData", new[] {
			new LimitMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO, require = 50 },
			new LimitMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_FISH, require = 100 },
			new LimitMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE, require = 10000 } });
		var lm = limit.AddComponent<LimitMissionManager>();
		Host.Set(lm, "nowEventName", "LimitEvent2");
		Host.Set(lm, "oldEventName", "LimitEvent1");
		lm.EventTargetName = "Cat 3";
		lm.LimitMissionCount = 3;
		lm.targetNeko = new[] { NekoData.NekoId.ID_NEKO_003 };
		lm.REWARDS = new[] { Mission.REWARD_CATEGORY.REWARD_FISH, Mission.REWARD_CATEGORY.REWARD_TICKET, Mission.REWARD_CATEGORY.REWARD_CAT };
		lm.REWARD_NUM = new[] { 50, 3, 1 };

		var usually = new GameObject("UsuallyMissionManager", typeof(UsuallyMissionManager), typeof(PresentData)).GetComponent<PresentData>();
		usually.kind = PresentData.KIND.PRESENT_NEKO;
		usually.nekoid = NekoData.NekoId.ID_NEKO_003;
		usually.presentNum = 1;
		usually.reason = PresentData.REASON.REASON_MISSION;
	}

	/// <summary>EventManager and its period components: each main window from start to end (12:00), the continuity windows long past.</summary>
	protected static EventManager BuildEventManager(DateTime start, DateTime end)
	{
		var events = new GameObject("EventManager");
		var ranking = EventPeriod<Twitterrankingperiod>(events, "TwitterRanking", start, end);
		Host.Set(ranking, "RankingKind", Twitterrankingperiod.TwttierRankinguKind.TotalScore);
		var gacha = EventPeriod<EventGatyaPeriod>(events, "EventGatya", start, end);
		Host.Set(gacha, "EventAdditionToy", new EventGatyaAddToyData[0]);
		Host.Set(gacha, "EventAdditionToyContinuity", new EventGatyaAddToyData[0]);
		var news = EventPeriod<LoginNewsPeriod>(events, "LoginNews", start, end);
		var manager = events.AddComponent<EventManager>();
		Host.Set(manager, "TwitterRankingCs", ranking);
		Host.Set(manager, "EventGatyaCs", gacha);
		Host.Set(manager, "LoginNewsCs", news);
		return manager;
	}

	static T EventPeriod<T>(GameObject parent, string name, DateTime start, DateTime end) where T : EventBase
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		var e = go.AddComponent<T>();
		e.startYear = start.Year; e.startMonth = start.Month; e.startDay = start.Day;
		e.endYear = end.Year; e.endMonth = end.Month; e.endDay = end.Day; e.endHour = 12;
		e.startYearContinuity = e.endYearContinuity = 2000;
		e.startMonthContinuity = e.endMonthContinuity = e.startDayContinuity = 1;
		e.endDayContinuity = 2;
		return e;
	}

	/// <summary>The login bonus panel: seven days, each with its stamp image and its gift (fish, nyantike, heart in turn).</summary>
	static GameObject BuildLoginBonusPanel()
	{
		var panel = new GameObject("LoginBonusPanel", typeof(RectTransform));
		var days = new GameObject[7];
		for (int i = 0; i < days.Length; i++)
		{
			days[i] = Scenes.Child(panel, "Day" + (i + 1));
			var stamp = Scenes.Child(days[i], "Stamp", typeof(Image), typeof(Animator));
			stamp.SetActive(false);
			stamp.GetComponent<Animator>().enabled = false;
			Host.Set(days[i].AddComponent<LoginBonusContets>(), "animationImage", stamp);
			var gift = days[i].AddComponent<PresentData>();
			gift.kind = (PresentData.KIND)(i % 3);
			gift.presentNum = (i + 1) * 10;
			gift.reason = PresentData.REASON.REASON_LOGIN_BONUS;
		}
		Host.Set(panel.AddComponent<LoginBonus>(), "logindays", days);
		return panel;
	}

	/// <summary>
	/// The present box panel: PresentMenuPanel with its claim boards, and under "Scroll View/Viewport/Content"
	/// the PresentObjectMaker ("PresentList") whose rows have a GetButton. Its inner prefabs are made first,
	/// since Host.Prefab does not nest.
	/// </summary>
	static GameObject PresentPanelPrefab()
	{
		var row = Host.Prefab(() =>
		{
			var r = new GameObject("PresentRow", typeof(RectTransform));
			r.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 120);
			var o = r.AddComponent<PresentObject>();
			Host.Set(o, "itemImage", Scenes.Child(r, "Icon", typeof(Image)).GetComponent<Image>());
			Host.Set(o, "textExplain", Scenes.Child(r, "Explain", typeof(Text)).GetComponent<Text>());
			Host.Set(o, "textDate", Scenes.Child(r, "Date", typeof(Text)).GetComponent<Text>());
			Host.Set(o, "textNum", Scenes.Child(r, "Num", typeof(Text)).GetComponent<Text>());
			Scenes.Child(r, "GetButton", typeof(Button), typeof(GetPresentButton));
			return r;
		});
		var oneBoard = Host.Prefab(() =>
		{
			var b = new GameObject("OneGetBoard", typeof(RectTransform));
			var board = b.AddComponent<OneGetBoard>();
			Host.Set(board, "itemImage", Scenes.Child(b, "Icon", typeof(Image)).GetComponent<Image>());
			Host.Set(board, "numText", Scenes.Child(b, "Num", typeof(Text)).GetComponent<Text>());
			return b;
		});
		var allBoard = Host.Prefab(() => new GameObject("AllGetBoard", typeof(RectTransform), typeof(AllGetPresentPanel)));

		return Host.Prefab(() =>
		{
			var panel = new GameObject("PresentPanel", typeof(RectTransform));
			var content = Scenes.Child(Scenes.Child(Scenes.Child(panel, "Scroll View"), "Viewport"), "Content");
			var allGet = Scenes.Child(panel, "AllGetButton", typeof(Button), typeof(GetPresentButton));
			var maker = Scenes.Child(content, "PresentList").AddComponent<PresentObjectMaker>();
			Host.Set(maker, "allGetButton", allGet.GetComponent<Button>());
			Host.Set(maker, "spritePresent", Sprites("Nyantike", "Fish", "Heart"));
			Host.Set(maker, "baseObject", row);
			var menu = panel.AddComponent<PresentMenuPanel>();
			Host.Set(menu, "allGetBoard", allBoard);
			Host.Set(menu, "oneGetBoard", oneBoard);
			Host.Set(menu, "ChangeButton", Scenes.Child(panel, "ChangeButton", typeof(Button)).GetComponent<Button>());
			return panel;
		});
	}

	/// <summary>
	/// The operator's gift table (PresentDataTable, one child PresentData per gift, set up by each action)
	/// and the ItemPresenter that hands them out, with its device-transfer entries.
	/// </summary>
	protected static void LoadOperatorGifts(List<ChangeModelData> transfers, params Action<PresentData>[] gifts)
	{
		Host.Load(() =>
		{
			var table = new GameObject("PresentDataTable", typeof(PresentDataTable));
			foreach (var setUp in gifts)
			{
				var gift = new GameObject("Gift", typeof(PresentData)).GetComponent<PresentData>();
				gift.transform.SetParent(table.transform, false);
				gift.presentUserIDList = new uint[0];
				setUp(gift);
			}
			Host.Set(new GameObject("ItemPresenter").AddComponent<ItemPresenter>(), "ChangeModelDataTable", transfers);
		});
	}
}
