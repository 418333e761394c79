using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton kept across scenes that downloads the manifest and the asset bundles from the server
/// through WWW and holds them by name until UnloadAllAssetBundle.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	private static AssetBundleManager _instance = null;
	public static AssetBundleManager instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// マニフェスト (null until the manifest is in)
	/// </summary>
	public AssetBundleManifest assetBundleManifest { get; private set; }

	/// <summary>
	/// マニフェストを持つアセットバンドル
	/// </summary>
	private AssetBundle manifestAssetBundle;

	private bool isDownloadingManifest;

	/// <summary>
	/// ダウンロード中のアセットバンドル
	/// </summary>
	private List<AssetBundleDownload> downloadingAssetBundles = new List<AssetBundleDownload>();

	/// <summary>
	/// ダウンロード済みのアセットバンドル
	/// </summary>
	private Dictionary<string, DownloadedAssetBundle> downloadedAssetBundles = new Dictionary<string, DownloadedAssetBundle>();

	/// <summary>
	/// ダウンロードに失敗したアセットバンドルとその理由
	/// </summary>
	private Dictionary<string, string> downloadErrors = new Dictionary<string, string>();

	/// <summary>
	/// Counts UnloadAllAssetBundle calls, so a download that ends after one is dropped.
	/// </summary>
	private int unloadCount;

	/// <summary>
	/// True when every requested download has ended, downloaded or failed.
	/// </summary>
	public bool isCompletedDownloadAssetBundle
	{
		get
		{
			return downloadingAssetBundles.Count == 0;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// マニフェストのダウンロード
	/// As Unity builds them, the manifest is the bundle named after the platform folder, so
	/// ".../Android/" gives ".../Android/Android". Does nothing while one is in or on its way.
	/// </summary>
	/// <param name="url">URL of the platform folder</param>
	public void DownloadManifest(string url)
	{
		if (assetBundleManifest != null || isDownloadingManifest)
		{
			return;
		}

		if (!url.EndsWith("/"))
		{
			url += "/";
		}

		string platformFolder = url.TrimEnd('/');
		platformFolder = platformFolder.Substring(platformFolder.LastIndexOf('/') + 1);

		isDownloadingManifest = true;
		StartCoroutine(DownloadManifestCoroutine(url + platformFolder));
	}

	IEnumerator DownloadManifestCoroutine(string url)
	{
		int startUnloadCount = unloadCount;

		using (WWW www = new WWW(url))
		{
			yield return www;

			if (startUnloadCount != unloadCount)
			{
				yield break;
			}

			isDownloadingManifest = false;

			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError(url + " : " + www.error);
				yield break;
			}

			AssetBundle assetBundle = www.assetBundle;
			if (assetBundle == null)
			{
				Debug.LogError(url + " is not an asset bundle");
				yield break;
			}

			AssetBundleManifest manifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
			if (manifest == null)
			{
				Debug.LogError(url + " holds no AssetBundleManifest");
				assetBundle.Unload(false);
				yield break;
			}

			manifestAssetBundle = assetBundle;
			assetBundleManifest = manifest;
			Debug.Log("Manifest downloaded: " + string.Join(", ", manifest.GetAllAssetBundles()));
		}
	}

	/// <summary>
	/// アセットバンドルのダウンロード
	/// Does nothing for a bundle that is in or on its way; a failed one is tried again. Once the
	/// manifest is in, a name it does not list fails at once.
	/// </summary>
	/// <param name="url">URL of the platform folder</param>
	/// <param name="name">アセットバンドル名</param>
	public void DownloadAssetBundle(string url, string name)
	{
		if (downloadedAssetBundles.ContainsKey(name) || downloadingAssetBundles.Exists(d => d.name == name))
		{
			return;
		}

		downloadErrors.Remove(name);

		if (assetBundleManifest != null
			&& System.Array.IndexOf(assetBundleManifest.GetAllAssetBundles(), name) < 0)
		{
			downloadErrors[name] = name + " is not in the manifest";
			Debug.LogError(downloadErrors[name]);
			return;
		}

		if (!url.EndsWith("/"))
		{
			url += "/";
		}

		AssetBundleDownload download = new AssetBundleDownload(url, name);
		downloadingAssetBundles.Add(download);
		StartCoroutine(DownloadAssetBundleCoroutine(download));
	}

	IEnumerator DownloadAssetBundleCoroutine(AssetBundleDownload download)
	{
		int startUnloadCount = unloadCount;

		using (WWW www = new WWW(download.url))
		{
			yield return www;

			bool isForgotten = startUnloadCount != unloadCount;
			string error = www.error;
			AssetBundle assetBundle = null;

			if (string.IsNullOrEmpty(error))
			{
				assetBundle = www.assetBundle;
				if (assetBundle == null)
				{
					error = download.url + " is not an asset bundle";
				}
			}

			if (isForgotten)
			{
				if (assetBundle != null)
				{
					assetBundle.Unload(false);
				}
				yield break;
			}

			downloadingAssetBundles.Remove(download);

			if (assetBundle == null)
			{
				downloadErrors[download.name] = error;
				Debug.LogError(download.url + " : " + error);
			}
			else
			{
				downloadedAssetBundles[download.name] = new DownloadedAssetBundle(assetBundle);
				Debug.Log(download.name + " downloaded");
			}
		}
	}

	/// <summary>
	/// ダウンロード済みのアセットバンドルを取得
	/// </summary>
	/// <param name="name">アセットバンドル名</param>
	/// <param name="error">why its download failed, or empty</param>
	/// <returns>the bundle, or null until it is in</returns>
	public DownloadedAssetBundle GetDownloadedAssetBundle(string name, out string error)
	{
		if (!downloadErrors.TryGetValue(name, out error))
		{
			error = string.Empty;
		}

		DownloadedAssetBundle downloadedAssetBundle = null;
		downloadedAssetBundles.TryGetValue(name, out downloadedAssetBundle);
		return downloadedAssetBundle;
	}

	/// <summary>
	/// 全てのアセットバンドルを解放
	/// Unloads the bundles and the manifest and forgets them, their errors and the downloads on
	/// their way, so the next request downloads again. Assets already loaded from them stay.
	/// </summary>
	public void UnloadAllAssetBundle()
	{
		foreach (var downloadedAssetBundle in downloadedAssetBundles.Values)
		{
			downloadedAssetBundle.assetBundle.Unload(false);
		}

		if (manifestAssetBundle != null)
		{
			manifestAssetBundle.Unload(false);
		}

		downloadedAssetBundles.Clear();
		downloadErrors.Clear();
		downloadingAssetBundles.Clear();
		manifestAssetBundle = null;
		assetBundleManifest = null;
		isDownloadingManifest = false;
		unloadCount++;
	}
}
