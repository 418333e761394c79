/*
 * Drives the Result scene through ToResult. A new best updates the high-score keys, shows NewScore
 * and counts each number up to its value, and Next returns to Main with the home BGM playing. A
 * lower score keeps the bests but still stores its play time and adds to the total cats. The
 * second test shows the ad being offered on the fourth result, the third one with fish, and its
 * fish going to the present box.
 */
using UnityEngine;
using Xunit;

public class J20_Result : TestWorld
{
	[Fact]
	public void ANewBestIsSavedAndShownALowerOneIsNotAndNextReturnsToMain()
	{
		ResultDevice();
		var rm = ToResult(cats: 12, score: 150000, fish: 0, clear: 1, seconds: 40);
		// The loop is capped at 2000 single frames, so a result that never ends fails the assert
		// below instead of hanging.
		for (int i = 0; i < 2000 && !rm.EndFlag; i++) ResultFrames(1);
		Assert.True(rm.EndFlag);
		// 12 cats give 13 ResultNekoMotion objects.
		Assert.Equal(13, Object.FindObjectsOfType<ResultNekoMotion>().Length);
		Assert.Equal(new long[] { 12, 150000, 0, 1, 40 }, new[] { Shown(rm.resultCatNumber), Shown(rm.resultScoreNumber),
			Shown(rm.resultFishNumber), Shown(rm.resultClearNumber), Shown(rm.resultSecondsNumber) });
		Assert.Equal("Title3", GameObject.Find("ResultTitle").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.True(GameObject.Find("NewScore") != null);
		Assert.Equal(12, SaveData.instance.LoadInt("HighScoreNekoKey"));
		Assert.Equal(150000, long.Parse(SaveData.instance.LoadString("HighScoreKey")));
		Assert.Equal(40, SaveData.instance.LoadInt("HighScrePlayTimeKey"));
		Assert.Equal(2, SaveData.instance.LoadInt("HighScoreRankKey"));

		GameObject.Find("NextButton").GetComponent<NextButton>().PushButton();
		Host.Frame();
		Assert.Equal("Main", ActiveScene);
		Assert.True(AudioManager.instance.IsPlayingBGM("01_home"));

		rm = ToResult(cats: 2, score: 90, fish: 0, clear: 0, seconds: 50);
		// Skip brings EndFlag within 10 frames without the count-up.
		GameObject.Find("SkipButton").GetComponent<SkipButton>().PushButton();
		ResultFrames(10);
		Assert.True(rm.EndFlag);
		Assert.Equal(90, Shown(rm.resultScoreNumber));
		Assert.Equal(12, Shown(rm.resultBestNekoNum));
		Assert.True(GameObject.Find("NewScore") == null);
		Assert.Equal(12, SaveData.instance.LoadInt("HighScoreNekoKey"));
		Assert.Equal(150000, long.Parse(SaveData.instance.LoadString("HighScoreKey")));
		// The play time is overwritten with 50 even though the score is lower, and the total is 12
		// + 2 = 14.
		Assert.Equal(50, SaveData.instance.LoadInt("HighScrePlayTimeKey"));
		Assert.Equal(14, SaveData.instance.LoadInt("HighScoreTotalNekoKey"));
	}

	[Fact]
	public void EveryThirdResultWithFishOffersTheAdAndItsFishGoToThePresentBox()
	{
		ResultDevice();
		ResultManager rm = null;
		// For the fish sequence 30, 30, 0, 30, movieflag is set only on index 3. The zero-fish
		// result is not counted, and the fish add up to 90.
		var fish = new[] { 30, 30, 0, 30 };
		for (int run = 0; run < fish.Length; run++)
		{
			rm = ToResult(cats: 1, score: 10, fish: fish[run]);
			Assert.Equal(run == 3, rm.movieflag);
		}
		Assert.Equal(90, PlayerDataManager.instance.fishNum);
		GameObject.Find("SkipButton").GetComponent<SkipButton>().PushButton();
		ResultFrames(10);
		GameObject.Find("NextButton").GetComponent<NextButton>().PushButton();
		Host.Frame();
		// With the ad offered, Next stays in Result. Accepting the movie loads Main and puts a
		// 30-fish present first in the box.
		Assert.Equal("Result", ActiveScene);
		Object.FindObjectOfType<ResultMovie>().YesButton();
		Host.Frame();
		Assert.Equal("Main", ActiveScene);
		var gift = PresentStock.instance.GetPresentList()[0];
		Assert.Equal(PresentData.KIND.PRESENT_FISH, gift.kind);
		Assert.Equal(30, gift.presentNum);
	}
}
