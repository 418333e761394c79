/*
 * Confirmation panel for buying charge items with real money. SetUp shows the item count and a yen
 * price, and PushYes passes the stored purchase key to PurchasableCurrencyManager.Buy and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChargesItemTradeMoneyPanel : BackButton {

	/// <summary>
	/// Identifies the product for Buy, so SetUp must run before PushYes.
	/// </summary>
	string purchaseKey;
	//取引する商品のチャージアイテム量
	int chargesItemCount;
	//必要な所持金
	int requireYen;
	//取引するチャージアイテム数
	[SerializeField]
	Text ChargesItemNum;
	[SerializeField]
	Text money;

	public void SetUp(string purchaseKey , int chargesItemCount,int requireYen){
		this.purchaseKey = purchaseKey;
		this.chargesItemCount = chargesItemCount;
		this.requireYen = requireYen;
		ChargesItemNum.text =System.Convert.ToString(chargesItemCount);
		// For example, a requireYen of 120 is shown as "120円".
		money.text = requireYen + "円";
	}
	public void PushYes(){
		PurchasableCurrencyManager.instance.Buy (purchaseKey);
		Destroy (gameObject);
	}
	public void PushBack(){
		AudioManager.instance.PlaySE ("03_cancell");
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
