using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: loads the first scene and runs frames until the game reaches the home scene
/// (TutorialMain on a first start, Main after the tutorial), pressing the title's start button as a
/// player would. Prints each scene change, the player's saved state and the game's Debug log.
/// </summary>
static class Program
{
	const int MaxFrames = 60 * 60;

	static int Main()
	{
		Host.DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlayerData");
		Host.Version = "1.0.0";
		Host.Reset();
		Host.SceneBuilder = Scenes.Build;
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("== Scene: " + scene.name + " (frame " + frame + ")");
		Console.WriteLine("Server: " + Scenes.ServerUrl);
		Console.WriteLine("Save data: " + Host.DataPath);

		SceneManager.LoadScene("First");
		bool pressed = false;
		for (frame = 0; frame < MaxFrames && !Host.QuitRequested; frame++)
		{
			string scene = SceneManager.GetActiveScene().name;
			if (scene == "TutorialMain" || scene == "Main")
			{
				PrintPlayer();
				Application.Quit();
				return 0;
			}
			var title = UnityEngine.Object.FindObjectOfType<TitleSceneManager>();
			if (!pressed && title != null && title.StartButton.activeInHierarchy)
			{
				Console.WriteLine("== Start button pressed");
				title.PushStartButtom();
				pressed = true;
			}
			Host.Frame();
		}
		Console.WriteLine("The home scene was not reached; the game stopped in " + SceneManager.GetActiveScene().name);
		return 1;
	}

	static int frame;

	static void PrintPlayer()
	{
		Console.WriteLine("Player: user ID " + GameManager.instance.userID
			+ ", fish " + PlayerDataManager.instance.fishNum
			+ ", nyantike " + PurchasableCurrencyManager.instance.currencyCount
			+ ", stamina " + StaminaManager.instance.staminaCount + "/" + StaminaManager.MAX_STAMINA_COUNT);
	}
}
