/// <summary>
/// The packs of the premium currency that can be bought.
/// </summary>
public interface IPurchasableCurrencyAssets
{
	PurchasableCurrencyPack[] purchasableCurrencyPack { get; }
}
