/*
 * Confirmation panel for paying fish to get charge items. SetUp stores and shows both amounts, and
 * PushYes applies the trade with those stored values before closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChargesItemTradeFishPanel : BackButton {

	//取引する量
	[SerializeField]
	Text fishNum;
	[SerializeField]
	Text chargesItemNum;
	/// <summary>
	/// Kept from SetUp so that PushYes applies the same amounts the player was shown.
	/// </summary>
	int chargesItem;
	int fishCount;

	public void SetUp(int chargesItem, int fish){
		//タップした商品の数を代入
		this.chargesItem = chargesItem;
		fishCount = fish;
		//魚の数を代入
		fishNum.text = fish.ToString ();
		//変わるチャージアイテムの数を代入
		chargesItemNum.text = chargesItem.ToString ();
	}
	public void PushYes(){
		//魚を減らす
		PlayerDataManager.instance.SubFish (fishCount);
		//チャージアイテムを増やす
		PurchasableCurrencyManager.instance.AddCurrency (chargesItem);
		Destroy (gameObject);
	}
	public void BackButton(){
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
