/*
 * Starts the asset bundle download on the title screen. While it runs, the gauge shows progress
 * and the load text fills in a loop; afterwards the start button appears, cache clearing is
 * enabled and the gauge is hidden. Pressing start loads app data, then either runs the tutorial
 * setup on first start-up or changes to the "Init" scene. Clearing the cache unloads assets and
 * bundles, empties Unity's cache, fades out, and changes to the "First" scene after one second.
 */
using UnityEngine;
using System.Collections;

public class TitleSceneManager : MonoBehaviour
{
    [SerializeField] public GameObject StartButton;
    [SerializeField] public GameObject Assetgauge;
    [SerializeField] public UnityEngine.UI.Button CacheClear;
    [SerializeField] public GameObject CacheButton;
    [SerializeField] private UnityEngine.UI.Text VersionText;

    private bool isSetUpTitle;
    private void Awake()
    {
        VersionText.text = "Ver." + Application.version;
    }

    private void Start()
    {
        isSetUpTitle = false;
        StartButton.SetActive(false);
        // Start and cache clearing stay unavailable until the download check below finishes.
        CacheClear.interactable = false;
        StartCoroutine(CheckDownloading());
    }

    IEnumerator CheckDownloading()
    {
        // ダウンロード開始
        AssetBundleDownloader downloader = FindObjectOfType<AssetBundleDownloader>();
        // An AssetBundleDownloader must exist in the scene, because the coroutine dereferences the
        // found object at once.
        downloader.DownloadAssetBundle();
        // ダウンロード読み込み
        UnityEngine.UI.Image img = Assetgauge.transform.Find("LoadGauge").
                                                        GetComponent<UnityEngine.UI.Image>();
        // ダウンロード読み込み前後の文字表示
        UnityEngine.UI.Image loadText = Assetgauge.transform.Find("LoadText")
                                                 .GetComponent<UnityEngine.UI.Image>();
        loadText.fillAmount = 0.0f;
        // ダウンロードのチェック
        while (!isSetUpTitle)
        {
            while (!downloader.isCompletedDownload) // ダウンロード終わってなかったららループ
            {
               // The text fill rises by 0.01 per frame and wraps at 1, so one sweep takes about
               // 100 frames regardless of download progress.
               if(loadText.fillAmount >= 1) {
                   loadText.fillAmount = 0.0f;
               }
               loadText.fillAmount += 0.01f;
               img.fillAmount = downloader.getProgressLoading;
               yield return null;
            }
            isSetUpTitle = true;
        }
        // ダウンロードが終わったらボタン表示
        img.fillAmount = 1.0f;
        StartButton.SetActive(true);
        CacheClear.interactable = true;
        Assetgauge.SetActive(false);
    }

    public void PushStartButtom()
    {
        GameManager.instance.ApplicationData.LoadDate();
        if (GameManager.instance.ApplicationData.isFirstStartUp)
        {
            // The tutorial manager is created on both paths; only a first start-up calls
            // FirstSetUp instead of going to "Init".
            GameManager.instance.CreateTutorialManager();
            TutorialManager.instance.FirstSetUp(GameManager.instance.startTutorial);
        }
        else
        {
            GameManager.instance.CreateTutorialManager();
            GameManager.instance.ChangeScene("Init");
        }
        AudioManager.instance.PlaySE("01_decision");

    }

    public void PushCacheClear()
    {
        CacheButton.SetActive(true);
    }

    public void CacheCancel()
    {
        CacheButton.SetActive(false);
    }

    public void Clear()
    {
        CacheButton.SetActive(false);
        Resources.UnloadUnusedAssets();
        AssetBundleManager.instance.UnloadAllAssetBundle();
        Caching.CleanCache();
        Debug.Log("キャッシュを消去しました");
        // The scene change is delayed one second to match the one-second fade-out started next.
        Invoke("FirstScene", 1);
        FadeManager.instance.BlackFadeStart(1.0f, Fade.FADE_TYPE.FADE_OUT);
    }

    private void FirstScene()
    {
        GameManager.instance.ChangeScene("First");
    }

}
