/// <summary>
/// Supplies the fixed catalogue of six currency packs, each pairing an internal pack name with a
/// currency count, a price and separate product identifiers for Google Play and the Apple store.
/// The catalogue is one static array shared by every instance, listed in ascending order of count.
/// PurchasableCurrencyManager builds its name-to-pack dictionary from this array, and Purchaser
/// registers each entry with the store under its pack name.
/// </summary>
public class CurrencyAssets : IPurchasableCurrencyAssets
{
	//にゃんとけ１つ
	private const string NYANTIKE_1_ITEM_NAME = "nyantike_001";

	//にゃんとけ６つ
	private const string NYANTIKE_6_ITEM_NAME = "nyantike_006";

	//にゃんとけ１２こ
	private const string NYANTIKE_12_ITEM_NAME = "nyantike_012";

	//にゃんとけ３０こ
	private const string NYANTIKE_30_ITEM_NAME = "nyantike_030";

	//にゃんとけ６０こ
	private const string NYANTIKE_60_ITEM_NAME = "nyantike_060";

	//にゃんとけ１２０こ
	private const string NYANTIKE_120_ITEM_NAME = "nyantike_120";

	//にゃんとけ１
	private const string NYANTIKE_1_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_001";

	//にゃんとけ６
	private const string NYANTIKE_6_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_006";

	//にゃんとけ１２
	private const string NYANTIKE_12_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_012";

	//にゃんとけ３０
	private const string NYANTIKE_30_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_030";

	//にゃんとけ６０
	private const string NYANTIKE_60_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_060";

	//にゃんとけ１２０
	private const string NYANTIKE_120_ID_ON_GOOGLE_PLAY = "nekorobi.nyantike_120";

	//にゃんとけ１
	private const string NYANTIKE_1_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_001";

	//にゃんとけ６
	private const string NYANTIKE_6_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_006";

	//にゃんとけ１２
	private const string NYANTIKE_12_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_012";

	//にゃんとけ３０
	private const string NYANTIKE_30_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_030";

	//にゃんとけ６０
	private const string NYANTIKE_60_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_060";

	//にゃんとけ１２０
	private const string NYANTIKE_120_ID_ON_APPLE_STORE = "com.cynonia.nekorobi.nyantike_120";


	/// <summary>
	/// Pack names must be distinct, because PurchasableCurrencyManager adds each name as a
	/// dictionary key with Dictionary.Add, which throws on a duplicate. Prices fall per unit as
	/// packs grow: 120 for 1 is 120 each, while 6000 for 120 is 50 each.
	/// </summary>
	private static PurchasableCurrencyPack[] currencyPacks = new PurchasableCurrencyPack[]
	{
		new PurchasableCurrencyPack(
			NYANTIKE_1_ITEM_NAME,
			1,
			120f,
			NYANTIKE_1_ID_ON_GOOGLE_PLAY,
			NYANTIKE_1_ID_ON_APPLE_STORE
			),
		new PurchasableCurrencyPack(
			NYANTIKE_6_ITEM_NAME,
			6,
			480f,
			NYANTIKE_6_ID_ON_GOOGLE_PLAY,
			NYANTIKE_6_ID_ON_APPLE_STORE
			),
		new PurchasableCurrencyPack(
			NYANTIKE_12_ITEM_NAME,
			12,
			840f,
			NYANTIKE_12_ID_ON_GOOGLE_PLAY,
			NYANTIKE_12_ID_ON_APPLE_STORE
			),
		new PurchasableCurrencyPack(
			NYANTIKE_30_ITEM_NAME,
			30,
			2000f,
			NYANTIKE_30_ID_ON_GOOGLE_PLAY,
			NYANTIKE_30_ID_ON_APPLE_STORE
			),
		new PurchasableCurrencyPack(
			NYANTIKE_60_ITEM_NAME,
			60,
			3800f,
			NYANTIKE_60_ID_ON_GOOGLE_PLAY,
			NYANTIKE_60_ID_ON_APPLE_STORE
			),
		new PurchasableCurrencyPack(
			NYANTIKE_120_ITEM_NAME,
			120,
			6000f,
			NYANTIKE_120_ID_ON_GOOGLE_PLAY,
			NYANTIKE_120_ID_ON_APPLE_STORE
			),

	};

	/// <summary>
	/// Returns the static array itself, so a caller that replaces an element changes the catalogue
	/// for every reader.
	/// </summary>
	public PurchasableCurrencyPack[] purchasableCurrencyPack
	{
		get
		{
			return currencyPacks;
		}
	}
}
