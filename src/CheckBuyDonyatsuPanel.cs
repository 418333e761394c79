using UnityEngine;
using UnityEngine.UI;

public class CheckBuyDonyatsuPanel : MonoBehaviour
{
	/// <summary>
	/// ドーナツの個数
	/// </summary>
	[SerializeField]
	private Text NyantikeCountText;

	/// <summary>
	/// 必要円
	/// </summary>
	[SerializeField]
	private Text RequireYenText;

    /// <summary>
    /// 購入キー
    /// </summary>
    string PurchaseKey = string.Empty;

	/// <summary>
	/// 情報のセットアップ
	/// </summary>
	/// <param name="donyatsuCount"></param>
	/// <param name="requireYen"></param>
	public void SetUpPanel(int donyatsuCount, int requireYen,string purchaseKey)
	{
        // The key is kept until Buy; it must equal a pack name in CurrencyAssets, such as
        // "nyantike_006", or the manager ignores the purchase.
        PurchaseKey = purchaseKey;

        NyantikeCountText.text = donyatsuCount.ToString();
		// The price is shown as a whole number of yen with a prefixed symbol, e.g. 480 becomes
		// "￥480".
		RequireYenText.text = "￥" + requireYen.ToString();
	}

	/// <summary>
	/// 購入処理
	/// </summary>
	public void Buy()
	{
		PurchasableCurrencyManager.instance.Buy(PurchaseKey);
	}
}
