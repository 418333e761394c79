/*
 * Shows the number of fish received from a trade, and closes when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishShopResultPanel : MonoBehaviour {

	//取引の結果入手した魚の数
	[SerializeField]
	Text num;

	public void SetUp(int fishNum){
		num.text=fishNum.ToString();
	}
	public void PushButton (){
		Destroy (gameObject);
	}
}
