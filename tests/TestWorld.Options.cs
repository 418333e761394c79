using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The option screen: "OptionPanel" with its user ID text, sound button and sprites, link URLs and
/// the how-to, support and records (DataPanel) prefabs it opens under "PanelMaker"; the back button and the Escape key over the
/// panel makers.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>
	/// Call inside Host.Load. Its Start needs AudioManager and AdfurikunManager; the sound button
	/// shows sprite "On" or "Off"; the how-to panel has three pages "Page0".."Page2"; the records
	/// panel's counters (children "tomoneko", "score", "time", "totalNeko", "mostPlay") draw Digits and
	/// its rank titles are "Title0".."Title4". The support panel ("TimeText", "DataText") needs the
	/// cat and toy tables and CollectNekoNumManager, the records panel NekoDataManager.
	/// </summary>
	protected static OptionPanel OptionScreen()
	{
		var option = new GameObject("OptionPanel", typeof(RectTransform)).AddComponent<OptionPanel>();
		Host.Set(option, "volumuSwitchSprite", new[] { new Sprite { name = "On" }, new Sprite { name = "Off" } });
		Host.Set(option, "IDText", UI("IDText", option.transform, typeof(Text)).GetComponent<Text>());
		Host.Set(option, "volumuButton", UI("VolumeButton", option.transform, typeof(Image), typeof(Button)).GetComponent<Button>());
		option.privacyPolicyURL = "https://example.com/privacy";
		option.questionURL = "https://example.com/question";
		option.twetterURL = "https://example.com/twitter";
		Host.Set(option, "howtoPanel", Host.Prefab(() =>
		{
			var howto = new GameObject("HowtoPanel", typeof(RectTransform), typeof(HowtoPanel));
			var panel = howto.GetComponent<HowtoPanel>();
			Host.Set(panel, "BoradImage", UI("Board", howto.transform, typeof(Image)).GetComponent<Image>());
			Host.Set(panel, "backButton", UI("BackButton", howto.transform, typeof(Button)));
			Host.Set(panel, "nextButton", UI("NextButton", howto.transform, typeof(Button)));
			Host.Set(panel, "howtoBorad", Enumerable.Range(0, 3).Select(i => new Sprite { name = "Page" + i }).ToArray());
			return howto;
		}));
		Host.Set(option, "supportPanel", Host.Prefab(() =>
		{
			var support = new GameObject("SupportPanel", typeof(RectTransform), typeof(SupportPanel));
			Texts(support.GetComponent<SupportPanel>(), "TimeText", "DataText");
			return support;
		}));
		Digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
		Host.Set(option, "DataObj", Host.Prefab(() =>
		{
			var data = new GameObject("DataPanel", typeof(RectTransform));
			var panel = data.AddComponent<DataPanel>();
			foreach (var f in new[] { "tomoneko", "score", "time", "totalNeko", "mostPlay" })
			{
				var counter = UI(f, data.transform, typeof(NumberControl));
				Host.Set(counter.GetComponent<NumberControl>(), "numbers", Counter(counter.transform, 6));
				Host.Set(panel, f, counter);
			}
			Host.Set(panel, "rank", UI("rank", data.transform, typeof(Image)));
			Host.Set(panel, "mostPlayImage", UI("mostPlayImage", data.transform, typeof(Image)));
			Host.Set(panel, "resultTitleImage", Enumerable.Range(0, 5).Select(i => new Sprite { name = "Title" + i }).ToArray());
			return data;
		}));
		return option;
	}

	/// <summary>
	/// Call inside Host.Load: "PanelMaker" and "MiddlePanelMaker", "BackButtonManager" over them with
	/// its "BackButton" and "RecommendButton", and "EscapeManager" with the "EscapePanel" prefab.
	/// Closing a middle panel also needs AdfurikunManager, FadeManager and TutorialManager.
	/// </summary>
	protected static BackButtonManager BackAndEscape()
	{
		var back = new GameObject("BackButtonManager").AddComponent<BackButtonManager>();
		Host.Set(back, "panelMaker", new GameObject("PanelMaker", typeof(PanelMaker)).GetComponent<PanelMaker>());
		Host.Set(back, "middlePanelMaker", new GameObject("MiddlePanelMaker", typeof(MiddlePanelMaker)).GetComponent<MiddlePanelMaker>());
		Host.Set(back, "backButton", UI("BackButton", back.transform, typeof(Button)));
		Host.Set(back, "recommendButton", UI("RecommendButton", back.transform, typeof(Button)));
		Host.Set(new GameObject("EscapeManager").AddComponent<EscapeManager>(), "EscapePanel",
			Host.Prefab(() => new GameObject("EscapePanel", typeof(RectTransform), typeof(EscapePanel))));
		return back;
	}
}
