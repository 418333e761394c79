/*
 * Tests the ready panel shown before a run. Toggling an item charges fish, and untoggling or
 * backing out refunds it. Start with no stamina opens the shortage panel instead of loading Game.
 * Start with stamina spends the point, records the time item and loads Game with its bonus added
 * to the run's time. In Main, an item the player cannot afford opens the header's shortage panel
 * and stays off.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J16_ReadyPanel : TestWorld
{
	[Fact]
	public void ItemsCostFishAreRefundedAndStartSpendsStaminaAndLoadsGame()
	{
		BootForPlay();
		PlayScenes(60f);
		PlayerDataManager.instance.AddFish(30);
		Host.Load(() =>
		{
			Scenes.Fade();
			var ui = new GameObject("UICanvas", typeof(RectTransform));
			Scenes.Child(ui, "MiddlePanelMaker").AddComponent<MiddlePanelMaker>();
			Scenes.Child(ui, "PanelMaker").AddComponent<PanelMaker>();
		});
		var prefab = ReadyPanelPrefab();
		// open builds the panel under MiddlePanelMaker, runs SetUp and lets a frame pass, so the
		// name text and item buttons are filled before use.
		System.Func<ReadyPanel> open = () =>
		{
			var p = Get<MiddlePanelMaker>("MiddlePanelMaker").CreatePanel(prefab, Vector2.zero).GetComponent<ReadyPanel>();
			p.SetUp();
			Host.Frame();
			return p;
		};
		var panel = open();
		Assert.Equal("Cat 1", Get<Text>("nekoName").text);
		var time = Get<ReadyButtom>("TimeUp");
		var guard = Get<ReadyButtom>("GuardUp");
		// Starting from 30 fish, both items bring the count to 0. Turning GuardUp off gives back
		// 20, which leaves TimeUp as the 10 fish.
		time.PushButtom();
		guard.PushButtom();
		Assert.Equal(0, PlayerDataManager.instance.fishNum);
		Assert.Equal("GuardUpOn", guard.GetComponent<Image>().sprite.name);
		guard.PushButtom();
		Assert.Equal(20, PlayerDataManager.instance.fishNum);
		guard.PushButtom();
		panel.PushButton();                                    // back: both refunded
		Host.Frame();
		Assert.Equal(30, PlayerDataManager.instance.fishNum);
		Assert.True(panel == null);

		panel = open();
		Get<ReadyButtom>("TimeUp").PushButtom();
		// Five spends empty the stamina. Starting then opens one panel under PanelMaker, and after
		// a frame the active scene is still empty.
		for (int i = 0; i < 5; i++) StaminaManager.instance.AddStamina(-1);
		panel.ChangeInGameScene();                             // no stamina: shortage panel, no run
		Assert.Equal(1, GameObject.Find("PanelMaker").transform.childCount);
		Host.Frame();
		Assert.Equal("", ActiveScene);

		StaminaManager.instance.AddStamina(1);
		panel.ChangeInGameScene();
		// The start takes the single restored point, and the TimeUp item is recorded as 10 in
		// readyButtomDic.
		Assert.Equal(0, StaminaManager.instance.staminaCount);
		Assert.Equal(10f, PlayerDataManager.instance.readyButtomDic[READYBUTTOM.ITEMID.TIME_UP]);
		Host.Frame();
		Assert.Equal("Game", ActiveScene);
		Assert.Equal(70f, InGameManager.instance.distance);     // 60 s and the item's 10
		// 20 is the 30 fish minus TimeUp's 10, which is kept when the run starts.
		Assert.Equal(20, PlayerDataManager.instance.fishNum);
	}

	[Fact]
	public void InMainTooFewFishForAnItemOpensTheHeadersShortagePanel()
	{
		var main = StartMain();
		// Host.Set puts the test prefab into main's ReadyPanel field before CreateRedayPanel
		// builds it.
		Host.Set(main, "ReadyPanel", ReadyPanelPrefab());
		main.CreateRedayPanel();
		Host.Frame();
		Get<ReadyButtom>("GuardUp").PushButtom();
		Assert.NotNull(Open<EnoughChargesItemPanel>());
		Assert.Equal(0, PlayerDataManager.instance.fishNum);
		Assert.Equal("GuardUpOff", Get<ReadyButtom>("GuardUp").GetComponent<Image>().sprite.name);
	}
}
