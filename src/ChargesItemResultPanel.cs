/*
 * Shows how many charge items were received, and removes the panel when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChargesItemResultPanel : MonoBehaviour {

	//入手したチャージアイテム数
	[SerializeField]
	Text num;

	public void SetUp(int chargesItemNum ){
		num.text=chargesItemNum.ToString ();
	}
	public void PushButton(){
		Destroy (gameObject);
	}
}
