/*
 * Shop button for both trade directions. It checks the relevant balance first, then asks the
 * HeaderManager on the "Header" object for either a confirmation panel or an error panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishTradeButton : MonoBehaviour {

	//支払うチャージアイテム量
	[SerializeField]
	int nyantikeCount;
	//受け取る魚の数
	[SerializeField]
	int fishCount;

	public void NyantikeGetPushButton(){
		// Looked up by name on each press, so a "Header" object with a HeaderManager must be in
		// the scene.
		HeaderManager headerManager = GameObject.Find ("Header").GetComponent< HeaderManager > ();
		//魚の所持数
		int fishNum = PlayerDataManager.instance.fishNum;
		//魚の所持数が支払う数以上ならボタンを押せる
		if(fishNum >=fishCount){
			// For example, owning 30 fish with a fishCount of 50 skips this, and the error panel
			// gets 50, the amount required.
			headerManager.MakeCheckNyantikeTradePanel (nyantikeCount, fishCount);
		}else{
			//足りなかったらエラー画面を出す
			headerManager.MakeErrorNyantikeTradePanel(fishCount);
		}
	}
	public void FishGetPushButton(){
		HeaderManager headerManager = GameObject.Find ("Header").GetComponent< HeaderManager > ();
		//チャージアイテムの所持量が支払う数以上かどうかを判定
		bool isEnough = PurchasableCurrencyManager.instance.IsNyantikeEnough (nyantikeCount);
		// When the balance is short, only the single-argument overload is called, with the
		// required amount.
		if (isEnough) {
			//以上なら魚取引確認画面
			headerManager.MakeCheckFishTradePanel (nyantikeCount, fishCount);
		} else {
			//足りなければエラー画面
			headerManager.MakeCheckFishTradePanel (nyantikeCount);
		}
	}
}
