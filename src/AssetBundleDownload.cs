/// <summary>
/// One asset bundle request that AssetBundleManager has started and not yet finished: which bundle
/// and the URL it comes from.
/// </summary>
public class AssetBundleDownload
{
	/// <summary>
	/// How a downloader means its bundles to be fetched: straight from the server, or from the cache
	/// when they are there. AssetBundleManager fetches every bundle from the server.
	/// </summary>
	public enum DownloadType
	{
		DOWNLOAD,
		CACHE_OR_DOWNLOAD,
	}

	/// <summary>
	/// アセットバンドル名
	/// </summary>
	public string name { get; private set; }

	/// <summary>
	/// ダウンロード元のURL
	/// </summary>
	public string url { get; private set; }

	public AssetBundleDownload(string urlToFolder, string name)
	{
		this.name = name;
		url = urlToFolder + name;
	}
}
