/*
 * Shows the stamina amount received from a trade, and closes when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaShopResultPanel : MonoBehaviour {

	//取引の結果受け取るスタミナ量
	[SerializeField]
	Text num;

	public void SetUp(int staminaNum){
		num.text=staminaNum.ToString();
	}
	public void PushButton (){
		Destroy (gameObject);
	}
}
