using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The header of the home scenes: "Header" (HeaderManager) with its gauges, the PanelMaker and
/// MiddlePanelMaker the shops open under, the shop and popup prefabs it instantiates; and the ad
/// manager it calls.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>
	/// Call inside Host.Load or a SceneBuilder, after Boot; PanelMaker and MiddlePanelMaker already
	/// under parent are used, others made there. Shop amounts (set in the Inspector in the
	/// game): 5 stamina for 1 nyantike; 1000 fish for 1 nyantike and back; pack "nyantike_006" (6, 480 yen).
	/// The charges shop holds "PurchaseButton", "FishTradeButton" and "MovieTrade".
	/// </summary>
	protected static HeaderManager Header(Transform parent = null)
	{
		var header = UI("Header", parent, typeof(HeaderManager)).GetComponent<HeaderManager>();
		foreach (var gauge in new[] { typeof(StaminaGauge), typeof(FishGauge), typeof(NyantikeGauge) })
			UI("Text", UI(gauge.Name, header.transform, gauge).transform, typeof(Text));
		Host.Set(header, "PanelMaker", Maker<PanelMaker>("PanelMaker", parent));
		Host.Set(header, "middlePanelMaker", Maker<MiddlePanelMaker>("MiddlePanelMaker", parent));
		Host.Set(header, "optionPanel", Host.Prefab(() => OptionScreen().gameObject));

		var stamina = Popup<StaminaPanel>("StaminaShopPanel");
		Host.Set(Host.Set(Part<StaminaShopButton>(stamina, "StaminaShopButton"), "heart", 5), "chargesItem", 1);
		var fish = Popup<FishPanel>("FishShopPanel");
		Trade(Part<FishTradeButton>(fish, "FishTradeButton"));
		var charges = Popup<FishPanel>("ChargesItemShopPanel");
		var buy = Part<PurchaseButton>(charges, "PurchaseButton");
		Host.Set(Host.Set(Host.Set(buy, "purchaseKey", "nyantike_006"), "nyantikeCount", 6), "requireYen", 480);
		Trade(Part<FishTradeButton>(charges, "FishTradeButton"));
		Texts(Part<MovieTrade>(charges, "MovieTrade"), "movieCount");
		Host.Set(header, "staminaShopPanel", stamina);
		Host.Set(header, "fishShopPanel", fish);
		Host.Set(header, "ChargesItemShopPanel", charges);

		Host.Set(header, "CheckBuyNyantike", Popup<ChargesItemTradeMoneyPanel>("CheckBuyNyantike", "ChargesItemNum", "money"));
		Host.Set(header, "CheckChangeNyantike", Popup<ChargesItemTradeFishPanel>("CheckChangeNyantike", "fishNum", "chargesItemNum"));
		Host.Set(header, "CheckChangefish", Popup<FishTradeChargesItemPanel>("CheckChangefish", "fishNum", "chargesItemNum"));
		Host.Set(header, "CheckChangeheart", Popup<StaminaTradePanelChargesItem>("CheckChangeheart", "heartText", "chargesItemText"));
		Host.Set(header, "CheckViewingNyantike", Popup<MovieAddPanel>("CheckViewingNyantike", "movieNum"));
		foreach (var error in new[] { "ErrorChangeNyantike", "ErrorChangefish", "ErrorChangeheart" })
			Host.Set(header, error, Popup<EnoughChargesItemPanel>(error, "errorNumText"));
		return header;
	}

	/// <summary>Boot, then a scene holding the header and the fade, sound and ad managers it calls; one frame run.</summary>
	protected static HeaderManager HeaderScene()
	{
		Boot();
		HeaderManager header = null;
		Host.Load(() => { Scenes.Fade(); Scenes.Audio(); Ads(); header = Header(); });
		Host.Frame();
		return header;
	}

	/// <summary>"AdfurikunManager" with the banner, interstitial and reward utilities of the ad stand-in.</summary>
	protected static AdfurikunManager Ads()
	{
		var go = new GameObject("AdfurikunManager");
		var ads = go.AddComponent<AdfurikunManager>();
		Host.Set(ads, "adfurikun", UI("Banner", go.transform, typeof(AdfurikunUtility)).GetComponent<AdfurikunUtility>());
		Host.Set(ads, "adfurikunMovieInterstitial", UI("Interstitial", go.transform, typeof(AdfurikunMovieInterstitialUtility)).GetComponent<AdfurikunMovieInterstitialUtility>());
		return Host.Set(ads, "adfurikunMovieReward", UI("Reward", go.transform, typeof(AdfurikunMovieRewardUtility)).GetComponent<AdfurikunMovieRewardUtility>());
	}

	/// <summary>The panel now open under "PanelMaker" or "MiddlePanelMaker" (the last one made).</summary>
	protected static T Open<T>(string maker = "PanelMaker")
	{
		var t = GameObject.Find(maker).transform;
		return t.childCount == 0 ? default(T) : t.GetChild(t.childCount - 1).GetComponentInChildren<T>();
	}

	static GameObject UI(string name, Transform parent, params Type[] types)
	{
		var go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>The panel maker already under parent (e.g. the Main scene's), else a new one.</summary>
	static T Maker<T>(string name, Transform parent) where T : Component
	{
		var found = parent != null ? parent.Find(name) : null;
		return (found != null ? found.gameObject : UI(name, parent, typeof(T))).GetComponent<T>();
	}

	static void Trade(FishTradeButton b) { Host.Set(Host.Set(b, "nyantikeCount", 1), "fishCount", 1000); }

	static GameObject Popup<T>(string name, params string[] texts) where T : Component
	{
		return Host.Prefab(() => { var go = new GameObject(name, typeof(T)); Texts(go.GetComponent<T>(), texts); return go; });
	}

	static T Part<T>(GameObject prefab, string name) where T : Component
	{
		T part = null;
		Host.Prefab(() => { part = UI(name, prefab.transform, typeof(T)).GetComponent<T>(); return part.gameObject; });
		return part;
	}

	/// <summary>Sets each named Text field of c to a Text child of that name.</summary>
	static void Texts(Component c, params string[] fields)
	{
		foreach (var f in fields)
			Host.Set(c, f, UI(f, c.transform, typeof(Text)).GetComponent<Text>());
	}
}
