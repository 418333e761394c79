/*
 * Notice panel with no data; both of its handlers just destroy it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnoughHeartPanel : BackButton {

	//ハートの所持量が規定値以上の時のパネル
	public void PushBackButton(){
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
} 
