/*
 * Checks the login bonus panel on a first login after yesterday's streak of 1: days 1 to 3 are
 * stamped with day 3 animated, a single gift of 30 hearts arrives within five frames, and pushing
 * the panel's button returns to the main state with the news panel in its place and still one
 * gift.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class J06_LoginBonus : TestWorld
{
	[Fact]
	public void TheBonusStampsTheStreakGivesTodaysGiftOnceAndOpensTheNews()
	{
		SaveLastLogin(DateTime.Today.AddDays(-1), 1);
		StartMain();
		var maker = Get<Transform>("MiddlePanelMaker");
		Assert.Equal(1, maker.childCount);
		var panel = maker.GetChild(0);
		Assert.Equal(new[] { true, true, true, false, false, false, false },
			Enumerable.Range(1, 7).Select(d => panel.Find("Day" + d + "/Stamp").gameObject.activeSelf));
		Assert.True(panel.Find("Day3/Stamp").GetComponent<Animator>().enabled);
		Host.Frame(5);
		var gift = Assert.Single(PresentStock.instance.GetPresentList());
		Assert.Equal(PresentData.KIND.PRESENT_HEART, gift.kind);
		Assert.Equal(30, gift.presentNum);

		panel.GetComponent<LoginBonus>().PushButton();
		Host.Frame(5);
		Assert.Equal(GameManager.GameScene.GAMESTATE_MAIN, GameManager.instance.gameScene);
		Assert.Equal("LoginNewsPanel(Clone)", Assert.Single(maker.Cast<Transform>()).name);
		Assert.Single(PresentStock.instance.GetPresentList());
	}
}
