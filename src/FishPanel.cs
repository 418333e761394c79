/*
 * Panel that destroys itself when the back action reaches it.
 */
using UnityEngine;

public class FishPanel : BackButton {

	public void SOS(){
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
