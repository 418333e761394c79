/*
 * Exposes public methods that end the running application through Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AppController : MonoBehaviour
{
	/// <summary>
	/// アプリケーションを終了
	/// </summary>
	public void AppQuit()
	{
		Application.Quit();
	}

	public void AppRestart()
    {
        Application.Quit();

	}
}
