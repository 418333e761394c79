/*
 * Boots the game and checks that its managers exist, that a second GameManager is gone a frame
 * later, that SaveData stores values in PlayerPrefs in a form other than their plain text and
 * reads them back after Restart, and that a scene change lands on the next frame with SaveData
 * kept.
 */
using UnityEngine;
using Xunit;

public class J01_Boot : TestWorld
{
	[Fact]
	public void GameManagerCreatesTheManagersAndSaveDataSurvivesARestart()
	{
		var gm = Boot();
		foreach (var name in new[] { "SaveData", "PlayerDataManager", "PurchaseCurrencyManager", "StaminaManager", "CollectToyNum", "AssetBundleManager" })
			Assert.True(GameObject.Find(name) != null, name);
		Assert.NotNull(gm.ApplicationData);

		var second = new GameObject("GameManager", typeof(GameManager));
		Host.Frame();
		// Compared with == so that a destroyed GameObject counts as null, as Unity's Object
		// equality does.
		Assert.True(second == null);
		Assert.Same(gm, GameManager.instance);

		SaveData.instance.SaveInt("J01Key", 42);
		Host.Frame();
		var stored = PlayerPrefs.GetString("J01Key");
		Assert.NotEqual("42", stored);
		Assert.Equal(42, SaveData.instance.LoadInt("J01Key"));

		Restart();
		Assert.False(PlayerPrefs.GetString("J01Key") == "");
		Boot();
		Assert.Equal(42, SaveData.instance.LoadInt("J01Key"));

		GameManager.instance.ChangeScene("Result");
		Assert.Equal(GameManager.GameScene.GAMESTATE_RESULT, GameManager.instance.gameScene);
		Host.Frame();
		Assert.Equal("Result", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.True(GameObject.Find("SaveData") != null, "kept");
	}
}
