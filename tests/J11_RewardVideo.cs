/*
 * Exercises the reward-video shop. Each confirmed video adds one Nyantike and advances an "n/3"
 * label, and a fourth try in a day opens no panel, with the count kept under "MovieAddKey". The
 * second test checks that a video plays only when the reward ad is ready. It also checks that
 * interstitial readiness comes back one frame after the recommended button uses it, and that
 * opening a shop hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J11_RewardVideo : TestWorld
{
	static int Nyantike { get { return PurchasableCurrencyManager.instance.currencyCount; } }

	[Fact]
	public void ThreeRewardVideosADayEachAddANyantikeAndTheFourthIsRefused()
	{
		var header = HeaderScene();
		header.PushChargeItemButton();
		Host.Frame();
		var trade = Open<MovieTrade>("MiddlePanelMaker");
		var shown = trade.GetComponentInChildren<Text>();
		Assert.Equal("0/3", shown.text);
		// Each pass confirms one video and expects both the balance and the label to equal the
		// pass number, so pass 2 expects 2 and "2/3".
		for (int i = 1; i <= 3; i++)
		{
			trade.MoviePushButton();
			Open<MovieAddPanel>().YesButton();
			Host.Frame();
			Assert.Equal(i, Nyantike);
			Assert.Equal(i + "/3", shown.text);
		}
		trade.MoviePushButton();
		Assert.Null(Open<MovieAddPanel>());
		Assert.Equal(3, Nyantike);
		Assert.Equal(3, SaveData.instance.LoadInt("MovieAddKey"));
	}

	[Fact]
	public void AdsPlayOnlyWhenPreparedAndTheShopsHideTheBanner()
	{
		var header = HeaderScene();
		var ads = AdfurikunManager.instance;
		Assert.False(ads.isShowBanner);
		header.PushChargeItemButton();
		Host.Frame();
		var trade = Open<MovieTrade>("MiddlePanelMaker");
		trade.MoviePushButton();
		Open<MovieAddPanel>().YesButton();
		// The first video uses up the ready reward ad. The second confirm therefore leaves the
		// panel open and adds nothing, which keeps both the balance and the saved count at 1.
		Assert.False(ads.isRewardReady);
		trade.MoviePushButton();
		Open<MovieAddPanel>().YesButton();
		Assert.NotNull(Open<MovieAddPanel>());
		Assert.Equal(1, Nyantike);
		Assert.Equal(1, SaveData.instance.LoadInt("MovieAddKey"));

		Assert.True(ads.isInterstitialReady);
		header.PushRecommendedButton();
		Assert.False(ads.isInterstitialReady);
		Host.Frame();
		Assert.True(ads.isInterstitialReady);

		Open<MovieAddPanel>().PushButton();
		// The banner is shown on purpose just before the stamina shop opens, so the asserts that
		// follow prove the shop hid both the manager flag and the utility's banner.
		ads.ShowBannerAd(true);
		Host.Frame();
		header.PushStaminaButton();
		Assert.False(ads.isShowBanner);
		Assert.False(ads.GetComponentInChildren<AdfurikunUtility>().isShowingBanner);
	}
}
