/*
 * Follows Init after the title: on a first start it reaches TutorialMain two frames later with
 * PresentStock, ID_NEKO_001 released and the home BGM playing; with isFirstStartUp cleared, Init
 * leads to Main within three frames.
 */
using UnityEngine;
using Xunit;

public class J04_Init : TestWorld
{
	[Fact]
	public void InitFindsTheDataThenLoadsTutorialMainOnAFirstStartAndMainOtherwise()
	{
		RunToTitle().PushStartButtom();
		Host.Frame();
		Assert.Equal("Init", ActiveScene);
		Host.Frame(2);
		Assert.Equal("TutorialMain", ActiveScene);
		Assert.NotNull(PresentStock.instance);
		Assert.True(NekoDataManager.instance.IsReleaseNeko(NekoData.NekoId.ID_NEKO_001));
		Assert.True(AudioManager.instance.IsPlayingBGM("01_home"));
		Assert.Equal(GameManager.GameScene.GAMESTATE_TUTORIAL, GameManager.instance.gameScene);

		GameManager.instance.ApplicationData.isFirstStartUp = false;
		GameManager.instance.ChangeScene("Init");
		Host.Frame(3);
		Assert.Equal("Main", ActiveScene);
	}
}
