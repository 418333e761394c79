// Stands in for the SocialConnector share plug-in: only SocialConnector.Share, which
// ShareController.cs calls. There is no share sheet: the call is recorded and printed.
using UnityEngine;

namespace SocialConnector
{
	public static class SocialConnector
	{
		/// <summary>
		/// The last Share call's arguments (null before any). Settable so a test can clear them.
		/// </summary>
		public static string lastUrl { get; set; }
		public static string lastText { get; set; }
		public static string lastImagePath { get; set; }

		public static void Share(string url, string text, string imagePath)
		{
			lastUrl = url;
			lastText = text;
			lastImagePath = imagePath;
			Debug.Log("SocialConnector.Share: url=" + url + " text=" + text + " image=" + imagePath);
		}
	}
}
