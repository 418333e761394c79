using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Game scene (the run) and the kept managers a run reads, as the host builds them.
/// BootForPlay() = the game after Init; BuildGame() = the Game scene's objects; StartRun() = both,
/// then the fade and the countdown, so the run is in RUN. InGameManager.instance stays readable
/// after the scene is gone (Result reads it).
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>Catch table: three common cats, colours white, black, brown; cat 0 is the player's.</summary>
	protected const int GameCatCount = 3;

	/// <summary>GameManager (started), then the kept managers Init and Main leave: sound and toys (example's
	/// Scenes), this file's cat table (with the appearance and skill data a run reads), debug, collection,
	/// tutorial stage and Main's mission managers (not loaded, so they record nothing).</summary>
	protected static void BootForPlay()
	{
		Boot();
		Host.Frame();
		Host.Load(() =>
		{
			Scenes.Audio();
			Scenes.Toys();
			new GameObject("DebugManager", typeof(DebugManager));
			Scenes.Cats();
			new GameObject("CollectNekoNumManager", typeof(CollectNekoNumManager));
			new GameObject("TutorialManager", typeof(TutorialManager));
			MissionManagers();
		});
	}

	/// <summary>A cat in the run: the player's (PlayerNeko) or the stray pool's prefab.</summary>
	static GameObject GameNeko(bool player)
	{
		var neko = new GameObject(player ? "PlayerNeko" : "Neko", typeof(NekoData), typeof(Rigidbody2D), typeof(NekoMotion));
		neko.tag = player ? "Player" : "Neko";
		Host.Set(neko.GetComponent<NekoData>(), "_nekoKind", player ? NekoData.NekoKind.NEKOKIND_PLAYER : NekoData.NekoKind.NEKOKIND_STRAY);
		neko.GetComponent<NekoMotion>().debugFlag = false;
		GameChild(neko, "NekoAnimator", typeof(SpriteRenderer), typeof(Animator), typeof(NekoAnimator));
		GameChild(neko, "NekoEffect", typeof(NekoEffect)).GetComponent<NekoEffect>().nekoEffect = new List<GameObject>();
		var box = GameChild(neko, "NekoBoxCollider", typeof(BoxCollider2D));
		box.tag = "NekoBox";
		if (player) box.AddComponent<NekoBoxCollider>();
		else GameChild(neko, "fishAnimatorPrefab", typeof(Animator), typeof(FishAnimator));
		return neko;
	}

	/// <summary>Builds the Game scene's objects; call inside Host.Load or from Host.SceneBuilder.
	/// NekoFactory comes before InGameManager so its pool exists when InGameManager registers the cats.</summary>
	protected static void BuildGame(float seconds = 60f, int missions = 4)
	{
		var table = new int[24];
		for (int i = 1; i < 24; i += 4) table[i] = 1;                   // every personality: circling
		var fish = Host.Prefab(() => new GameObject("FishBlue", typeof(FishData)));
		Host.Set(new GameObject("FishDataManager").AddComponent<FishDataManager>(), "FishDataObj", new[] { fish });
		var factory = new GameObject("NekoFactory").AddComponent<NekoFactory>();
		factory.MaxNekoFactoryNum = 30;
		factory.MaxActiveNekoNum = 6;
		factory.NekoDataObj = Host.Prefab(() => GameNeko(false));
		foreach (var t in new[] { "naturalTable", "laidBackTable", "chatterTable", "hardWorkerTable", "impatientTable", "naughtyTable" })
			Host.Set(factory, t, table);
		factory.fishLotteryCircling = factory.fishLotteryGetawy = new[] { 0, 1, 0, 0 };   // always a blue fish (1)
		Host.Set(factory.gameObject.AddComponent<NekodamariFactory>(), "baseTime", 10f);

		var manager = new GameObject("InGameManager").AddComponent<InGameManager>();
		GameNeko(true);
		new GameObject("Main Camera", typeof(Camera), typeof(ZoomCamera2D)).tag = "MainCamera";
		new GameObject("ObstacleDestroy", typeof(ObstacleDestroy));
		var assistant = new GameObject("MapAssistant").AddComponent<MapAssistant>();
		var walls = new[] { "WallUp", "WallUnder", "WallRight", "WallLeft" };
		var mapValue = new MapAssistantValue { nekodamariPos = new Vector3[0], collisionNum = new[] { new Vector3(0, 40), new Vector3(0, -40), new Vector3(40, 0), new Vector3(-40, 0) } };
		assistant.num = new[] { mapValue, mapValue, mapValue };
		var maps = new GameObject[3];
		for (int i = 0; i < 3; i++)
			maps[i] = Host.Prefab(() =>
			{
				var map = new GameObject("Map");
				var tree = GameChild(map, "Tree");
				tree.tag = "Obstacle";
				tree.transform.position = new Vector3(20, 20);
				var side = GameChild(tree, "TreeUp", typeof(BoxCollider2D), typeof(Obstacle));
				side.tag = "ObstacleUp";
				side.GetComponent<Obstacle>().OpeningNekoNum = 1;
				return map;
			});
		Scenes.Fade();

		var canvas = new GameObject("Canvas", typeof(RectTransform));
		Func<string, GameObject[]> digits = name => new[] { GameChild(GameChild(canvas, name), name + "0", typeof(Image), typeof(NumberImage)) };
		var count = GameChild(canvas, "StartCount", typeof(StartCountControll));
		GameObject next = null;
		foreach (var name in new[] { "CountStart", "Count1", "Count2", "Count3" })
		{
			var logo = GameChild(count, name, typeof(Animator), typeof(CountLogo));
			Host.Set(logo.GetComponent<CountLogo>(), "nextLogo", next);
			Host.Set(logo.GetComponent<CountLogo>(), "controll", count);
			next = logo;
		}
		var end = GameChild(canvas, "EndAnimation", typeof(Animator), typeof(IngameEndAnimation));
		end.SetActive(false);
		var fever = GameChild(canvas, "FiverBar", typeof(Image), typeof(FiverBarManager)).GetComponent<FiverBarManager>();
		foreach (var f in new[] { "StopTime", "FiverBg", "TimeFilter" }) Host.Set(fever, f, GameChild(canvas, f));
		var middle = GameChild(canvas, "MiddlePanelMaker", typeof(MiddlePanelMaker));
		var stopPanel = Host.Prefab(() => new GameObject("StopPanel", typeof(RectTransform), typeof(StopPanel)));
		Host.Set(stopPanel.GetComponent<StopPanel>(), "nekoImage", GameChild(stopPanel, "NekoImage", typeof(Image)).GetComponent<Image>());
		var stop = GameChild(canvas, "StopButton", typeof(Image), typeof(StopButton)).GetComponent<StopButton>();
		Host.Set(stop, "MiddlePanelMaker", middle.GetComponent<MiddlePanelMaker>());
		Host.Set(stop, "stopPanel", stopPanel);

		Host.Set(manager, "_distance", seconds);
		manager.TimeUpAddNekoNum = 10;
		manager.distanceNumber = digits("Distance");
		manager.animationDistNumber = digits("AddDistance");
		manager.capturedNekoNumber = digits("Captured");
		manager.animationNekoNumber = digits("AddCaptured");
		Host.Set(manager, "NekoDecreaseNumber", digits("Released"));
		Host.Set(manager, "controll", count);
		Host.Set(manager, "EndControll", end);
		Host.Set(manager, "maps", maps);
		Host.Set(manager, "MapPos", new GameObject("MapPos"));
		var wallObjects = new GameObject[4];
		for (int i = 0; i < 4; i++) (wallObjects[i] = new GameObject(walls[i], typeof(BoxCollider2D))).tag = walls[i];
		Host.Set(manager, "WallCollision", wallObjects);
		foreach (var f in new[] { "TimeStopText", "StaminaUnliitedText", "ZenryokuDashText", "TimeStopUI" })
			Host.Set(manager, f, GameChild(canvas, f));

		// In-run missions: catch 2 (then 3, ...), keep clear of obstacles 10 s, connect 3, catch 2 black cats.
		var missionFactory = new GameObject("MissionFactory").AddComponent<MissionFactory>();
		missionFactory.MissionMax = missions;
		var catchMission = GameChild(canvas, "MissionCatch").AddComponent<MissionCatch>();
		catchMission.GoalNum = new[] { 2, 3, 4, 5 };
		catchMission.CompensationTime = new[] { 5f, 5f, 5f, 5f };
		catchMission.CompensationScore = new[] { 1000L, 1000L, 1000L, 1000L };
		catchMission.CompensationFish = new[] { 3, 3, 3, 3 };
		var image = GameChild(catchMission.gameObject, "MissionImage", typeof(MissionImage));
		Host.Set(image.GetComponent<MissionImage>(), "missionText", GameChild(image, "MissionText", typeof(Text), typeof(MissionCatchText)));
		var progress = GameChild(GameChild(catchMission.gameObject, "Progress"), "MissionProgress", typeof(MissionProgress));
		GameChild(progress, "Text", typeof(Text));
		Host.Set(image.GetComponent<MissionImage>(), "missionProgressText", progress);
		var clear = GameChild(canvas, "MissionClear", typeof(Image), typeof(MissionClear));
		Host.Set(clear.GetComponent<MissionClear>(), "Mission", catchMission.gameObject);
		Host.Set(clear.GetComponent<MissionClear>(), "MissionProgress", progress);
		Host.Set(catchMission, "missionClear", clear);
		var avoid = GameChild(canvas, "MissionAvoid", typeof(MissionAvoid));
		var connect = GameChild(canvas, "MissionConnect", typeof(MissionConnect));
		connect.GetComponent<MissionConnect>().CatConnectNum = 3;
		var colour = GameChild(canvas, "MissionColorCatch", typeof(MissionColorCatch));
		colour.GetComponent<MissionColorCatch>().nekoColor = MissionColorCatch.NekoColor.NEKOCOLOR_BLACK;
		colour.GetComponent<MissionColorCatch>().CatCatchGoalNum = 2;
		var missionObjects = new[] { avoid, connect, catchMission.gameObject, colour };
		foreach (var m in missionObjects) m.SetActive(false);
		Host.Set(missionFactory, "MissionDataObj", missionObjects);
	}

	/// <summary>The ready panel prefab Main opens (MainSceneManager's ReadyPanel field): the leader's details,
	/// the affection gauge, and two items: "TimeUp" (10 fish, +10 s) and "GuardUp" (20 fish, 1 guard).</summary>
	protected static GameObject ReadyPanelPrefab()
	{
		return Host.Prefab(() =>
		{
			var root = new GameObject("ReadyPanel", typeof(RectTransform));
			var panel = root.AddComponent<ReadyPanel>();
			var detail = Scenes.Child(root, "Detail").AddComponent<ReadyPanelDetail>();
			Host.Set(detail, "nekoImage", Scenes.Child(root, "NekoImage", typeof(Image)).GetComponent<Image>());
			foreach (var f in new[] { "nekoName", "speed", "stamina", "charisma", "leaderSkill", "leaderText" })
				Host.Set(detail, f, Scenes.Child(root, f, typeof(Text)).GetComponent<Text>());
			Scenes.Child(root, "NekoNatukiGauge", typeof(Image));
			var board = Scenes.Child(root, "Board", typeof(Image));
			var items = new[] { Item(root, board, "TimeUp", READYBUTTOM.ITEMID.TIME_UP, 10, 10f), Item(root, board, "GuardUp", READYBUTTOM.ITEMID.GURD_UP, 20, 1f) };
			Host.Set(panel, "ReadyButtom", items);
			Host.Set(panel, "readyPanelDetail", detail);
			Host.Set(panel, "TutorialArrow", Scenes.Child(root, "TutorialArrow"));
			Host.Set(panel, "enoughHeartPanel", Host.Prefab(() => new GameObject("EnoughHeartPanel", typeof(RectTransform))));
			return root;
		});
	}

	static GameObject Item(GameObject panel, GameObject board, string name, READYBUTTOM.ITEMID id, int fish, float value)
	{
		var item = Scenes.Child(panel, name, typeof(Image)).AddComponent<ReadyButtom>();
		item.id = id;
		item.needFish = fish;
		item.value = value;
		Host.Set(item, "m_Sprite", new[] { new Sprite { name = name + "Off" }, new Sprite { name = name + "On" } });
		Host.Set(item, "text", new Sprite { name = name + "Text" });
		Host.Set(item, "boardtext", board);
		return item.gameObject;
	}

	/// <summary>Host.SceneBuilder for the scenes a run passes through (Game; others stay empty).</summary>
	protected static void PlayScenes(float seconds = 60f, int missions = 4)
	{
		Host.SceneBuilder = name => { if (name == "Game") BuildGame(seconds, missions); };
	}

	/// <summary>Boot, load Game, play the 2 s fade and the countdown (its last logo's Finish event): the run is in RUN.</summary>
	protected static InGameManager StartRun(float seconds = 60f, int missions = 4)
	{
		BootForPlay();
		PlayScenes(seconds, missions);
		GameManager.instance.ChangeScene("Game");
		FramesUntil(() => InGameManager.instance != null && InGameManager.instance.MODE == InGameManager.INGAMEMODE.COUNT);
		Countdown();
		return InGameManager.instance;
	}

	/// <summary>The countdown's animation events: each logo starts the next, the last one's Finish ends it; then RUN.</summary>
	protected static void Countdown()
	{
		var count = GameObject.Find("Canvas/StartCount").transform;
		foreach (var logo in new[] { "Count3", "Count2", "Count1" })
		{
			Assert.True(count.Find(logo).gameObject.activeSelf, logo);
			count.Find(logo).GetComponent<CountLogo>().CountDown();
		}
		count.Find("CountStart").GetComponent<CountLogo>().Finish();
		FramesUntil(() => InGameManager.instance.MODE == InGameManager.INGAMEMODE.RUN);
	}

	/// <summary>Runs frames until the condition holds (at most max frames).</summary>
	protected static void FramesUntil(Func<bool> done, int max = 3000)
	{
		for (int i = 0; i < max && !done(); i++) Host.Frame();
		Assert.True(done(), "condition not reached in " + max + " frames");
	}

	/// <summary>Strays on the field now (spawned, not following).</summary>
	protected static List<GameObject> Strays()
	{
		return new List<GameObject>(InGameManager.instance.NormalStrayNekoActiveList);
	}

	/// <summary>A stray on the field (spawned, not following), running frames until the factory has one.</summary>
	protected static GameObject Stray()
	{
		FramesUntil(() => InGameManager.instance.NormalStrayNekoActiveList.Count > 0);
		return InGameManager.instance.NormalStrayNekoActiveList[0];
	}

	/// <summary>The physics engine's part: something enters the player's NekoBoxCollider trigger.</summary>
	protected static void Touch(GameObject other)
	{
		var box = GameObject.Find("PlayerNeko").transform.Find("NekoBoxCollider").GetComponent<NekoBoxCollider>();
		var collider = (other.transform.Find("NekoBoxCollider") ?? other.transform).GetComponent<Collider2D>();
		typeof(NekoBoxCollider).GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { collider });
	}

	static GameObject GameChild(GameObject parent, string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent.transform, false);
		return go;
	}
}
