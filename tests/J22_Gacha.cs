/*
 * Drives the gacha scene that StartGacha builds through normal and rare draws, shortage and limit
 * panels, and the odds tables. Each test asserts the fish, nyantike and toy counts and the scene
 * reached. Three helpers read state: the owned count of a toy given by number, the count of cat 3,
 * and the first child under a panel maker. That last one is null while the maker holds nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J22_Gacha : TestWorld
{
	/// <summary>
	/// The int is cast straight to ToyID, so Owned(1) reads the same count that
	/// ChangeToyNum(TOY_001, …) sets.
	/// </summary>
	static int Owned(int toy) { return CollectToyNum.instance.LoadToyNum((ToyData.ToyID)toy); }
	static int Cat3 { get { return CollectNekoNumManager.instance.LoadNekoNum(NekoData.NekoId.ID_NEKO_003); } }
	static GameObject Panel(string maker) { var t = GameObject.Find(maker).transform; return t.childCount == 0 ? null : t.GetChild(0).gameObject; }

	[Fact]
	public void ANormalDrawPaysFishAddsOneToyNotOneOwned99AndTheRevealReturns()
	{
		var button = StartGacha();
		// With one fish above the price, exactly 1 is left after a normal draw takes 300.
		PlayerDataManager.instance.AddFish(NormalPrice + 1);
		// Toy 1 at 99 cannot be drawn, so the new toy is toy 2 or toy 3 and their counts sum to 1.
		CollectToyNum.instance.ChangeToyNum(ToyData.ToyID.TOY_001, 99);
		button.OpenNormalGatyaPanel();
		Host.Frame();
		Open<CapsulePlaythingButton>("MiddlePanelMaker").YesButton();
		Host.Frame(2);
		Assert.Equal("CapsuleOpen", ActiveScene);
		Assert.Equal(1, PlayerDataManager.instance.fishNum);
		Assert.Equal(99, Owned(1));
		Assert.Equal(1, Owned(2) + Owned(3));
		var toy = CapsuleManager.instance.plaything;
		var open = Get<CapsuleOpenManeger>("CapsuleOpenManeger");
		Assert.Equal(toy.toyName, open.PlaythingResultName.text);
		// Rarity is zero-based and the star sprites are one-based, so a rarity of 0 must show
		// "Star1".
		Assert.Equal("Star" + ((int)toy.rarity + 1), open.RarityStarResultImage.sprite.name);

		// A flick down turns the lever; the capsule's last animation event shows the result; a tap returns.
		Host.SetMouse(true, new Vector3(360, 900));
		Host.Frame();
		Host.SetMouse(false, new Vector3(360, 300));
		Host.Frame();
		// Unity's bool conversion on a GameObject is false for null, so the lever canvas must be
		// gone after the flick.
		Assert.False(GameObject.Find("Canvas/SetCanvas"));
		// Result is called directly, standing for the capsule animation's last event.
		Get<CapsuleAnimater>("Canvas/Capsule").Result();
		Host.Frame(60);
		// Sixty frames let the reveal effect run until GatyaEnd is set; only then does the tap
		// return to PlaythingCapsule.
		Assert.True(open.GatyaEnd);
		Host.SetMouse(true, new Vector3(360, 640));
		Host.Frame(2);
		Assert.Equal("PlaythingCapsule", ActiveScene);
		Assert.Equal(GameManager.GameScene.GAMESTATE_CAPSULE, GameManager.instance.gameScene);
	}

	[Fact]
	public void ARareDrawPaysNyantikeAndBadgesTheLinkedCatAndTooLittleOpensTheShortagePanel()
	{
		var button = StartGacha();
		button.OpenNormalGatyaPanel();
		button.OpenRareGatyaPanel();
		// With no fish and no nyantike neither confirm panel opens. PanelMaker instead gets one
		// shortage panel per attempt, and their texts list the prices in the order tried: normal,
		// then rare.
		Assert.Null(Panel("MiddlePanelMaker"));
		var shortage = GameObject.Find("PanelMaker").GetComponentsInChildren<EnoughChargesItemPanel>();
		Assert.Equal(new[] { "" + NormalPrice, "" + RarePrice }, shortage.Select(p => p.transform.Find("errorNumText").GetComponent<UnityEngine.UI.Text>().text));

		PurchasableCurrencyManager.instance.AddCurrency(RarePrice);
		// Cat 3 is already owned once. Because StartGacha links toy 3 to cat 3, the draw raises
		// the count to 2, and the badge shows the LuckUp sprite.
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_003);
		button.OpenRareGatyaPanel();
		Host.Frame();
		Open<CapsulePlaythingButton>("MiddlePanelMaker").YesButton();
		Host.Frame(2);
		Assert.Equal(0, PurchasableCurrencyManager.instance.currencyCount);
		// Every table of the rare capsule holds toy 3, so any rare draw gives toy 3.
		Assert.Equal(1, Owned(3));
		Assert.Equal(2, Cat3);
		Assert.Equal(Capsule.LUCKUP.LUCKUP, CapsuleManager.instance.isLuckup);
		var open = Get<CapsuleOpenManeger>("CapsuleOpenManeger");
		Assert.True(open.NekoDetails.activeSelf);
		Assert.Equal("LuckUp", open.NekoDetails.transform.Find("LuckText").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal("Cat 3", open.NekoResultName.text);
	}

	[Fact]
	public void ASecondYesBeforeTheRevealLoadsDrawsNothingWithoutThePrice()
	{
		var button = StartGacha();
		PurchasableCurrencyManager.instance.AddCurrency(RarePrice);
		button.OpenRareGatyaPanel();
		Host.Frame();
		var yes = Open<CapsulePlaythingButton>("MiddlePanelMaker");
		yes.YesButton();
		// Both presses come before any frame runs. Only one price of 3 is taken and only one toy
		// is added.
		yes.YesButton();
		Host.Frame(2);
		Assert.Equal(0, PurchasableCurrencyManager.instance.currencyCount);
		Assert.Equal(1, Owned(3));
	}

	[Fact]
	public void ADrawWhenEveryToyLeftReached99SinceTheScreenOpenedShowsTheLimitPanelAndTakesNoFish()
	{
		var button = StartGacha();
		PlayerDataManager.instance.AddFish(NormalPrice);
		foreach (var toy in new[] { 1, 2, 3 }) CollectToyNum.instance.ChangeToyNum((ToyData.ToyID)toy, 99);
		button.OpenNormalGatyaPanel();
		Host.Frame();
		// YesButton runs on a background thread, and Join(5000) must return true. A draw that
		// never finishes fails the assertion instead of blocking the test run.
		var draw = new System.Threading.Thread(Open<CapsulePlaythingButton>("MiddlePanelMaker").YesButton) { IsBackground = true };
		draw.Start();
		Assert.True(draw.Join(5000));
		// StartsWith is used because Unity names instantiated copies with a "(Clone)" suffix.
		Assert.StartsWith("LimitGatyaPanel", Panel("PanelMaker").name);
		Assert.Equal(NormalPrice, PlayerDataManager.instance.fishNum);
	}

	[Fact]
	public void OddsPickTheTableAndTheAdBoostDoublesTheHigherTablesForOneDrawThreeTimesADay()
	{
		var button = StartGacha();
		var normal = Get<CapsuleData>("CapsuleManager/NormalCapsule");
		// Reads the current weight of each of the normal capsule's three rarity tables.
		System.Func<float[]> odds = () => Enumerable.Range(0, 3).Select(normal.GetProbablyValue).ToArray();
		foreach (var mode in new[] { 5, 4, 3 })
		{
			normal.ChangeProbablyValue(0, mode);
			// 6 - mode maps the modes 5, 4 and 3 to TOY_001, TOY_002 and TOY_003.
			Assert.Equal((ToyData.ToyID)(6 - mode), CapsuleManager.instance.CapsuleSelect(Capsule.CAPSULE_RARITY.NOMAL).toyID);
		}
		// With no boost flag, -1 returns false and the weights go back to 60/20/20.
		Assert.False(normal.ChangeProbablyValue(0, -1));
		Assert.Equal(new[] { 60f, 20f, 20f }, odds());

		button.ProbabilityDoubledButton();
		Assert.True(AdfurikunManager.instance.ProbabilityDoubledFlag);
		normal.ChangeProbablyValue(0, -1);
		// The boost moves 40 off the lowest table and doubles each higher one: 60/20/20 becomes
		// 20/40/40.
		Assert.Equal(new[] { 20f, 40f, 40f }, odds());
		// The flag is used up by a single recalculation, so the next draw is unboosted.
		Assert.False(AdfurikunManager.instance.ProbabilityDoubledFlag);
		AdfurikunManager.instance.ProbabilityDoubledFlag = true;
		normal.ChangeProbablyValue(0, -1);
		Assert.Equal(new[] { 20f, 40f, 40f }, odds());
		normal.ChangeProbablyValue(0, -1);
		Assert.Equal(new[] { 60f, 20f, 20f }, odds());
		// Table 0 sold out: 0/90/10, boosted 0/80/20.
		normal.ChangeProbablyValue(0, 0);
		Assert.Equal(new[] { 0f, 90f, 10f }, odds());

		// Two more presses, a frame apart, bring the day's count to 3 of 3.
		for (int i = 0; i < 2; i++) { Host.Frame(); button.ProbabilityDoubledButton(); }
		Assert.Equal("3 / 3", button.transform.Find("ProbabilityDoubledButton/ProbabilityDoubledText").GetComponent<UnityEngine.UI.Text>().text);
		AdfurikunManager.instance.ProbabilityDoubledFlag = false;
		Host.Frame();
		button.ProbabilityDoubledButton();
		// A fourth press on the same day leaves the flag cleared.
		Assert.False(AdfurikunManager.instance.ProbabilityDoubledFlag);
	}
}
