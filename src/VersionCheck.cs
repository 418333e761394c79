/*
 * Awake downloads a version text from urlToServer + "Android/LatestVersion" with a 10-second
 * timeout. On success it stores the text and the installed version in GameManager and sets
 * isLatestVersion by comparing the two. isLoading goes up after a success or a timeout, and
 * Restart clears it and checks again. An error response shows ErrorCanvas and leaves isLoading
 * down.
 */
using UnityEngine;
using System.Collections;

public class VersionCheck : MonoBehaviour {

    public static bool isLoading{
        get
        {
            return _isLoading;
        }
    }

    public static bool isLatestVersion { get; private set; }

    [SerializeField]
    private string urlToServer = string.Empty;
    private string textFileName = "LatestVersion";
    private string loadUrl = string.Empty;

    private static bool _isLoading = false;

    private void Awake()
    {
        _isLoading = false;
        LoadLatestVersion();
    }

    private void LoadLatestVersion()
    {
        // The check starts only while isLoading is down, and isLatestVersion reads false until a
        // successful comparison.
        if(!isLoading)
        {
            isLatestVersion = false;

            // The slash is added to the field itself, so a later Restart does not add a second
            // one.
            if(!urlToServer.EndsWith("/"))
            {
                urlToServer += "/";
            }
            loadUrl = urlToServer + "Android/";
            DownloadLatestVersionText();
        }
    }

    private void DownloadLatestVersionText()
    {
        StartCoroutine(StartDownload(loadUrl + textFileName));
    }

    IEnumerator StartDownload(string url)
    {
        Debug.Log(url + "からダウンロードします");

        using (WWW www = new WWW(url))
        {
            // Real time since startup is unaffected by timeScale, so the 10-second limit holds
            // even when the game is paused.
            float endTime = Time.realtimeSinceStartup + 10f;

            while (!www.isDone)
            {
                if (Time.realtimeSinceStartup >= endTime)
                {
                    Debug.Log("タイムアウトしました");
                    // On timeout isLatestVersion stays false and ErrorCanvas is shown.
                    _isLoading = true;
                    Instantiate(Resources.Load<GameObject>("ErrorCanvas"));
                    yield break;
                }
                Debug.Log(Mathf.CeilToInt(www.progress * 100f));
                yield return null;
            }

            // On an error isLoading stays false, so a later Restart can retry.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
                Instantiate(Resources.Load<GameObject>("ErrorCanvas"));
            }
            else
            {
                Debug.Log(url + "からのダウンロードに成功しました");

                string latestVersionText = www.text;
                _isLoading = true;
                GameManager.instance.ApplicationVersion = latestVersionText;
                Debug.Log("最新のバージョンは" + latestVersionText + "です");
                GameManager.instance.BeforeApplicationVersion = Application.version;
                Debug.Log("現在インストールされているバージョンは" + Application.version + "です");

                isLatestVersion = IsLatestVersion(latestVersionText);
                string isLatestVersionText = isLatestVersion ? "最新版です" : "最新版ではありません";
                Debug.Log(isLatestVersionText);
            }
        }
    }

    private bool IsLatestVersion(string latestVersionText)
    {
        string latestVersion = "1.0.0";
        
        // If the installed version contains a dot, the text after "Version:" is used, otherwise
        // the text after "Build:", up to the first newline. For example, "Version:1.2.3\n" yields
        // "1.2.3".
        string findString = Application.version.Contains(".") ? "Version:" : "Build:";
        Debug.Log(findString);
        int findIndex = latestVersionText.IndexOf(findString);
        latestVersion = latestVersionText.Substring(findIndex + findString.Length);
        if(latestVersion.IndexOf("\n") != -1)
        {
            latestVersion = latestVersion.Remove(latestVersion.IndexOf("\n"));
        }
        Debug.Log(latestVersion);
        
        char[] separator = new char[] {'.'};

        string[] latestNumbers = latestVersion.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
        string[] currentNumbers = Application.version.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);

        int latestTotalNumber = 0;
        int currentTotalNumber = 0;
        // Each part is weighted by 100 to the power of its distance from the end, counted on the
        // latest version's parts. For example, 1.2.3 gives 10203 and 1.3.0 gives 10300. The
        // installed version needs at least as many parts, and a part of 100 or more spills into
        // the next part's weight.
        for(int i = 0; i < latestNumbers.Length; i++)
        {
            int index = latestNumbers.Length - 1 - i;
            latestTotalNumber += int.Parse(latestNumbers[i]) * (int)Mathf.Pow(100f, index);
            currentTotalNumber += int.Parse(currentNumbers[i]) * (int)Mathf.Pow(100f, index);
        }
        // The app counts as out of date only when the latest total is strictly greater; equal
        // totals return true.
        if(latestTotalNumber > currentTotalNumber)
        {
            return false;
        }
        return true;
    }

    public void Restart()
    {
        _isLoading = false;
        LoadLatestVersion();
    }
}
