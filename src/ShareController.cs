/*
 * Takes a screenshot and passes it, with a fixed link and hashtag, to SocialConnector's share
 * call. It runs as a coroutine so it can wait for the image file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using SocialConnector;

public class ShareController : MonoBehaviour {
	
	public void Share()
	{
		StartCoroutine(_Share());
	}

	public IEnumerator _Share()
	{
		string imgPath = Application.persistentDataPath + "/image.png";

		File.Delete(imgPath);

		Application.CaptureScreenshot("image.png");

		// CaptureScreenshot writes the file later, so this polls every frame; the earlier Delete
		// keeps an old image from ending the wait.
		while (!File.Exists(imgPath))
		{
			yield return null;
		}

		const string urlToShare = "https://twitter.com/example_studio?lang=ja \n";

		const string textToShare = "#ねころびぃ";

		SocialConnector.SocialConnector.Share(urlToShare, textToShare, imgPath);
	}
}
