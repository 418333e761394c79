/*
 * Pauses a run and checks that distance, score and player position stay frozen for 120 frames and
 * that the stop button stops taking raycasts. Back enters COUNT, and after Countdown time runs
 * again. Stopping a second time and giving up returns to Main with the game state set to main, and
 * neither the caught cat nor the Natuki count is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J19_Pause : TestWorld
{
	[Fact]
	public void PauseFreezesTheRunResumeCountsDownAgainGiveUpSavesNothing()
	{
		var run = StartRun(30f, 0);
		var stray = Stray();
		var id = stray.GetComponent<NekoData>().nekoId;
		Touch(stray);
		Host.Frame(30);
		var stop = Get<StopButton>("StopButton");
		Assert.True(stop.GetComponent<Image>().raycastTarget);

		stop.PushStopButton();
		// A snapshot is taken right after the stop, so any change during the 120 frames would
		// break the equal checks that follow.
		float left = run.distance;
		long score = run.score;
		var at = GameObject.Find("PlayerNeko").transform.position;
		Host.Frame(120);
		Assert.Equal(InGameManager.INGAMEMODE.STOP, run.MODE);
		Assert.Equal(left, run.distance);
		Assert.Equal(score, run.score);
		Assert.Equal(at, GameObject.Find("PlayerNeko").transform.position);
		Assert.False(stop.GetComponent<Image>().raycastTarget);

		Get<StopPanel>("StopPanel(Clone)").PushBackBoutton();
		Host.Frame();
		Assert.Equal(InGameManager.INGAMEMODE.COUNT, run.MODE);
		Assert.True(GameObject.Find("StopPanel(Clone)") == null);
		Countdown();
		Host.Frame(90);
		// Distance falls while the run goes on, so a lower value shows that time resumed.
		Assert.True(run.distance < left, "time runs again");
		Assert.NotEqual(at, GameObject.Find("PlayerNeko").transform.position);

		stop.PushStopButton();
		Get<StopPanel>("StopPanel(Clone)").PushGiveUpButton();
		FramesUntil(() => ActiveScene == "Main");
		Assert.Equal(GameManager.GameScene.GAMESTATE_MAIN, GameManager.instance.gameScene);
		Assert.Equal(0, CollectNekoNumManager.instance.LoadNekoNum(id));
		Assert.Equal(0, CollectNekoNumManager.instance.LoadNekoNatuki(NekoData.NekoId.ID_NEKO_001));
	}
}
