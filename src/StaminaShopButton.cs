/*
 * Heart shop button. It checks the charge item balance, then asks HeaderManager for a trade
 * confirmation with both amounts. When the balance is short, it calls the single-argument panel
 * method with only the price.
 */
using UnityEngine;

public class StaminaShopButton : MonoBehaviour {

	//ハートの量
	[SerializeField]
	int heart;
	//チャージアイテムの量
	[SerializeField]
	int chargesItem;

	//押したときの処理
	public void PushButton(){
		HeaderManager headerManager = GameObject.Find ("Header").GetComponent< HeaderManager > ();
		PurchasableCurrencyManager purchasableCurrencyManager = PurchasableCurrencyManager.instance;
		//ハートとチャージアイテムの量をヘッダーマネージャーに渡す
		if(purchasableCurrencyManager.IsNyantikeEnough(chargesItem)){
			headerManager.MakeCheckHaertTradePanel (chargesItem,heart);
		}else{
			headerManager.MakeCheckHeartTradePanel (chargesItem);
		}
	}
}
