/*
 * Checks the Title scene after the title and common bundles download: the gauge is full and hidden
 * and the start and cache-clear controls are usable. The start button sends a first start into the
 * tutorial and a later start to Init, both on the next frame. Clear drops the downloaded bundles
 * and returns to First after a delay, and the first-start date survives a change of device
 * culture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J03_Title : TestWorld
{
	[Fact]
	public void TheBundlesDownloadThenTheStartButtonLeadsAFirstStartIntoTheTutorial()
	{
		var title = RunToTitle();
		string error;
		foreach (var bundle in new[] { "title", "common" })
			Assert.NotNull(AssetBundleManager.instance.GetDownloadedAssetBundle(bundle, out error));
		Assert.Equal(1f, title.Assetgauge.transform.Find("LoadGauge").GetComponent<Image>().fillAmount);
		Assert.False(title.Assetgauge.activeSelf);
		Assert.True(title.StartButton.activeSelf && title.CacheClear.interactable);

		title.PushStartButtom();
		Assert.True(GameManager.instance.ApplicationData.isFirstStartUp);
		Assert.Equal(TutorialManager.TUTORIARUSTAGE.TUTORIAL_1, TutorialManager.instance.nowTutorialStage);
		Host.Frame();
		Assert.Equal("Init", ActiveScene);
		Assert.Equal(GameManager.GameScene.GAMESTATE_TUTORIAL, GameManager.instance.gameScene);
	}

	[Fact]
	public void AStartAfterTheTutorialGoesToInitAndClearGoesBackToFirst()
	{
		RunToTitle().PushStartButtom();
		// A NeedTutorialKey of 0, saved before Restart, stands for a finished tutorial, so the
		// next start is no longer a first start.
		SaveData.instance.Set("NeedTutorialKey", 0);
		SaveData.instance.Save();
		Restart();
		RunToTitle().PushStartButtom();
		Assert.False(GameManager.instance.ApplicationData.isFirstStartUp);
		Host.Frame();
		Assert.Equal("Init", ActiveScene);

		Restart();
		RunToTitle().Clear();
		string error;
		Assert.Null(AssetBundleManager.instance.GetDownloadedAssetBundle("title", out error));
		// The return to First is not immediate; 61 frames are enough for Clear to reach it.
		Host.Frame(61);
		Assert.Equal("First", ActiveScene);
	}

	[Fact]
	public void TheFirstStartDayStillReadsAfterTheDeviceLanguageChanged()
	{
		// th-TH uses the Thai Buddhist calendar by default, so a first-start date written there
		// must still read as today once the test runs in its own culture.
		InCulture("th-TH", () => RunToTitle().PushStartButtom());
		Restart();
		RunToTitle().PushStartButtom();
		Assert.Equal(DateTime.Today, GameManager.instance.firstStartUpDate);
	}
}
