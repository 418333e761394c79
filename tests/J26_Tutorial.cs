using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J26_Tutorial : TestWorld
{
	static TutorialManager.TUTORIARUSTAGE Stage { get { return TutorialManager.instance.nowTutorialStage; } }

	static void Until(string scene) { FramesUntil(() => ActiveScene == scene, 1200); Host.Frame(); }

	static void Catch(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Touch(Stray());
			Host.Frame();
		}
	}

	[Fact]
	public void AFirstStartIsTakenThroughEveryStageToMainAndTheNextStartSkipsIt()
	{
		var title = RunToTitle();
		Host.Load(() => new GameObject("DebugManager", typeof(DebugManager)));
		Host.SceneBuilder = TutorialScenes;
		title.PushStartButtom();
		Host.Set(TutorialTextManager.instance, "textObj", TutorialTexts());
		Until("TutorialMain");

		// 1: the first text, then the next button.
		FramesUntil(() => GameObject.Find("TutorialButton") != null);
		Assert.Equal("TutorialText0(Clone)", TutorialTextManager.instance.nowtext.name);
		TutorialMainManager.instance.TutorialNextButtom();
		// 2: the how-to screen: two texts, then its next button.
		Until("TutorialGame");
		Assert.Equal(GameManager.GameScene.GAMESTATE_TUTORIAL, GameManager.instance.gameScene);
		FramesUntil(() => GameObject.Find("NextButton") != null);
		Assert.Equal("TutorialText2(Clone)", TutorialTextManager.instance.nowtext.name);
		TutorialGameManager.instance.NextButtom();
		// 3: a run: the countdown, then five texts; 4: catch five cats.
		Until("TutorialGame2");
		FramesUntil(() => InGameManager.instance.MODE == InGameManager.INGAMEMODE.COUNT);
		Countdown();
		Touch(Stray());
		Assert.Single(InGameManager.instance.NekoList);   // no catching while the texts explain
		FramesUntil(() => Stage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_4, 60 * 40);
		Assert.Equal("TutorialText7(Clone)", TutorialTextManager.instance.nowtext.name);
		Catch(5);
		Assert.Equal(0f, FiverBarManager.instance.fiverGauge);
		Assert.True(TutorialTextManager.instance.nowtext.transform.Find("ClearImage").gameObject.activeSelf);
		// 5, 6: two more texts; the gauge stands at 0.7 and catches fill it: the fever, then the run ends.
		FramesUntil(() => Stage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_6, 60 * 11);
		Assert.Equal(0.7f, FiverBarManager.instance.fiverGauge);
		Catch(7);
		Assert.True(FiverBarManager.instance.infiver);
		Until("TutorialMain");
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_7, Stage);

		// 7: the gift panel puts its gift into the present box; claiming all of it: 8.
		FramesUntil(() => !FadeManager.instance.IsFade);
		var main = Get<MainSceneManager>("MainSceneManager");
		Assert.True(Get<Button>("PresentButton").interactable && !Get<Button>("ParkButton").interactable);
		var gift = Open<TutoriaPanel>();
		gift.Present();
		Object.Destroy(gift.gameObject);   // its button also closes it
		main.CreatePresentPanel();
		Host.Frame();
		Open<PresentMenuPanel>("MiddlePanelMaker").CreateAllGetBoard();
		Host.Frame();
		Open<AllGetPresentPanel>().PushAllGetButton();
		Host.Frame();
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_8, Stage);
		Assert.Equal(10, PurchasableCurrencyManager.instance.currencyCount);
		// 8: back closes the box: 9; the park button: 10, the tutorial park.
		Get<BackButtonManager>("BackButtonManager").PushBackButton();
		Host.Frame();
		Assert.True(Get<Button>("ParkButton").interactable);
		main.ChangeParkScene();
		Until("TutorialTestPark");
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_10, Stage);
		// 10: the gacha button: 11; the draw gives the sure stray toy: 12, the reveal, then back.
		Assert.True(Get<Button>("BillingButtom").interactable && !Get<Button>("MainButtom").interactable);
		ParkSceneManager.instance.ChageBilling();
		Until("TutorialPlaythingCapsule");
		Get<CapsuleButton>("CapsuleButton").OpenNormalGatyaPanel();
		Host.Frame();
		Open<CapsulePlaythingButton>("MiddlePanelMaker").YesButton();
		Until("CapsuleOpen");
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_12, Stage);
		Assert.Equal(1, CollectToyNum.instance.LoadToyNum(ToyData.ToyID.TOY_003));
		Host.SetMouse(true, new Vector3(360, 900));
		Host.Frame();
		Host.SetMouse(false, new Vector3(360, 300));
		Host.Frame();
		Get<CapsuleAnimater>("Canvas/Capsule").Result();
		Host.Frame(60);
		Host.SetMouse(true, new Vector3(360, 640));
		Until("TutorialPlaythingCapsule");
		Host.SetMouse(false, new Vector3(360, 640));
		// 12: the park button: 13, the park; its main button: 14.
		Assert.True(Get<Button>("ParkButton").interactable && !Get<Button>("NormalButton").interactable);
		Get<BackButtonManager>("BackButtonManager").PushSeaneBackButton();
		Until("TutorialTestPark");
		Assert.True(Get<Button>("MainButtom").interactable);
		ParkSceneManager.instance.ChangeMain();
		Until("TutorialMain");
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_14, Stage);
		// 14: the cat dictionary's choose button: 15; the game button's ready panel starts a run: 16.
		FramesUntil(() => !FadeManager.instance.IsFade);
		main = Get<MainSceneManager>("MainSceneManager");
		main.CreateDictionaryPanel();
		Host.Frame();
		Open<NekoDictionary>("MiddlePanelMaker").PushchangeButton();
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_15, Stage);
		Assert.True(Get<Button>("GameButton").interactable && !Get<Button>("DictinaryButton").interactable);
		Get<BackButtonManager>("BackButtonManager").PushBackButton();
		FramesUntil(() => !FadeManager.instance.IsFade);
		main.CreateRedayPanel();
		Host.Frame();
		Open<ReadyPanel>("MiddlePanelMaker").ChangeInGameScene();
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_16, Stage);
		Until("Game");
		FramesUntil(() => InGameManager.instance.MODE == InGameManager.INGAMEMODE.COUNT);
		Countdown();
		FramesUntil(() => InGameManager.instance.MODE == InGameManager.INGAMEMODE.END, 60 * 10);
		GameObject.Find("Canvas/EndAnimation").GetComponent<IngameEndAnimation>().EndAnimation();
		Until("Result");
		GameObject.Find("SkipButton").GetComponent<SkipButton>().PushButton();
		for (int i = 0; i < 2000 && !ResultManager.instance.EndFlag; i++) ResultFrames(1);
		GameObject.Find("NextButton").GetComponent<NextButton>().PushButton();
		Until("TutorialMain");
		// 16: the last gift ends the tutorial: the gift in the box, missions made, a user ID, Main.
		FramesUntil(() => Open<TutoriaPanel>() != null);
		Open<TutoriaPanel>().Present();
		Until("Main");
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_END, Stage);
		Assert.Equal(PresentData.REASON.REASON_FIRST_PLAY, PresentStock.instance.GetPresentList()[0].reason);
		Assert.Equal(3, DailyMissonManager.instance.todayMissionData.Count);
		Assert.Equal(3, WeeklyMissionManager.instance.weeklyMissionData.Count);
		Assert.NotEqual(0u, GameManager.instance.userID);
		Assert.Equal(0, SaveData.instance.LoadInt("NeedTutorialKey"));
		Host.Frame(10);

		// The next start is a normal one: Title, Init, Main.
		Restart();
		title = RunToTitle();
		Host.SceneBuilder = TutorialScenes;
		title.PushStartButtom();
		Assert.False(GameManager.instance.ApplicationData.isFirstStartUp);
		Until("Main");
	}
}
