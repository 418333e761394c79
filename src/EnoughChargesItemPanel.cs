/*
 * Error panel that shows the number given to SetUp and closes on either its back button or the
 * base back action.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnoughChargesItemPanel : BackButton {

	[SerializeField]
	Text errorNumText;

	public void SetUp(int errorNum){
		errorNumText.text=errorNum.ToString();
	}

	public void PushBackButton(){
		Destroy (gameObject);
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
