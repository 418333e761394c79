/*
 * Builds the park scene and its two dictionary panels for tests, wiring each component's
 * serialized fields by name through Host.Set. StartPark goes through the normal scene change and
 * returns whatever manager the park scene registered, while BuildPark creates the scene objects
 * itself: camera and zoom, background areas, a shared pool, the cat factory, the UI canvas with
 * ParkSceneManager, and sixteen empty toy slots. ToyDictionaryPanel and CatDictionaryPanel follow
 * one pattern: a button prefab is made first, then a panel prefab whose button maker, placed on
 * the "Content" object from PagedList, is handed that button prefab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The park (TestPark) as the host builds it: ParkSceneManager with its 2×2 areas, arrows, header
/// parts, toy slots "Toy1".."Toy16" (children "Image" and "SetMark", a collider for the tap), the
/// toy dictionary panel it opens, the touch handler of the overview and the park's MainNekoFactory;
/// and the cat dictionary panel that Main and the park open.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>Area offsets: PARK_1 bottom-left at the origin, PARK_2 above it, PARK_3 to its right.</summary>
	protected static readonly Vector3[] ParkAreas = { Vector3.zero, new Vector3(0, 1280), new Vector3(720, 0), new Vector3(720, 1280) };

	/// <summary>A normal start up to Main, then the park button; its fade is over.</summary>
	protected static ParkSceneManager StartPark()
	{
		StartMain();
		GachaAndParkScenes();
		Get<MainSceneManager>("MainSceneManager").ChangeParkScene();
		Host.Frame(3);
		// The manager is read from the static instance because the scene change creates it, not
		// this method.
		return ParkSceneManager.instance;
	}

	protected static ParkSceneManager BuildPark()
	{
		// Fade comes first, before any park object, and the remaining setup follows in order:
		// camera, background, factory, UI, manager, toys.
		Scenes.Fade();
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		var zoom = camera.AddComponent<ZoomCameraInPark>();
		// Two zoom levels; sizeIndex 0 and size 5f agree, so the camera starts on the first entry
		// of zoomSize.
		Host.Set(zoom, "zoomSize", new[] { 5f, 10f });
		Host.Set(zoom, "sizeIndex", 0);
		zoom.size = 5f;
		Host.Set(zoom, "easetype", Easing.TYPE.QUAD_OUT);

		var bg = new GameObject("BGCanvas", typeof(RectTransform));
		var park = Scenes.Child(bg, "Park");
		var parks = new RectTransform[4];
		// Children Park1..Park4 take their offsets by index, e.g. i = 3 gives "Park4" at (720,
		// 1280).
		for (int i = 0; i < 4; i++)
		{
			parks[i] = Scenes.Child(park, "Park" + (i + 1)).GetComponent<RectTransform>();
			parks[i].localPosition = ParkAreas[i];
		}
		// The zoom's transBG and the manager's "park" field are the same RectTransform.
		Host.Set(zoom, "transBG", park.GetComponent<RectTransform>());
		Host.Set(zoom, "transPrev", Scenes.Child(bg, "Preview").GetComponent<RectTransform>());
		// One pool object under the park is handed to both the factory and the manager.
		var pool = Scenes.Child(park, "Pool");

		var factory = new GameObject("MainNekoFactory").AddComponent<MainNekoFactory>();
		// The factory's cat prefab is built only when the prefab is first needed, as a mainstay
		// cat named "FriendNeko".
		factory.NekoDataObj = Host.Prefab(() => Neko("FriendNeko", NekoData.NekoKind.NEKOKIND_MAINSTAY));
		// Twenty spawn points, all left at Vector2.zero.
		Host.Set(factory, "point", new Vector2[20]);
		Host.Set(factory, "pool", pool);

		var ui = new GameObject("UICanvas", typeof(RectTransform));
		var m = new GameObject("ParkSceneManager").AddComponent<ParkSceneManager>();
		Host.Set(m, "MiddlePanelMaker", Scenes.Child(ui, "MiddlePanelMaker", typeof(MiddlePanelMaker)).GetComponent<MiddlePanelMaker>());
		Host.Set(m, "PanelMaker", Scenes.Child(ui, "PanelMaker", typeof(PanelMaker)).GetComponent<PanelMaker>());
		Host.Set(m, "park", park.GetComponent<RectTransform>());
		Host.Set(m, "parks", parks);
		Host.Set(m, "pool", pool);
		Host.Set(m, "mainCamera", camera);
		// A short fade time keeps park transitions to a few frames.
		Host.Set(m, "fadetime", 0.1f);
		foreach (var f in new[] { "Signboard", "headerBase" }) Host.Set(m, f, Scenes.Child(ui, f, typeof(Image)));
		Host.Set(m, "SignBoardImage", Sprites("Area1", "Area2", "Area3", "Area4"));
		// The names are kept exactly as the manager's field names, including their spellings; each
		// becomes a UI child carrying a Button.
		foreach (var f in new[] { "Recommend", "OptionButtom", "Stamina", "Fish", "Nyantike", "ParkButtom", "MainButtom", "ToyButtom",
			"ChoseButtom", "BillingButtom", "UpButton", "UnderButton", "RightButton", "LeftButton", "HeaderBackButtom", "overLookObj", "overLookingLogo" })
			Host.Set(m, f, Scenes.Child(ui, f, typeof(Button)));
		Host.Set(m, "touchEventHandler", new GameObject("TouchEventHandler", typeof(TouchEventHandler)));
		// Both dictionary panels are prefabs, so the manager instantiates its own copies.
		Host.Set(m, "nekoSelectPanel", CatDictionaryPanel());
		Host.Set(m, "ToySelectPanel", ToyDictionaryPanel());

		var toys = new GameObject[16];
		for (int i = 0; i < toys.Length; i++)
		{
			// Slots are spaced 2 units apart along x, so Toy1 sits at 0 and Toy16 at 30, each with
			// its own collider.
			toys[i] = Scenes.Child(park, "Toy" + (i + 1), typeof(BoxCollider2D));
			toys[i].transform.position = new Vector3(2 * i, 0);
			var slot = toys[i].AddComponent<ToyData>();
			// Every slot starts empty with TOY_NONE.
			slot.toyID = ToyData.ToyID.TOY_NONE;
			slot.toyimage = Scenes.Child(toys[i], "Image", typeof(Image)).GetComponent<Image>();
			Scenes.Child(toys[i], "SetMark", typeof(Image));
		}
		Host.Set(m, "toys", toys);
		return m;
	}

	/// <summary>The toy dictionary (ToySelectPanel): its toy buttons under "Scroll View", the detail, paging and star filter.</summary>
	static GameObject ToyDictionaryPanel()
	{
		// The button prefab has to exist before the panel prefab, because the panel's maker is
		// given it as buttonBase.
		var button = Host.Prefab(() =>
		{
			var b = new GameObject("ToyButton", typeof(RectTransform), typeof(Button));
			var tb = b.AddComponent<ToyButton>();
			Host.Set(tb, "toyImage", Scenes.Child(b, "ToyImage", typeof(Image)).GetComponent<Image>());
			Host.Set(tb, "RarityStar", Scenes.Child(b, "RarityStar", typeof(Image)).GetComponent<Image>());
			Host.Set(tb, "RarityStarImage", Sprites("Star1", "Star2", "Star3", "Star4", "Star5", "StarAll"));
			Host.Set(tb, "SecretImage", Scenes.Child(b, "SecretImage"));
			Host.Set(tb, "UsedMark", Scenes.Child(b, "UsedMark"));
			Texts(tb, "collectNum");
			Scenes.Child(b, "SelectCursor", typeof(Image));
			return b;
		});
		return Host.Prefab(() =>
		{
			var p = new GameObject("ToySelectPanel", typeof(RectTransform));
			var dictionary = p.AddComponent<ToyDictionary>();
			// PagedList returns "Content", so the button maker lives on the object that holds the
			// scrolled buttons.
			var content = PagedList(p);
			var maker = content.AddComponent<ToyButtonMaker>();
			maker.buttonBase = button;
			Host.Set(maker, "toyDictionary", dictionary);
			var detail = Scenes.Child(p, "ToyDetail").AddComponent<ToyDetail>();
			var image = Scenes.Child(detail.gameObject, "ImageObj");
			Host.Set(detail, "ImageObj", image);
			Host.Set(detail, "TextObj", Scenes.Child(detail.gameObject, "TextObj"));
			Host.Set(detail, "toyImage", Scenes.Child(image, "ToyImage", typeof(Image)).GetComponent<Image>());
			Host.Set(detail, "SecretImage", Scenes.Child(image, "SecretImage"));
			Texts(detail, "toyName", "flaver");
			Host.Set(dictionary, "toybuttonMaker", maker);
			Host.Set(dictionary, "ToyDetail", detail);
			Host.Set(dictionary, "changeButton", Scenes.Child(p, "ChangeButton", typeof(Button)).GetComponent<Button>());
			// The placeholder sprite is named "NoToy" so it can be told apart from real toy
			// sprites.
			Host.Set(dictionary, "NoneImage", new Sprite { name = "NoToy" });
			var paging = Scenes.Child(p, "Paging").AddComponent<ToyDictionaryButton>();
			Host.Set(paging, "NextArrow", Scenes.Child(p, "NextArrow", typeof(Button)));
			Host.Set(paging, "BackArrow", Scenes.Child(p, "BackArrow", typeof(Button)));
			// Paging is given the same Content object that carries the ToyButtonMaker.
			Host.Set(paging, "Content", content);
			Host.Set(paging, "BottanBG", Scenes.Child(p, "StarTabs", typeof(Image)).GetComponent<Image>());
			// Six tab sprites line up with the six star sprites of the buttons: five star levels
			// plus "All".
			Host.Set(paging, "BGImage", Sprites("Tab1", "Tab2", "Tab3", "Tab4", "Tab5", "TabAll"));
			return p;
		});
	}

	/// <summary>"Scroll View" (PageScrollRect, 600 a page) / "Viewport" / "Content", which is returned.</summary>
	static GameObject PagedList(GameObject panel)
	{
		// Both the toy and the cat dictionary build their scroll area through this method.
		var scroll = Scenes.Child(panel, "Scroll View", typeof(PageScrollRect));
		var content = Scenes.Child(Scenes.Child(scroll, "Viewport"), "Content");
		// The inner Host.Set's result is the target of the outer call, so content and pageWidth
		// are both set on the same PageScrollRect.
		Host.Set(Host.Set(scroll.GetComponent<PageScrollRect>(), "content", content.GetComponent<RectTransform>()), "pageWidth", 600f);
		return content;
	}

	/// <summary>The cat dictionary: cat buttons under "Scroll View", the detail page, paging; 3 park cats at most.</summary>
	protected static GameObject CatDictionaryPanel()
	{
		// As with the toy dictionary, the button prefab is made before the panel prefab that
		// refers to it.
		var button = Host.Prefab(() =>
		{
			var b = new GameObject("NekoButton", typeof(RectTransform), typeof(Button));
			var nb = b.AddComponent<NekoButton>();
			Host.Set(nb, "nekoImage", Scenes.Child(b, "NekoImage", typeof(Image)).GetComponent<Image>());
			Host.Set(nb, "RarityStar", Scenes.Child(b, "RarityStar", typeof(Image)).GetComponent<Image>());
			Host.Set(nb, "RarityStarImage", Sprites("Star1", "Star2", "Star3", "Star4", "Star5", "StarAll"));
			Host.Set(nb, "SecretImage", Scenes.Child(b, "SecretImage"));
			Texts(nb, "collectNum");
			var mark = Scenes.Child(b, "ParkMark", typeof(Image));
			// The park mark flashes a "Number" child that carries both Text and SelectNumber.
			mark.AddComponent<Flashing>().text = Scenes.Child(mark, "Number", typeof(Text), typeof(SelectNumber));
			// The order of SelectImageObj is cursor first, then park mark.
			Host.Set(nb, "SelectImageObj", new[] { Scenes.Child(b, "SelectCursor", typeof(Image)), mark });
			return b;
		});
		var panel = Host.Prefab(() =>
		{
			var p = new GameObject("NekoDictionaryPanel", typeof(RectTransform));
			var dictionary = p.AddComponent<NekoDictionary>();
			var content = PagedList(p);
			var maker = content.AddComponent<NekoButtonMaker>();
			maker.buttonBase = button;
			Host.Set(maker, "nekoDictionary", dictionary);
			// The object and type names keep the spelling "Datail" as it stands.
			var d = Scenes.Child(p, "NekoDictionaryDatail").AddComponent<NekoDictionaryDatail>();
			Scenes.Child(d.gameObject, "FlaverChangeButton", typeof(Image));
			Texts(d, "nekoName", "nekoLuckLevel", "flaver1", "speed", "stamina", "charisma", "leaderSkill", "leaderSkillDescription",
				"speed2", "stamina2", "charisma2", "SubSkill", "SubSkillDescription");
			foreach (var f in new[] { "nekoImage", "nekoLuckGaugeBase1", "nekoLuckGaugeBase2" })
				Host.Set(d, f, Scenes.Child(d.gameObject, f, typeof(Image)).GetComponent<Image>());
			foreach (var f in new[] { "SecretImage", "nekoLuckGauge1", "nekoLuckGauge2", "NatukiGageBase", "NatukiGage", "DetailText1", "DetailText2", "DetailText3" })
				Host.Set(d, f, Scenes.Child(d.gameObject, f, typeof(Image)));
			Host.Set(d, "nekoLuckGaugeImage", Sprites("Base1", "Base2", "Gauge1", "Gauge2", "MaxBase1", "MaxBase2", "MaxGauge1", "MaxGauge2"));
			Host.Set(dictionary, "nekobuttonMaker", maker);
			Host.Set(dictionary, "nekoDictionaryDatail", d);
			Host.Set(dictionary, "changeButton", Scenes.Child(p, "ChangeButton", typeof(Button)).GetComponent<Button>());
			// The tutorial arrow is an empty child with no components added.
			Host.Set(dictionary, "tutorialarrow", Scenes.Child(p, "TutorialArrow"));
			dictionary.selectNum = 3;
			var paging = Scenes.Child(p, "Paging").AddComponent<NekoDictionaryButton>();
			Host.Set(paging, "NextArrow", Scenes.Child(p, "NextArrow", typeof(Button)));
			Host.Set(paging, "BackArrow", Scenes.Child(p, "BackArrow", typeof(Button)));
			return p;
		});
		// The back-reference can only be set here, after both prefabs exist, because the button
		// prefab was built before the panel it points to.
		Host.Set(button.GetComponent<NekoButton>(), "nekoDictionaryCs", panel.GetComponent<NekoDictionary>());
		return panel;
	}
}
