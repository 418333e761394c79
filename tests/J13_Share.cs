/*
 * Checks that sharing replaces the stale image.png capture with a new screenshot and hands its
 * path and an https link to the share connector.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Share = SocialConnector.SocialConnector;

public class J13_Share : TestWorld
{
	[Fact]
	public void ShareCapturesANewScreenshotAndHandsItsPathToTheShareSheet()
	{
		string path = Application.persistentDataPath + "/image.png";
		File.WriteAllText(path, "old capture");
		Share.lastImagePath = null;
		ShareController share = null;
		Host.Load(() => share = new GameObject("ShareButton").AddComponent<ShareController>());

		share.Share();
		Host.Frame();

		Assert.Equal(path, Share.lastImagePath);
		Assert.NotEqual("old capture", File.ReadAllText(path));
		// 0x89 is the first byte of the PNG signature, so the file now holds an image rather than
		// the old text.
		Assert.Equal(0x89, File.ReadAllBytes(path)[0]);
		Assert.StartsWith("https://", Share.lastUrl);
	}
}
