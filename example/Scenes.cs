using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects the First, Title and Init scenes hold, with the names, children and serialized
/// fields their scripts look up, as Unity's scene loader would create them. Call one inside
/// Host.Load, or let Build serve as Host.SceneBuilder.
/// </summary>
public static class Scenes
{
	/// <summary>Environment variable that overrides the server URL.</summary>
	public const string ServerUrlVariable = "GAME_SERVER_URL";

	/// <summary>
	/// The game server's URL, a setting of this machine: the variable above, or `file://` and the
	/// absolute path of stubs/server found above the program's folder (or the working folder).
	/// </summary>
	public static string ServerUrl
	{
		get { return serverUrl ?? (serverUrl = FindServerUrl()); }
		set { serverUrl = value; }
	}
	static string serverUrl;

	static string FindServerUrl()
	{
		string url = Environment.GetEnvironmentVariable(ServerUrlVariable);
		if (!string.IsNullOrEmpty(url)) return url;
		foreach (var start in new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
			for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
			{
				string server = Path.Combine(dir.FullName, "stubs", "server");
				if (Directory.Exists(server)) return new Uri(server + Path.DirectorySeparatorChar).AbsoluteUri;
			}
		throw new DirectoryNotFoundException("stubs/server not found; set " + ServerUrlVariable);
	}

	/// <summary>Builds the named scene's objects; scenes other than these three get none here.</summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "First": First(); break;
			case "Title": Title(); break;
			case "Init": Init(); break;
		}
	}

	/// <summary>The version check scene: GameManager, version check, fade, caution and update panels.</summary>
	public static void First()
	{
		Host.Resources["ErrorCanvas"] = Host.Prefab(() => new GameObject("ErrorCanvas", typeof(ErrorCanvas)));
		var textManager = Host.Prefab(() => new GameObject("TutorialTextManager", typeof(TutorialTextManager)));
		Host.Set(textManager.GetComponent<TutorialTextManager>(), "textObj", new GameObject[0]);
		// GameManager first: the version check reads GameManager.instance as soon as the file is read.
		var gm = new GameObject("GameManager").AddComponent<GameManager>();
		Host.Set(gm, "isOutPutLog", true);
		Host.Set(gm, "tutorialTextManager", textManager);
		Host.Set(new GameObject("ObstacleManager").AddComponent<ObstacleManager>(), "nameList", new GameObject[0]);
		Host.Set(new GameObject("VersionCheck").AddComponent<VersionCheck>(), "urlToServer", ServerUrl);
		var firstSceneManager = new GameObject("FirstSceneManager").AddComponent<FirstSceneManager>();
		Fade();

		var canvas = new GameObject("Canvas", typeof(RectTransform));
		var caution = Child(canvas, "CautionPanel");
		var updatePanel = Child(canvas, "UpdatePanel");
		updatePanel.SetActive(false);
		var firstButton = Child(canvas, "FirstButton", typeof(Button)).AddComponent<FirstButton>();
		Host.Set(firstButton, "CautionPanel", caution);
		Host.Set(firstButton, "UpdatePanel", updatePanel);
		Host.Set(firstButton, "firstSceneManager", firstSceneManager);
		var update = updatePanel.AddComponent<UpdatePanel>();
		Host.Set(update, "firstButton", firstButton);
		Host.Set(update, "versionCheck", GameObject.Find("VersionCheck").GetComponent<VersionCheck>());
		Host.Set(update, "urlToGooglePlay", "https://play.google.com/store/apps");
	}

	/// <summary>The title scene: bundle download with its gauge, start and cache buttons, sound.</summary>
	public static void Title()
	{
		var downloader = new GameObject("AssetBundleDownloader").AddComponent<AssetBundleDownloader>();
		Host.Set(downloader, "downloadAssetBundleList", new[] { "title", "common" });
		Host.Set(downloader, "_urlToServer", ServerUrl);
		Audio();
		Fade();

		var canvas = new GameObject("Canvas", typeof(RectTransform));
		var gauge = Child(canvas, "Assetgauge");
		Child(gauge, "LoadGauge", typeof(Image));
		Child(gauge, "LoadText", typeof(Image));
		var cacheButton = Child(canvas, "CacheButton");
		cacheButton.SetActive(false);
		var title = new GameObject("TitleSceneManager").AddComponent<TitleSceneManager>();
		title.StartButton = Child(canvas, "StartButton", typeof(Button));
		title.StartButton.SetActive(false);
		title.Assetgauge = gauge;
		title.CacheClear = Child(canvas, "CacheClear", typeof(Button)).GetComponent<Button>();
		title.CacheButton = cacheButton;
		Host.Set(title, "VersionText", Child(canvas, "VersionText", typeof(Text)).GetComponent<Text>());
	}

	/// <summary>The loading scene: the cat and toy tables, then InitManager moves on.</summary>
	public static void Init()
	{
		new GameObject("InitManager", typeof(InitManager));
		Cats();
		Toys();
	}

	/// <summary>How many cats the table holds; their IDs are the first CatCount of NekoData.NekoId.</summary>
	const int CatCount = 3;

	/// <summary>NekoDataManager with a small cat table (three cats, one of them from the gacha).</summary>
	public static NekoDataManager Cats()
	{
		var cats = new GameObject[CatCount];
		for (int i = 0; i < cats.Length; i++)
		{
			int n = i;
			cats[i] = Host.Prefab(() => Child(new GameObject("Neko" + (n + 1), typeof(NekoData), typeof(NekoSkill), typeof(NekoAnimatorData), typeof(NekoApprearance)), "Flavor", typeof(Text)).transform.parent.gameObject);
			var cat = cats[i].GetComponent<NekoData>();
			cat.nekoSkillData = cats[i].GetComponent<NekoSkill>();
			cat.FlavorText = cats[i].GetComponentsInChildren<Text>();
			Host.Set(cats[i].GetComponent<NekoApprearance>(), "_NekoApprearanceEmergenceStart", new NekoApprearance.NekoApprearanceEmergenceStart[0]);
			Host.Set(cat, "_nekoKind", NekoData.NekoKind.NEKOKIND_STRAY);
			Host.Set(cat, "_natsukiLevel", 100f);
			Host.Set(cat, "_nekoId", (NekoData.NekoId)n);
			Host.Set(cat, "_nekoName", "Cat " + (n + 1));
			Host.Set(cat, "_nekoColor", new[] { (NekoData.NekoColor)n });
			Host.Set(cat, "_RarityStarNum", (NPlaything.RARITY)n);
			Host.Set(cat, "_nekoAppearance", n == 2 ? Neko_enum.APPEARANCE.APPEARANCE_GATYA : Neko_enum.APPEARANCE.APPEARANCE_INGAME);
			Host.Set(cat, "_defaultSpeed", 3 + n);
			Host.Set(cat, "_defaultStamina", 3);
			Host.Set(cat, "_defaultCharisma", 3);
			cat._levelUpSpeed = cat._levelUpStamina = cat._levelUpCharisma = new[] { 1, 1, 1, 1, 1 };
		}
		var manager = new GameObject("NekoDataManager").AddComponent<NekoDataManager>();
		manager.NekoDataObj = cats;
		return manager;
	}

	/// <summary>ToyDataManager with a small toy table; slot n holds the toy whose id is n.</summary>
	public static ToyDataManager Toys()
	{
		var toys = new GameObject[4];
		for (int i = 0; i < toys.Length; i++)
		{
			int n = i;
			toys[i] = Host.Prefab(() => Child(new GameObject(n == 0 ? "NoToy" : "Toy" + n, typeof(ToyData)), "Flavor", typeof(Text)).transform.parent.gameObject);
			var toy = toys[i].GetComponent<ToyData>();
			Host.Set(toy, "_toyID", (ToyData.ToyID)n);
			Host.Set(toy, "_toyName", n == 0 ? "" : "Toy " + n);
			Host.Set(toy, "_bundleName", toys[i].name);
			Host.Set(toy, "_rarity", (NPlaything.RARITY)Math.Max(0, n - 1));
			Host.Set(toy, "_toyPoint", n);
			Host.Set(toy, "_flaver1", toys[i].GetComponentInChildren<Text>());
		}
		var manager = new GameObject("ToyDataManager").AddComponent<ToyDataManager>();
		manager.nameList = toys;
		manager.ParkInToyMax = 16;
		manager.maxPossessionNum = new[] { 99, 99, 99, 99, 99 };
		return manager;
	}

	/// <summary>AudioManager with a source under BGM or SE for every clip the scripts play, a cat's voice named by its ID.</summary>
	public static AudioManager Audio()
	{
		var audio = new GameObject("AudioManager");
		Clips(Child(audio, "BGM"), "01_home", "02_gacha_wait", "03_gacha_result", "04_ingame", "06_ingame_result",
			"07_ingame_fever", "08_gacha_start");
		var se = Child(audio, "SE");
		Clips(se, "01_decision", "01_decide_1", "03_cancell", "04_GetFish", "06_countdown_gamestart",
			"07_countdown", "08_damege", "decision4", "decision5", "eye-shine1", "gachalever", "gachalotteryone",
			"gachalotterytwo", "gachalotterythree", "gachastandby", "nyu2", "page09");
		for (int n = 0; n < CatCount; n++) Clips(se, ((NekoData.NekoId)n).ToString());
		return audio.AddComponent<AudioManager>();
	}

	static void Clips(GameObject parent, params string[] names)
	{
		foreach (var name in names)
			Child(parent, name, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip { name = name };
	}

	/// <summary>FadeManager with its "Panel" child and the white and black sprites.</summary>
	public static FadeManager Fade()
	{
		var fade = new GameObject("FadeManager", typeof(RectTransform));
		Child(fade, "Panel", typeof(Image));
		return Host.Set(fade.AddComponent<FadeManager>(), "m_sprite", new[] { new Sprite { name = "White" }, new Sprite { name = "Black" } });
	}

	/// <summary>A UI child under parent.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var types = new Type[components.Length + 1];
		types[0] = typeof(RectTransform);
		components.CopyTo(types, 1);
		var go = new GameObject(name, types);
		go.transform.SetParent(parent.transform, false);
		return go;
	}
}
