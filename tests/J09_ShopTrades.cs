/*
 * Drives the header's shop buttons to trade the purchasable currency (Nyantike) for stamina and
 * fish, and to trade fish back for Nyantike. Balances are checked after each confirmed trade. When
 * the balance is too low, a shortage panel opens and no balance changes. While that popup is open,
 * pushing another header button leaves the current shop in place.
 */
using UnityEngine;
using Xunit;

public class J09_ShopTrades : TestWorld
{
	static int Nyantike { get { return PurchasableCurrencyManager.instance.currencyCount; } }
	static int Fish { get { return PlayerDataManager.instance.fishNum; } }

	[Fact]
	public void NyantikeBuysStaminaAndTooFewOpensTheShortagePanel()
	{
		var header = HeaderScene();
		PurchasableCurrencyManager.instance.AddCurrency(1);
		header.PushStaminaButton();
		Open<StaminaShopButton>("MiddlePanelMaker").PushButton();
		Open<StaminaTradePanelChargesItem>().PushYes();
		Host.Frame();
		// One Nyantike leaves stamina at 10. The zero read from save data shows that the spend was
		// also persisted, not only held in memory.
		Assert.Equal(10, StaminaManager.instance.staminaCount);
		Assert.Equal(0, Nyantike);
		Assert.Equal(0, SaveData.instance.LoadInt(PurchasableCurrencyManager.NYANTIKET_KEY));

		Open<StaminaShopButton>("MiddlePanelMaker").PushButton();
		// With no Nyantike left, the shop button opens EnoughChargesItemPanel instead of the trade
		// panel, and both balances stay as they were.
		Assert.NotNull(Open<EnoughChargesItemPanel>());
		Assert.Equal(10, StaminaManager.instance.staminaCount);
		Assert.Equal(0, Nyantike);
	}

	[Fact]
	public void FishAndNyantikeTradeBothWaysAndAnOpenPopupBlocksTheShops()
	{
		var header = HeaderScene();
		PurchasableCurrencyManager.instance.AddCurrency(1);
		header.PushFishButton();
		Open<FishTradeButton>("MiddlePanelMaker").FishGetPushButton();
		Open<FishTradeChargesItemPanel>().PushYes();
		Host.Frame();
		// One Nyantike buys 1000 fish, and the trade back turns those 1000 fish into one Nyantike.
		Assert.Equal(1000, Fish);
		Assert.Equal(0, Nyantike);

		header.PushChargeItemButton();
		Host.Frame();
		// After switching shops, exactly one panel sits under MiddlePanelMaker.
		Assert.Equal(1, GameObject.Find("MiddlePanelMaker").transform.childCount);
		Open<FishTradeButton>("MiddlePanelMaker").NyantikeGetPushButton();
		Open<ChargesItemTradeFishPanel>().PushYes();
		Host.Frame();
		Assert.Equal(0, Fish);
		Assert.Equal(1, Nyantike);

		Open<FishTradeButton>("MiddlePanelMaker").NyantikeGetPushButton();
		Assert.NotNull(Open<EnoughChargesItemPanel>());
		var shop = Open<MovieTrade>("MiddlePanelMaker");
		header.PushFishButton();
		Host.Frame();
		// Unity's overloaded != treats a destroyed object as null, so this shows the shop was not
		// replaced by the fish button while the shortage popup was open.
		Assert.True(shop != null);
		Assert.Equal(0, Fish);
		Assert.Equal(1, Nyantike);
	}
}
