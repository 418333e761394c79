/*
 * Confirmation panel for paying charge items to get fish. SetUp stores and shows both amounts, and
 * PushYes adds the fish and takes the items away by passing a negative amount to AddCurrency.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishTradeChargesItemPanel : BackButton {

	int fishCount;
	int chargesItemCount;
	[SerializeField]
	Text fishNum;
	[SerializeField]
	Text chargesItemNum;
		
	public void SetUp(int chargesItem, int fish){
		fishCount = fish;
		chargesItemCount = chargesItem;
		fishNum.text =fish.ToString();
		chargesItemNum.text = chargesItem.ToString ();
	}

	public void PushYes(){
		//魚を増やす
		PlayerDataManager.instance.AddFish(fishCount);
		//チャージアイテムを減らす
		PurchasableCurrencyManager.instance.AddCurrency (-chargesItemCount);
		Destroy (gameObject);
	}
	/// <summary>
	/// The cancel path plays the cancel sound before closing, while PushButton closes silently.
	/// </summary>
	public void PusNo(){
		AudioManager.instance.PlaySE ("03_cancell");
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
