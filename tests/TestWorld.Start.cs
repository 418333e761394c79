using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game started as the example starts it: the First scene from the example's builders
/// (Scenes), and the following scenes built on load.
/// </summary>
public abstract partial class TestWorld
{
	protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>Loads First as the player does; server, when given, replaces the version check's server URL.</summary>
	protected static void StartFromFirst(string server = null)
	{
		Host.SceneBuilder = name =>
		{
			Scenes.Build(name);
			if (name == "First" && server != null) Host.Set(GameObject.Find("VersionCheck").GetComponent<VersionCheck>(), "urlToServer", server);
		};
		SceneManager.LoadScene("First");
		Host.Frame();
	}

	/// <summary>Starts from First, runs until Title has loaded and its download has ended.</summary>
	protected static TitleSceneManager RunToTitle()
	{
		StartFromFirst();
		for (int i = 0; i < 600 && ActiveScene != "Title"; i++) Host.Frame();
		Host.Frame(10);
		return Object.FindObjectOfType<TitleSceneManager>();
	}
}
