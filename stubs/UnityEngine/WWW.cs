// Stand-in for the Unity engine (not Unity's code): WWW reads file:// and http:// URLs for real, and
// AssetBundle stands in for a downloaded bundle (its bytes; a manifest bundle lists "Name: x" lines).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		readonly string url;
		byte[] data;
		string err;
		Task task;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://"))
			{
				Read(() => File.ReadAllBytes(new Uri(url).LocalPath));
				return;
			}
			task = Task.Run(() => Read(() => { using (var c = new WebClient()) return c.DownloadData(url); }));
		}

		void Read(Func<byte[]> read)
		{
			try { data = read(); }
			catch (Exception e) { err = e is FileNotFoundException || e is DirectoryNotFoundException ? "404 Not Found" : e.Message; }
		}

		public bool isDone { get { return task == null || task.IsCompleted; } }
		/// <summary>
		/// Progress here is 0 until the request ends and then 1, whereas Unity's WWW reports
		/// fractional download progress.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? err : null; } }
		public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public AssetBundle assetBundle
		{
			get { return isDone && data != null ? new AssetBundle { name = url.TrimEnd('/').Split('/').Last(), data = data } : null; }
		}
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		internal byte[] data;
		public T LoadAsset<T>(string name) where T : Object
		{
			// Any type but AssetBundleManifest gives null in this stub, whereas Unity loads the
			// named asset from the bundle.
			if (typeof(T) != typeof(AssetBundleManifest)) return null;
			var lines = Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim());
			return new AssetBundleManifest { names = lines.Where(l => l.StartsWith("Name: ")).Select(l => l.Substring(6)).ToArray() } as T;
		}
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class AssetBundleManifest : Object
	{
		internal string[] names;
		public string[] GetAllAssetBundles() { return names; }
	}
}
