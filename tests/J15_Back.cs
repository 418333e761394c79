/*
 * Checks the back button and Escape. Back closes PanelMaker's panel before MiddlePanelMaker's, and
 * once none remain the banner is hidden and the back button gives way to the recommend button.
 * Escape opens a single quit panel whose yes saves, asks the host to quit and closes the panel.
 * The second test shows that an Escape press in a scene without panels still opens the quit panel
 * in the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J15_Back : TestWorld
{
	[Fact]
	public void BackClosesTheTopPanelFirstAndEscapeOpensOneQuitPanelThatSavesAndQuits()
	{
		Boot();
		BackButtonManager back = null;
		Host.Load(() => { Scenes.Audio(); Scenes.Fade(); Ads(); new GameObject("TutorialManager", typeof(TutorialManager)); back = BackAndEscape(); });
		Host.Frame();
		// The same InfoPanel prefab is placed in both layers, so each back press can be traced by
		// the child counts.
		var info = Host.Prefab(() => new GameObject("InfoPanel", typeof(RectTransform), typeof(InfoPanel)));
		var top = Get<PanelMaker>("PanelMaker").transform;
		var middle = Get<MiddlePanelMaker>("MiddlePanelMaker").transform;
		middle.GetComponent<MiddlePanelMaker>().CreatePanel(info, Vector2.zero);
		top.GetComponent<PanelMaker>().CreatePanel(info, Vector2.zero);
		AdfurikunManager.instance.ShowBannerAd(true);
		back.Change = true;

		// The first back press removes the top layer's panel but keeps the banner and the back
		// button, because a middle panel is still open.
		back.PushBackButton();
		Host.Frame();
		Assert.Equal(0, top.childCount);
		Assert.Equal(1, middle.childCount);
		Assert.True(AdfurikunManager.instance.isShowBanner);
		Assert.True(back.transform.Find("BackButton").gameObject.activeSelf);
		back.PushBackButton();
		Host.Frame(2);
		Assert.Equal(0, middle.childCount);
		Assert.False(AdfurikunManager.instance.isShowBanner);
		Assert.False(back.transform.Find("BackButton").gameObject.activeSelf);
		Assert.True(back.transform.Find("RecommendButton").gameObject.activeSelf);

		// The key is held for two frames, released, then pressed again. The single child that
		// follows shows the presses did not stack quit panels.
		Host.SetKey(KeyCode.Escape, true);
		Host.Frame(2);
		Host.SetKey(KeyCode.Escape, false);
		Host.Frame();
		Host.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Assert.Equal(1, top.childCount);
		// A value set just before yes is read back after the restart, which shows the quit path
		// saved data.
		SaveData.instance.Set("J15Key", 7);
		Open<EscapePanel>().PushYes();
		Assert.True(Host.QuitRequested);
		Host.Frame();
		Assert.Equal(0, top.childCount);

		Restart();
		Boot();
		Assert.Equal(7, SaveData.instance.LoadInt("J15Key"));
	}

	[Fact]
	public void EscapeInASceneWithoutPanelsStillOpensTheQuitPanelInTheNext()
	{
		Boot();
		Host.Load(() => BackAndEscape());
		// SceneBuilder adds a PanelMaker only when Main loads, so the Escape press in Game has no
		// panel layer.
		Host.SceneBuilder = name => { if (name == "Main") new GameObject("PanelMaker", typeof(PanelMaker)); };
		SceneManager.LoadScene("Game");
		Host.Frame();
		Host.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Host.SetKey(KeyCode.Escape, false);
		SceneManager.LoadScene("Main");
		Host.Frame();
		Host.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Assert.NotNull(Open<EscapePanel>());
	}
}
