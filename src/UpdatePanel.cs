/*
 * Sends the player to the store page in urlToGooglePlay, restarting the firstButton and
 * versionCheck components first.
 */
using UnityEngine;

public class UpdatePanel : MonoBehaviour {

    [SerializeField]
    private FirstButton firstButton;

    [SerializeField]
    private VersionCheck versionCheck;

    [SerializeField]
    private string urlToGooglePlay = string.Empty;
    [SerializeField]
    private string urlToAppleStore = string.Empty;
    public void OpenStore()
    {
        string url = string.Empty;
        url = urlToGooglePlay;

        firstButton.Restart();
        versionCheck.Restart();
        Application.OpenURL(url);
    }
}
