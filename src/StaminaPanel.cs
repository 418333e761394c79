/*
 * Panel that only closes itself when the back action reaches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaPanel : BackButton {
	
	public override void PushButton(){
		Destroy (gameObject);
	}
}
