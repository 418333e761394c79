/*
 * Downloads a configured list of asset bundles through AssetBundleManager.instance and reports
 * progress. Awake normalizes the server URL and sizes one flag per bundle. DownloadAssetBundle
 * starts a coroutine that waits for caching, fetches the manifest if none is loaded, and requests
 * every bundle. It then polls each frame until the manager reports completion, counting each
 * bundle the first time it becomes available. Callers read getProgressLoading and
 * isCompletedDownload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleDownloader : MonoBehaviour {

	//初期化でダウンロードしたいアセットバンドル名をいれる
	[SerializeField]
	private string[] downloadAssetBundleList;

	/// <summary>
	/// Runs parallel to downloadAssetBundleList by index, so each bundle adds to
	/// progressAseetBundleCount only once.
	/// </summary>
	bool[] isDownLoadedAssetBundle;

	int progressAseetBundleCount;

	[SerializeField]
	AssetBundleDownload.DownloadType type;

	[SerializeField]
	private string _urlToServer = string.Empty;
	public string urlToServer{ get { return _urlToServer; } }

	public bool isCompletedDownload { get; private set; }

	void Awake()
	{
		if (!_urlToServer.EndsWith ("/")) {
			_urlToServer += "/";
		}

		_urlToServer += "Android/";
		isDownLoadedAssetBundle = new bool[downloadAssetBundleList.Length];
	}

	//アセットバンドルのダウンロード率
	public float getProgressLoading {
		get {
					// With 3 of 4 bundles found this gives 0.75. An empty list divides 0f by 0f
					// and gives NaN.
					return (float)progressAseetBundleCount/ (float)downloadAssetBundleList.Length;
	   }
	}

	//アセットバンドル　ダウンロードを開始する
	public void DownloadAssetBundle()
	{
		// The flags and the count are set only in Awake, so they carry over if this is called
		// again.
		StartCoroutine (Download ());
	}

	IEnumerator Download()
	{
		//ロードを開始している
		isCompletedDownload = false;

		//キャッシング システムがオーケーになったら 次に行く
		while (!Caching.ready ) {
			yield return null;
		}

		//マニフェストファイルの確認
		if(AssetBundleManager.instance.assetBundleManifest == null)
		{
			Debug.Log ("マニフェストファイルをダウンロードします");
			AssetBundleManager.instance.DownloadManifest (_urlToServer);
			while (AssetBundleManager.instance.assetBundleManifest == null) {
				yield return null;
			}
		}

		//アセットバンドルのダウンロード開始
		Debug.Log ("AssetBundleのダウンロードを開始します");

		foreach (var assetBundle in downloadAssetBundleList) {
			Debug.Log (_urlToServer + assetBundle + "をダウンロードします");

			// Every bundle is requested before any polling starts.
			AssetBundleManager.instance.DownloadAssetBundle(_urlToServer, assetBundle);
		}

		//アセットバンドルのダウンロードが終了するまで待つ
		while (!AssetBundleManager.instance.isCompletedDownloadAssetBundle) {

			for (int i = 0; i < isDownLoadedAssetBundle.Length; i++) {
				if (!isDownLoadedAssetBundle [i]) {
					string error = string.Empty;
					DownloadedAssetBundle assetBundle = 	AssetBundleManager.instance.GetDownloadedAssetBundle(downloadAssetBundleList[i], out error);

					// A non-null result means the bundle is available.
					if (assetBundle != null) {
						isDownLoadedAssetBundle [i] = true;
						progressAseetBundleCount++;
					}
				}
			}

			yield return null;
		}

		isCompletedDownload = true;

	}

}
