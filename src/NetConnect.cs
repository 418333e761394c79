/*
 * Two button handlers that open the inspector-configured Twitter or homepage URL with
 * Application.OpenURL, then play the decision sound effect.
 */
using UnityEngine;
using UnityEngine.UI;
public class NetConnect : MonoBehaviour
{
    [SerializeField]
	private string Twitter_URL = string.Empty;
	[SerializeField]
	private string HP_URL = string.Empty;

    
    // Twitter
    public void OpenTwitter()
	{
		Application.OpenURL(Twitter_URL);
        AudioManager.instance.PlaySE("01_decision");
    }

    // 公式HP
    public void OpenHP()
    {
		Application.OpenURL(HP_URL);
        AudioManager.instance.PlaySE("01_decision");
    }
}
