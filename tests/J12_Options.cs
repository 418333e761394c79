/*
 * Tests the options screen and the panels it opens. Open boots, builds audio, cats, ads, a
 * PanelMaker and the option screen in one Host.Load, then runs a frame. The tests cover the user
 * ID text, the sound toggle and how it persists across a restart, the question link, the BGM
 * volume after a fade-out, the how-to-play pager, the support text of collection counts, and the
 * records panel filled from saved high-score keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J12_Options : TestWorld
{
	static OptionPanel Open()
	{
		Boot();
		// The option variable is assigned inside the lambda, so it stays null until Host.Load runs
		// the builder.
		OptionPanel option = null;
		Host.Load(() => { Scenes.Audio(); Scenes.Cats(); Ads(); new GameObject("PanelMaker", typeof(PanelMaker)); option = OptionScreen(); });
		Host.Frame();
		return option;
	}

	/// <summary>
	/// The name of the volume button's sprite, "On" or "Off", is how the tests read the sound
	/// state.
	/// </summary>
	static string Sound() { return GameObject.Find("OptionPanel/VolumeButton").GetComponent<Image>().sprite.name; }

	[Fact]
	public void OptionsShowTheUserIdSwitchSoundAcrossARestartAndOpenLinks()
	{
		Boot();
		// Both ID parts are created before userID is read. After the restart the ID must be
		// non-zero and shown as its decimal text.
		GameManager.instance.CreateID(UserIDManager.IDNumber.ID1);
		GameManager.instance.CreateID(UserIDManager.IDNumber.ID2);
		uint id = GameManager.instance.userID;
		Restart();
		var option = Open();
		Assert.NotEqual(0u, id);
		Assert.Equal(id.ToString(), GameObject.Find("OptionPanel/IDText").GetComponent<Text>().text);
		Assert.True(AdfurikunManager.instance.isShowBanner);
		Assert.Equal("On", Sound());

		option.AudioControl();
		Assert.Equal("Off", Sound());
		Restart();
		option = Open();
		// The default of 1 means a missing key would fail the check, so the 0 proves that the off
		// state was saved and then applied to the home BGM source at load.
		Assert.Equal(0f, PlayerPrefs.GetFloat(AudioManager.ALL_SE_VOLUME_KEY, 1));
		Assert.Equal(0f, GameObject.Find("AudioManager/BGM/01_home").GetComponent<AudioSource>().volume);
		Assert.Equal("Off", Sound());
		// Switching back on restores 1 for both the BGM level and the decision SE source.
		option.AudioControl();
		Assert.Equal(1f, AudioManager.instance.allBGMVolume);
		Assert.Equal(1f, GameObject.Find("AudioManager/SE/01_decision").GetComponent<AudioSource>().volume);
		Assert.Equal("On", Sound());

		option.OpenQuestionPage();
		Assert.Equal(option.questionURL, Host.LastOpenedURL);
	}

	[Fact]
	public void AFadeOutStartsFromTheUsersVolumeAndTheNextPlayHasItBack()
	{
		var option = Open();
		var home = GameObject.Find("AudioManager/BGM/01_home").GetComponent<AudioSource>();
		AudioManager.instance.PlayBGM("01_home", true);
		// The 0.5 s fade ends with the source stopped and its volume back at 1, the user's level,
		// so the next play is audible. With sound off, the fade starts from 0.
		AudioManager.instance.Stop("01_home", 0.5f);
		Host.Frame(40);
		Assert.False(home.isPlaying);
		Assert.Equal(1f, home.volume);

		option.AudioControl();
		AudioManager.instance.PlayBGM("01_home", true);
		AudioManager.instance.Stop("01_home", 0.5f);
		Host.Frame();
		Assert.Equal(0f, home.volume);
	}

	[Fact]
	public void HowToPlayOpensUnderPanelMakerHidesTheBannerAndPagesWithinItsBoards()
	{
		var option = Open();
		option.OpenHowtoPlay();
		Assert.False(AdfurikunManager.instance.isShowBanner);
		var howto = Open<HowtoPanel>();
		var board = howto.transform.Find("Board").GetComponent<Image>();
		// Two Next presses go from Page0 to Page2, the last board, and hide Next. A third press
		// stays on Page2, and three Back presses stop at Page0 and hide Back.
		howto.PushNextButton();
		howto.PushNextButton();
		Assert.Equal("Page2", board.sprite.name);
		Assert.False(howto.transform.Find("NextButton").gameObject.activeSelf);
		howto.PushNextButton();
		Assert.Equal("Page2", board.sprite.name);
		howto.PushBackButton();
		howto.PushBackButton();
		howto.PushBackButton();
		Assert.Equal("Page0", board.sprite.name);
		Assert.False(howto.transform.Find("BackButton").gameObject.activeSelf);
	}

	[Fact]
	public void SupportListsToyCountsThenCatLuckLevels()
	{
		var option = Open();
		// The toy scene pieces and the cat counter are added after the options screen, so the
		// support panel can read both kinds of count.
		Host.Load(() => { Scenes.Toys(); new GameObject("CollectNekoNumManager", typeof(CollectNekoNumManager)); });
		CollectToyNum.instance.AddNum((ToyData.ToyID)1, 2);
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_003, 4);
		option.OpenSupport();
		Host.Frame();
		// Toy counts come first, with toy 1 at 2. Then comes a blank line, then the cat values
		// with the third entry at 4, from ID_NEKO_003.
		Assert.Equal("0,2,0,0,\n\n0,0,4,", Open<SupportPanel>().transform.Find("DataText").GetComponent<Text>().text);
	}

	[Fact]
	public void TheRecordsPanelShowsTheSavedBestsAndTheMostUsedCat()
	{
		Boot();
		var save = SaveData.instance;
		save.SaveInt("HighScoreNekoKey", 12);
		save.SaveInt("HighScoreRankKey", 3);
		save.SaveString("HighScoreKey", "45678");
		save.SaveInt("HighScrePlayTimeKey", 90);
		save.SaveInt("HighScoreTotalNekoKey", 300);
		// The per-cat key is "NekoUseNumKey" followed by the enum name, and 5 is the only use
		// count saved, so ID_NEKO_002 is the most used cat.
		save.SaveInt("NekoUseNumKey" + NekoData.NekoId.ID_NEKO_002, 5);
		var option = Open();
		var image = new Sprite { name = "Cat 2" };
		// Putting a named sprite in the cat data's private image field lets Assert.Same prove that
		// the panel shows that cat's picture.
		Host.Set(NekoDataManager.instance.GetNekoData(NekoData.NekoId.ID_NEKO_002), "_gatyaImage", image);

		option.PushDatButtom();
		Host.Frame();
		var data = Open<DataPanel>().transform;
		// Each field is read from its six digit children through Shown, which gives one number per
		// field in the order of the expected array.
		long[] shown = new[] { "tomoneko", "score", "time", "totalNeko", "mostPlay" }
			.Select(f => Shown(Enumerable.Range(0, 6).Select(i => data.Find(f).GetChild(i).gameObject).ToArray())).ToArray();
		Assert.Equal(new long[] { 12, 45678, 90, 300, 5 }, shown);
		Assert.Equal("Title3", data.Find("rank").GetComponent<Image>().sprite.name);
		Assert.Same(image, data.Find("mostPlayImage").GetComponent<Image>().sprite);
	}
}
