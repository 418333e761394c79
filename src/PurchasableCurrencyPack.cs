/// <summary>
/// A pack's values are fixed by the constructor; the setters are private.
/// </summary>
public class PurchasableCurrencyPack
{
	/// <summary>
	/// 通貨のパック名
	/// </summary>
	public string name { get; private set; }

	/// <summary>
	/// 通貨の数
	/// </summary>
	public int currencyCount { get; private set; }

	/// <summary>
	/// 価格
	/// </summary>
	public float price { get; private set; }

	/// <summary>
	/// ストアに登録する為の識別子(gooleplay)
	/// </summary>
	public string productIdOnGooglePlay { get; private set; }

	/// <summary>
	/// ストアに登録する為の識別子(apple)
	/// </summary>
	public string productIdOnAppleStore { get; private set; }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="packName">パック名</param>
	/// <param name="packCount">通貨の数</param>
	/// <param name="packPrice">価格</param>
	/// <param name="productIdOnGooglePlay">ストアに登録する為の識別子(gooleplay)</param>
	/// <param name="productIdOnAppleStore">ストアに登録する為の識別子(apple)</param>
	public PurchasableCurrencyPack(string packName, int packCount, float packPrice, string productIdOnGooglePlay, string productIdOnAppleStore)
	{
		// name serves as the manager's dictionary key and as the Unity IAP product id.
		name = packName;
		currencyCount = packCount;
		// The price is in yen as listed in CurrencyAssets, e.g. 480f for the 6 pack.
		price = packPrice;
		this.productIdOnGooglePlay = productIdOnGooglePlay;
		this.productIdOnAppleStore = productIdOnAppleStore;
	}
}
