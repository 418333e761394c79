/*
 * Confirmation panel for spending charge items on hearts. SetUp stores and shows both amounts,
 * PushYes adds the hearts as stamina and takes the items away with a negative AddCurrency, and
 * PushNo cancels with a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaTradePanelChargesItem : BackButton {
	//ハートの量
	int heartNum;
	//チャージアイテムの量
	int chargesItemNum;
	//ハートの量

	[SerializeField]
	Text heartText;
	//チャージアイテムの量
	[SerializeField]
	Text chargesItemText;
	/// <summary>
	/// The argument order is charge items first, then hearts.
	/// </summary>
	public void SetUp(int chargesItem,int heart){
		heartNum = heart;
		chargesItemNum = chargesItem;
		heartText.text = heartNum.ToString ();
		chargesItemText.text = chargesItemNum.ToString ();
	}

	public void PushYes(){
		//パネルが現れたときにマネージャーから受け取ったハートとチャージアイテムの値を代入してボタンが押されたらハートとチャージアイテムの値をマネージャーに送る
		StaminaManager.instance.AddStamina (heartNum);
		PurchasableCurrencyManager.instance.AddCurrency (-chargesItemNum);
		Destroy (gameObject);
	}
	public void PushNo(){
		AudioManager.instance.PlaySE ("03_cancell");
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
