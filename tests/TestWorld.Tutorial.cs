using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial scenes' own objects, added to the scenes other builders make: the text prefabs the
/// TutorialTextManager shows, TutorialObjActive (what the tutorial hides, shows and locks), and the
/// stage managers with their buttons, arrows and panels: TutorialMain (on BuildMain), TutorialGame,
/// TutorialGame2 (on BuildGame), TutorialTestPark, TutorialPlaythingCapsule.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>Host.SceneBuilder for a first start: the example's scenes (Init with the run's cat table), then each tutorial scene.</summary>
	protected static void TutorialScenes(string name)
	{
		if (name != "Init") Scenes.Build(name);
		else
		{
			new GameObject("InitManager", typeof(InitManager));
			Scenes.Cats();
			Scenes.Toys();
		}
		if (name == "TutorialMain") BuildTutorialMain();
		if (name == "Main") BuildMain();
		if (name == "TutorialGame") BuildTutorialGame(false);
		if (name == "TutorialGame2") BuildTutorialGame(true);
		if (name == "TutorialTestPark") BuildTutorialPark();
		if (name == "TutorialPlaythingCapsule") BuildTutorialGacha();
		if (name == "CapsuleOpen") BuildCapsuleOpen();
		if (name == "Game") BuildGame(5f);
		if (name == "Result") ResultScene();
	}

	/// <summary>The text prefabs (12): an image that fades in, its clear image and the capture count "Num1".</summary>
	protected static GameObject[] TutorialTexts()
	{
		var texts = new GameObject[12];
		for (int i = 0; i < texts.Length; i++)
		{
			int n = i;
			texts[i] = Host.Prefab(() =>
			{
				var t = new GameObject("TutorialText" + n, typeof(RectTransform), typeof(Image), typeof(TutorialText));
				var clear = Scenes.Child(t, "ClearImage", typeof(Image), typeof(TutorialClearImage));
				clear.SetActive(false);
				t.GetComponent<TutorialText>().clearImage = clear;
				Scenes.Child(t, "Num1", typeof(Image), typeof(NumberImage));
				return t;
			});
		}
		return texts;
	}

	/// <summary>"TutorialObjActive": hides off, shows on, locks the buttons.</summary>
	static TutorialObjActive ObjActive(GameObject[] off, GameObject[] on, params Button[] buttons)
	{
		var o = new GameObject("TutorialObjActive").AddComponent<TutorialObjActive>();
		Host.Set(Host.Set(Host.Set(o, "OffObj", off), "OnObj", on), "Offbutton", buttons);
		return o;
	}

	static GameObject Hidden(GameObject parent, string name, params Type[] types)
	{
		var go = Scenes.Child(parent, name, types);
		go.SetActive(false);
		return go;
	}

	/// <summary>A gift panel (TutoriaPanel): 10 nyantike from the operator.</summary>
	static GameObject GiftPanel(string name)
	{
		return Host.Prefab(() =>
		{
			var p = new GameObject(name, typeof(RectTransform), typeof(TutoriaPanel));
			var gift = p.AddComponent<PresentData>();
			gift.kind = PresentData.KIND.PRESENT_NYANTIKE;
			gift.presentNum = 10;
			gift.reason = PresentData.REASON.REASON_FIRST_PLAY;
			return p;
		});
	}

	/// <summary>TutorialMain: the Main scene, the back button manager, and TutorialMainManager with its buttons and arrows.</summary>
	protected static TutorialMainManager BuildTutorialMain()
	{
		BuildMain();
		if (AdfurikunManager.instance == null) Ads();
		var ui = GameObject.Find("UICanvas");
		BackButtons(ui);
		var m = new GameObject("TutorialMainManager").AddComponent<TutorialMainManager>();
		var buttons = new Button[5];
		var names = new[] { "PresentButton", "DictinaryButton", "GameButton", "ParkButton", "panelBackButton" };
		for (int i = 0; i < 5; i++) Host.Set(m, names[i], buttons[i] = Scenes.Child(ui, names[i], typeof(Button)).GetComponent<Button>());
		foreach (var arrow in new[] { "Dictinaryrrow", "GameArrow", "PresentArrow", "panelBackArrow", "parkArrow" })
			Host.Set(m, arrow, Hidden(ui, arrow));
		var next = Scenes.Child(ui, "TutorialButton", typeof(Button));
		Host.Set(m, "TutorialButton", next);
		Host.Set(m, "tutorialobjSet", ObjActive(new[] { next }, new[] { next }, buttons));
		Host.Set(m, "TutorialPanel1", GiftPanel("TutorialPanel1"));
		Host.Set(m, "TutorialPanel2", Host.Prefab(() => new GameObject("TutorialPanel2", typeof(RectTransform))));
		Host.Set(m, "TutorialPanel4", GiftPanel("TutorialPanel4"));
		var main = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
		Host.Set(main, "nekoDictionaryPanel", CatDictionaryPanel());
		Host.Set(main, "ReadyPanel", ReadyPanelPrefab());
		// The present box closes with the back button.
		((GameObject)typeof(MainSceneManager).GetField("PresentPanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(main)).AddComponent<InfoPanel>();
		return m;
	}

	/// <summary>BackButtonManager on the scene's "UICanvas" panel makers (its scene-back button leaves the gacha).</summary>
	static void BackButtons(GameObject ui)
	{
		var back = new GameObject("BackButtonManager").AddComponent<BackButtonManager>();
		Host.Set(back, "panelMaker", ui.transform.Find("PanelMaker").GetComponent<PanelMaker>());
		Host.Set(back, "middlePanelMaker", ui.transform.Find("MiddlePanelMaker").GetComponent<MiddlePanelMaker>());
	}

	/// <summary>TutorialTestPark: the park, and TuorialParkManager on its main and gacha (billing) buttons.</summary>
	static void BuildTutorialPark()
	{
		BuildPark();
		var ui = GameObject.Find("UICanvas");
		var m = new GameObject("TuorialParkManager").AddComponent<TuorialParkManager>();
		var main = ui.transform.Find("MainButtom").GetComponent<Button>();
		var gacha = ui.transform.Find("BillingButtom").GetComponent<Button>();
		Host.Set(Host.Set(m, "MainButton", main), "GatyaButton", gacha);
		Host.Set(Host.Set(m, "MainArrow", Hidden(ui, "MainArrow")), "GatyaArrow", Scenes.Child(ui, "GatyaArrow"));
		Host.Set(m, "tutorialobjSet", ObjActive(new GameObject[0], new GameObject[0], main, gacha, ui.transform.Find("ToyButtom").GetComponent<Button>()));
	}

	/// <summary>TutorialPlaythingCapsule: the gacha with a free normal capsule and the sure-stray (SRARE) capsule
	/// holding toy 3, TutorialCapsuleManager on its normal and park buttons, and the back buttons.</summary>
	static void BuildTutorialGacha()
	{
		BuildGacha();
		var ui = GameObject.Find("UICanvas");
		var manager = GameObject.Find("CapsuleManager").GetComponent<CapsuleManager>();
		Host.Set(manager, "capsuleData", new[] { GameObject.Find("CapsuleManager/NormalCapsule").GetComponent<CapsuleData>(),
			GameObject.Find("CapsuleManager/RareCapsule").GetComponent<CapsuleData>(), Capsules(manager, "TutorialCapsule", new[] { 100f }, 3) });
		Host.Set(manager, "CapsulePlaythingPrice", new[] { 0, RarePrice });
		Host.Set(GameObject.Find("UICanvas/CapsuleButton").GetComponent<CapsuleButton>(), "CapsulePlaythingPrice", new[] { 0, RarePrice });
		BackButtons(ui);
		var m = new GameObject("TutorialCapsuleManager").AddComponent<TutorialCapsuleManager>();
		var park = Scenes.Child(ui, "ParkButton", typeof(Button)).GetComponent<Button>();
		var gacha = ui.transform.Find("NormalButton").GetComponent<Button>();
		Host.Set(Host.Set(m, "ParkButton", park), "GatyaButton", gacha);
		Host.Set(Host.Set(m, "ParkArrow", Hidden(ui, "ParkArrow")), "GatyaArrow", Scenes.Child(ui, "GatyaArrow"));
		Host.Set(m, "Panel3", Host.Prefab(() => new GameObject("TutorialPanel3", typeof(RectTransform))));
		Host.Set(m, "tutorialobjSet", ObjActive(new GameObject[0], new GameObject[0], park, gacha, ui.transform.Find("RareButton").GetComponent<Button>()));
	}

	/// <summary>TutorialGame (the how-to screen) or TutorialGame2 (a run on BuildGame): TutorialGameManager,
	/// the texts' "UICanvas/PanelMaker" and the next button TutorialObjActive shows.</summary>
	protected static void BuildTutorialGame(bool run)
	{
		if (run) BuildGame();
		else Scenes.Fade();
		var ui = new GameObject("UICanvas", typeof(RectTransform));
		Scenes.Child(ui, "PanelMaker", typeof(PanelMaker));
		var next = Hidden(ui, "NextButton", typeof(Button));
		ObjActive(new[] { next }, new[] { next });
		new GameObject("TutorialGameManager", typeof(TutorialGameManager));
	}
}
