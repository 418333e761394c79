/*
 * Checks the present box: gifts keep a free reason text and their date across a restart in another
 * culture, the box lists gifts newest first, and claiming one or all grants each kind to its
 * manager and empties the list. Operator gifts are filtered by their limit date and user, arrive
 * once across two starts, and a transfer record adds fish, currency and a toy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J07_PresentBox : TestWorld
{
	/// <summary>
	/// Adds a mission gift dated now; the one id fills both toyid and nekoid, and the gift's kind
	/// decides which of them is used.
	/// </summary>
	static void Give(PresentData.KIND kind, int num, int id = 1)
	{
		PresentStock.instance.AddPresent(new PresentData { kind = kind, presentNum = num, toyid = (ToyData.ToyID)id,
			nekoid = (NekoData.NekoId)id, reason = PresentData.REASON.REASON_MISSION, presentDate = DateTime.Now });
	}

	[Fact]
	public void AGiftForAnotherReasonKeepsItsTextAndItsDayAcrossARestartInAnotherLanguage()
	{
		StartMain();
		// The gift is written under th-TH, whose default calendar is Thai Buddhist, and read after
		// Restart in the test's own culture, so neither its text nor its day may depend on the
		// culture it was saved in.
		InCulture("th-TH", () => PresentStock.instance.AddPresent(new PresentData { kind = PresentData.KIND.PRESENT_FISH, presentNum = 5,
			reason = PresentData.REASON.REASON_ELSE, elseReasonText = "Sorry", presentDate = DateTime.Today }));
		Host.Frame();
		Restart();
		StartMain();
		var gift = PresentStock.instance.GetPresentList().Single(p => p.reason == PresentData.REASON.REASON_ELSE);
		Assert.Equal("Sorry", gift.GetPresentReasonText());
		Assert.Equal(DateTime.Today, gift.presentDate);
	}

	static T Button<T>(string name, string child = null)
	{
		var t = GameObject.Find(name).transform;
		return (child == null ? t : t.Find(child)).GetComponent<T>();
	}

	[Fact]
	public void ClaimOneAndClaimAllGrantEachKindAndEmptyTheBox()
	{
		StartMain();
		Give(PresentData.KIND.PRESENT_FISH, 20);
		Give(PresentData.KIND.PRESENT_HEART, 2);
		Give(PresentData.KIND.PRESENT_TOY, 3);
		Give(PresentData.KIND.PRESENT_NEKO, 4);
		// One frame before Restart lets the box be saved; the reloaded list holds the four gifts
		// newest first and then a NYANTIKE gift that none of these calls added.
		Host.Frame();
		Restart();
		var main = StartMain();
		Assert.Equal(new[] { PresentData.KIND.PRESENT_NEKO, PresentData.KIND.PRESENT_TOY, PresentData.KIND.PRESENT_HEART,
			PresentData.KIND.PRESENT_FISH, PresentData.KIND.PRESENT_NYANTIKE }, PresentStock.instance.GetPresentList().Select(p => p.kind).ToArray());

		main.CreatePresentPanel();
		Assert.Equal(5, GameObject.Find("PresentList").transform.childCount);
		// button0 is the top row, the newest gift, here the four NEKO; the OneGetBoard then
		// confirms the claim.
		Button<GetPresentButton>("PresentList", "button0/GetButton").PushGetButton();
		Button<OneGetBoard>("OneGetBoard(Clone)").PushGetButton();
		Host.Frame();
		Assert.Equal(4, CollectNekoNumManager.instance.LoadNekoNum(NekoData.NekoId.ID_NEKO_002));
		Assert.Equal(4, PresentStock.instance.hasPresentNum);
		Assert.Equal(4, GameObject.Find("PresentList").transform.childCount);

		// The four remaining gifts are claimed together; each kind must reach its own manager and
		// both the stock and the list must end empty.
		Button<GetPresentButton>("AllGetButton").AllGetButton();
		Button<AllGetPresentPanel>("AllGetBoard(Clone)").PushAllGetButton();
		Host.Frame();
		Assert.Equal(3, CollectToyNum.instance.LoadToyNum(ToyData.ToyID.TOY_001));
		Assert.Equal(7, StaminaManager.instance.staminaCount);
		Assert.Equal(20, PlayerDataManager.instance.fishNum);
		Assert.Equal(10, PurchasableCurrencyManager.instance.currencyCount);
		Assert.Equal(0, PresentStock.instance.hasPresentNum);
		Assert.Equal(0, GameObject.Find("PresentList").transform.childCount);
	}

	[Fact]
	public void TheBoxKeepsTheNewest99()
	{
		StartMain();
		// Gifts 1 to 99 go in oldest first, so index 0 holds 99 and index 98 holds 1, which shows
		// the box lists newest first.
		for (int i = 1; i <= 99; i++) Give(PresentData.KIND.PRESENT_FISH, i);
		Assert.Equal(99, PresentStock.instance.hasPresentNum);
		Assert.Equal(99, PresentStock.instance.GetPresentList()[0].presentNum);
		Assert.Equal(1, PresentStock.instance.GetPresentList()[98].presentNum);
	}

	/// <summary>
	/// Builds the setup for an operator fish gift; condition and limit date live in private fields,
	/// so Host.Set writes them, and with no users passed the list is an empty array.
	/// </summary>
	static Action<PresentData> Gift(string name, int num, DateTime limit, params uint[] users)
	{
		return g =>
		{
			g.presentName = name; g.kind = PresentData.KIND.PRESENT_FISH; g.presentNum = num; g.presentUserIDList = users;
			Host.Set(g, "_condition", PresentData.PRESENTCONDITION.LATEST_APPLICATION_START_UP_TIME);
			Host.Set(g, "_limitYear", limit.Year); Host.Set(g, "_limitMonth", limit.Month); Host.Set(g, "_limitDay", limit.Day);
		};
	}

	[Fact]
	public void OperatorGiftsComeOnceInsideTheirDatesAndOnlyForTheirUser()
	{
		// Two passes: the second, after Restart, loads the same gifts again and must find the same
		// box and totals, so nothing is granted twice.
		for (int start = 0; start < 2; start++)
		{
			StartMain();
			GameManager.instance.CreateID(UserIDManager.IDNumber.ID1);
			GameManager.instance.CreateID(UserIDManager.IDNumber.ID2);
			uint me = GameManager.instance.userID;
			var transfer = new ChangeModelData();
			Host.Set(transfer, "_presentUserID", me);
			Host.Set(transfer, "_presentNum", "5,7,0,1,0,0,0,0,0");
			Host.Set(transfer, "_presentDate", "20200101");
			LoadOperatorGifts(new List<ChangeModelData> { transfer }, Gift("Today", 50, DateTime.Today), Gift("Expired", 60, DateTime.Today.AddDays(-1)),
				Gift("Mine", 70, DateTime.Today, me), Gift("Others", 80, DateTime.Today, me + 1));
			Host.Frame(2);
			// Mine (70) and Today (50) arrive, newest first, ahead of a 10 none of these gifts
			// gave; Expired, limited to yesterday, and Others, meant for me + 1, are left out.
			Assert.Equal(new[] { 70, 50, 10 }, PresentStock.instance.GetPresentList().Select(p => p.presentNum));
			// The transfer record for this user shows up as 5 fish, 7 currency and one TOY_001.
			Assert.Equal(5, PlayerDataManager.instance.fishNum);
			Assert.Equal(7, PurchasableCurrencyManager.instance.currencyCount);
			Assert.Equal(1, CollectToyNum.instance.LoadToyNum(ToyData.ToyID.TOY_001));
			Host.Frame();
			Restart();
		}
	}
}
