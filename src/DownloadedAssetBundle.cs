using UnityEngine;

/// <summary>
/// A bundle that AssetBundleManager has downloaded; it is held until UnloadAllAssetBundle.
/// </summary>
public class DownloadedAssetBundle
{
	/// <summary>
	/// 読み込んだアセットバンドル
	/// </summary>
	public AssetBundle assetBundle { get; private set; }

	public DownloadedAssetBundle(AssetBundle assetBundle)
	{
		this.assetBundle = assetBundle;
	}
}
