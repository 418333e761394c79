/*
 * Checks buying a currency pack through the purchase panel. An unpaid store answer adds nothing
 * and closes the panel, while a paid answer adds six Nyantike, which are still there after a
 * restart.
 */
using UnityEngine.Purchasing;
using Xunit;

public class J10_Purchase : TestWorld
{
	static void BuyPackOfSix()
	{
		Open<PurchaseButton>("MiddlePanelMaker").PushButton();
		Open<ChargesItemTradeMoneyPanel>().PushYes();
		UnityEngine.Host.Frame();
	}

	[Fact]
	public void AnUnpaidPurchaseAddsNothingAndAPaidOneAddsThePacksCount()
	{
		var header = HeaderScene();
		header.PushChargeItemButton();
		BuyPackOfSix();
		Assert.Equal(0, PurchasableCurrencyManager.instance.currencyCount);
		Assert.Null(Open<ChargesItemTradeMoneyPanel>());

		try
		{
			// answersPaid is static, so the finally block puts it back and later tests again get
			// unpaid answers.
			UnityPurchasing.answersPaid = true;
			BuyPackOfSix();
		}
		finally { UnityPurchasing.answersPaid = false; }
		Assert.Equal(6, PurchasableCurrencyManager.instance.currencyCount);

		Restart();
		Boot();
		Assert.Equal(6, PurchasableCurrencyManager.instance.currencyCount);
	}
}
