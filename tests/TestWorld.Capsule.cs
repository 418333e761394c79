using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gacha scenes as the host builds them: PlaythingCapsule ("CapsuleManager" with its capsules and
/// their rarity tables, "CapsuleButton" with its panels) and CapsuleOpen (CapsuleOpenManeger, the
/// capsule's animation events and the reveal effect). Toy 3 is linked to cat 3, as a gacha cat's toy is.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>Prices as set in the Inspector: the normal capsule in fish, the rare one in nyantike.</summary>
	protected const int NormalPrice = 300, RarePrice = 3;

	/// <summary>After StartMain: this file's and the park's scenes are built on load, on top of Main's builder.</summary>
	protected static void GachaAndParkScenes()
	{
		var main = Host.SceneBuilder;
		Host.SceneBuilder = name =>
		{
			main(name);
			if (name == "PlaythingCapsule") BuildGacha();
			if (name == "CapsuleOpen") BuildCapsuleOpen();
			if (name == "TestPark") BuildPark();
		};
	}

	/// <summary>A normal start up to Main, then the gacha scene; its ads are prepared.</summary>
	protected static CapsuleButton StartGacha()
	{
		StartMain();
		GachaAndParkScenes();
		var cat = NekoDataManager.instance.GetNekoData(NekoData.NekoId.ID_NEKO_003);
		cat.nekoSkillData = cat.GetComponent<NekoSkill>();
		Host.Set(ToyDataManager.instance.GetToyData(ToyData.ToyID.TOY_003), "nekoDatacs", cat);
		GameManager.instance.ChangeScene("PlaythingCapsule");
		Host.Frame(3);
		return Get<CapsuleButton>("CapsuleButton");
	}

	/// <summary>
	/// PlaythingCapsule. The normal capsule draws from tables of toy 1, toy 2 and toy 3 at 60/20/20;
	/// the rare one has toy 3 in each table (70/25/5). The event adds nothing to the gacha.
	/// </summary>
	protected static void BuildGacha()
	{
		Scenes.Fade();
		if (AdfurikunManager.instance == null) Ads();
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		var ui = new GameObject("UICanvas", typeof(RectTransform));
		var panels = Scenes.Child(ui, "PanelMaker", typeof(PanelMaker)).GetComponent<PanelMaker>();
		var middle = Scenes.Child(ui, "MiddlePanelMaker", typeof(MiddlePanelMaker)).GetComponent<MiddlePanelMaker>();

		// The event's banner art, which the pick-up panel and banner show while it runs.
		var period = GameObject.Find("EventManager/EventGatya").GetComponent<EventGatyaPeriod>();
		var art = new Sprite { name = "EventBanner", textureRect = new Rect(0, 0, 600, 300) };
		foreach (var f in new[] { "EventGatyaBunner", "EventGatyaBunnerContinuity", "EventPickUpPanelImage", "EventPickUpPanelImageContinuity" })
			Host.Set(period, f, art);
		Host.Set(period, "EventPickUpPanel", Host.Prefab(() =>
		{
			var p = new GameObject("PickUpPanel", typeof(RectTransform));
			var c = Scenes.Child(Scenes.Child(Scenes.Child(Scenes.Child(p, "PaperBase"), "Scroll View"), "Viewport"), "Content");
			Scenes.Child(c, "PickUpList", typeof(Image));
			return p;
		}));

		var manager = new GameObject("CapsuleManager").AddComponent<CapsuleManager>();
		Host.Set(manager, "capsuleData", new[] {
			Capsules(manager, "NormalCapsule", new[] { 60f, 20f, 20f }, 1, 2, 3),
			Capsules(manager, "RareCapsule", new[] { 70f, 25f, 5f }, 3, 3, 3) });
		Host.Set(manager, "CapsulePlaythingPrice", new[] { NormalPrice, RarePrice });
		Host.Set(manager, "normalCapsuleToyText", new[] { Scenes.Child(ui, "NormalPrice", typeof(Text)).GetComponent<Text>() });
		Host.Set(manager, "rareCapsuleToyText", new[] { Scenes.Child(ui, "RarePrice", typeof(Text)).GetComponent<Text>() });
		Host.Set(manager, "PanelMaker", panels);
		Host.Set(manager, "LimitGaytaPanel", Host.Prefab(() => new GameObject("LimitGatyaPanel", typeof(RectTransform), typeof(BackButton))));

		var button = Scenes.Child(ui, "CapsuleButton").AddComponent<CapsuleButton>();
		var boost = Scenes.Child(button.gameObject, "ProbabilityDoubledButton", typeof(Button));
		Scenes.Child(boost, "ProbabilityDoubledText", typeof(Text));
		Host.Set(button, "NormalButton", Scenes.Child(ui, "NormalButton", typeof(Button)));
		Host.Set(button, "RareButton", Scenes.Child(ui, "RareButton", typeof(Button)));
		var banner = Scenes.Child(ui, "CapsuleBanner");
		Scenes.Child(banner, "banner", typeof(Image));
		Host.Set(button, "capsuleBanner", banner);
		Host.Set(button, "middlePnelMaker", middle);
		Host.Set(button, "PnelMaker", panels);
		Host.Set(button, "normalGatyaPanel", YesPanel(Capsule.CAPSULE_RARITY.NOMAL));
		Host.Set(button, "rareGatyaPanel", YesPanel(Capsule.CAPSULE_RARITY.RARE));
		Host.Set(button, "iOSMeasuresScreenObj", Scenes.Child(ui, "iOSMeasuresScreen"));
		button.fishEmptyPlatePrefab = Popup<EnoughChargesItemPanel>("FishEmptyPlate", "errorNumText");
		button.nyantikeEmptyPanelPrefab = Popup<EnoughChargesItemPanel>("NyantikeEmptyPanel", "errorNumText");
		Host.Set(button, "CapsulePlaythingPrice", new[] { NormalPrice, RarePrice });
	}

	/// <summary>A capsule under the manager: one table per rarity (one star up), the given toy in each.</summary>
	static CapsuleData Capsules(CapsuleManager manager, string name, float[] odds, params int[] toys)
	{
		var data = Scenes.Child(manager.gameObject, name).AddComponent<CapsuleData>();
		data.rareProbability = odds;
		Host.Set(data, "personalTableKey", name);
		Host.Set(data, "_resetFlagIndex", new int[0]);
		data.capsuleDataTable = toys.Select((toy, i) =>
		{
			var table = Scenes.Child(data.gameObject, "Table" + i).AddComponent<CapsuleDataTable>();
			table.rarity = (NPlaything.RARITY)i;
			return Host.Set(table, "playthings", new[] { ToyDataManager.instance.GetToyData((ToyData.ToyID)toy) }.ToList());
		}).ToArray();
		return data;
	}

	/// <summary>The confirm panel of a capsule; its yes button draws.</summary>
	static GameObject YesPanel(Capsule.CAPSULE_RARITY rarity)
	{
		return Host.Prefab(() =>
		{
			var p = new GameObject(rarity + "GatyaPanel", typeof(RectTransform));
			Host.Set(p.AddComponent<CapsulePlaythingButton>(), "_rarity", rarity);
			return p;
		});
	}

	/// <summary>
	/// CapsuleOpen: "CapsuleOpenManeger" with the result name, image, stars, the cat details and their
	/// luck badge; the capsule's Animator with CapsuleAnimater, whose Result event shows the
	/// "ResultPlaything" effect (CapsuleEffect); TouchManager reads the flick.
	/// </summary>
	protected static CapsuleOpenManeger BuildCapsuleOpen()
	{
		Scenes.Fade();
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		if (TouchManager.instance == null)
		{
			var touch = new GameObject("TouchManager");
			Host.Set(touch.AddComponent<TouchManager>(), "TapEffect", new GameObject("TapEffect"));
		}
		var canvas = new GameObject("Canvas", typeof(RectTransform));
		var m = new GameObject("CapsuleOpenManeger").AddComponent<CapsuleOpenManeger>();
		Texts(m, "PlaythingResultName", "NekoResultName", "Speedtext", "Staminatext", "Charismatext", "LeaderSkill", "LeaderText");
		m.PlaythingNameBG = Scenes.Child(canvas, "PlaythingNameBG");
		m.PlaythingResultImage = Scenes.Child(canvas, "PlaythingImage", typeof(Image)).GetComponent<Image>();
		m.RarityStarResultImage = Scenes.Child(canvas, "RarityImage", typeof(Image)).GetComponent<Image>();
		Host.Set(m, "RarityStar", Sprites("Star1", "Star2", "Star3", "Star4", "Star5"));
		m.NekoDetails = Scenes.Child(canvas, "NekoDetails");
		m.NekoDetails.SetActive(false);
		m.NekoResulImage = Scenes.Child(m.NekoDetails, "NekoImage", typeof(Image)).GetComponent<Image>();
		var luck = Scenes.Child(m.NekoDetails, "LuckText", typeof(Image));
		Host.Set(m, "LuckText", luck);
		Host.Set(m, "Luckimage", Sprites("LuckUp", "New"));
		var set = Scenes.Child(canvas, "SetCanvas");
		Host.Set(m, "SetCanvas", set);
		Host.Set(m, "LeverArrow", Scenes.Child(set, "LeverArrow", typeof(Image)).GetComponent<Image>());

		var capsule = Scenes.Child(canvas, "Capsule", typeof(Animator));
		Host.Set(m, "CapseleAnime", capsule.GetComponent<Animator>());
		var result = Scenes.Child(canvas, "ResultPlaything");
		result.SetActive(false);
		var effect = result.AddComponent<CapsuleEffect>();
		var flare = Scenes.Child(canvas, "Flare");
		foreach (var f in new[] { "GetText", "PlaythingName" }) Host.Set(effect, f, Scenes.Child(result, f));
		Host.Set(effect, "PlaythingImage", m.PlaythingResultImage.gameObject);
		Host.Set(effect, "RarityImage", m.RarityStarResultImage.gameObject);
		Host.Set(effect, "NekoActive", m.NekoDetails);
		Host.Set(effect, "NekoDetails", m.NekoDetails);
		Host.Set(effect, "Flare", flare);
		Host.Set(effect, "LuckText", luck);
		var animater = capsule.AddComponent<CapsuleAnimater>();
		Host.Set(animater, "ResultEffect", Scenes.Child(canvas, "ResultEffect"));
		Host.Set(animater, "ResultPlaything", result);
		Host.Set(animater, "BgImage", Scenes.Child(canvas, "Bg", typeof(Image)).GetComponent<Image>());
		Host.Set(animater, "Bg_Flare", Scenes.Child(canvas, "BgFlare"));
		return m;
	}
}
