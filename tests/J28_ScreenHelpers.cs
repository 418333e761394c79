/*
 * Sets fake screen sizes and builds a scene of screen helpers. It checks camera letterboxing,
 * canvas matching, flick paging, button scrolling, the pulse scale and fade, the fps text and a
 * number label. It then loads a scene on a tall screen, and the finally block restores 720 by 1280
 * for later tests.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class J28_ScreenHelpers : TestWorld
{
	/// <summary>
	/// Flick presses at (400, 600), releases dx away a frame later, then gives the easing 40
	/// frames.
	/// </summary>
	static void Flick(float dx)
	{
		Host.SetMouse(true, new Vector3(400, 600));
		Host.Frame();
		Host.SetMouse(false, new Vector3(400 + dx, 600));
		Host.Frame(40);
	}

	/// <summary>
	/// Each rect component is compared to four decimal places.
	/// </summary>
	static void AssertRect(Camera c, params float[] r)
	{
		Assert.Equal(r[0], c.rect.x, 4); Assert.Equal(r[1], c.rect.y, 4);
		Assert.Equal(r[2], c.rect.width, 4); Assert.Equal(r[3], c.rect.height, 4);
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find the camera.
	/// </summary>
	static Camera MainCamera() { return new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>(); }

	[Fact]
	public void CamerasAreLetterboxedCanvasesMatchedAndAFlickPages()
	{
		try
		{
			// A wide screen (3:4): bars left and right; the canvases get the 4:3 reference.
			Host.SetScreen(960, 1280);
			Camera wide = null;
			CanvasScaler scaler = null;
			SwipeScroll scroll = null;
			GameObject pulse = null, fps = null;
			ButtonScroll buttons = null;
			Host.Load(() =>
			{
				wide = MainCamera();
				Host.Set(new GameObject("AspectCamera").AddComponent<AspectCamera>(), "portrate", true);
				scaler = new GameObject("Canvas", typeof(CanvasScaler)).GetComponent<CanvasScaler>();
				new GameObject("AspectAdjustment", typeof(AspectAdjustment));
				new GameObject("Scallingmanager", typeof(Scallingmanager));
				pulse = new GameObject("Pulse", typeof(Image), typeof(Scalling), typeof(Flashing));
				pulse.transform.localScale = new Vector3(-1, 1, 1);
				fps = new GameObject("Fps", typeof(Text), typeof(FpsMeasure));
				buttons = Host.Set(new GameObject("Buttons").AddComponent<ButtonScroll>(), "_duration", 0.25);
				scroll = Host.Set(new GameObject("Pages").AddComponent<SwipeScroll>(), "_duration", 0.5);
				var paging = new GameObject("SwipeButton").AddComponent<SwipeButton>();
				// Two pages 720 apart; the scroll and its paging button hold references to each
				// other.
				Host.Set(Host.Set(Host.Set(paging, "swipeScroll", scroll), "countX", 2), "betweenX", 720f);
				Host.Set(scroll, "button", paging);
			});
			// 960/1280 is 0.75, and 0.5625 (9:16) divided by 0.75 is 0.75 of the width, so each
			// side bar is 0.125.
			AssertRect(wide, 0.125f, 0f, 0.75f, 1f);
			Assert.True(AspectAdjustment.instance.Adjustment);
			// (4/3)/0.75 is about 1.7778, so the expected match is about -0.7778.
			Assert.Equal(1f - (4f / 3f) / 0.75f, scaler.matchWidthOrHeight, 4);

			// Flicks page left to the last page and no further, then back; each move eases to its end.
			Flick(-300);
			Assert.Equal(-720f, scroll.transform.localPosition.x, 3);
			Flick(-300);
			Assert.Equal(-720f, scroll.transform.localPosition.x, 3);
			Flick(30);
			// A 300 flick moves one page to -720, and the second stops at the last of two pages. A
			// 30 flick is too short to page.
			Assert.Equal(-720f, scroll.transform.localPosition.x, 3);
			Flick(300);
			Assert.Equal(0f, scroll.transform.localPosition.x, 3);

			buttons.SetUpScrollPos(new Vector2(-100, 50));
			Host.Frame(20);
			// Only x is taken from SetUpScrollPos; y stays 0.
			Assert.Equal(new Vector3(-100, 0, 0), buttons.transform.localPosition);

			// Pulses: the flipped scale follows the shared size, the image fades but keeps its colour.
			float size = Scallingmanager.instance.Scall_size;
			// Open ranges prove the pulse is mid-animation, and the negative x scale keeps its
			// flip.
			Assert.InRange(size, 1.0001f, 1.1999f);
			Assert.Equal(-size, pulse.transform.localScale.x);
			var c = pulse.GetComponent<Image>().color;
			Assert.InRange(c.a, 0.2001f, 0.9999f);
			Assert.Equal(1f, c.r);

			// The 600 ms sleep lets a measuring interval pass, so the text holds a positive
			// number.
			Thread.Sleep(600);
			Host.Frame();
			Assert.True(float.Parse(fps.GetComponent<Text>().text) > 0);
			var number = new GameObject("Number", typeof(Text), typeof(SelectNumber));
			number.GetComponent<SelectNumber>().Set(3);
			// Set(3) writes the number over a total of 10.
			Assert.Equal("3/10", number.GetComponent<Text>().text);

			// A tall screen (9:20): the next scene's camera gets bars top and bottom.
			Host.SetScreen(720, 1600);
			Camera tall = null;
			// The builder runs on the next load and keeps the new camera.
			Host.SceneBuilder = name => tall = MainCamera();
			SceneManager.LoadScene("Main");
			Host.Frame();
			// 720/1600 is 0.45, and 0.45/0.5625 is 0.8 of the height, so each bar is 0.1.
			AssertRect(tall, 0f, 0.1f, 1f, 0.8f);
		}
		finally { Host.SetScreen(720, 1280); }
	}
}
