/*
 * Quit confirmation: PushYes closes the panel, saves, then exits the application.
 */
using UnityEngine;

public class EscapePanel : BackButton {
	
	public void PushYes(){
		// Destroy is deferred to the end of the frame, so the save and quit below still run.
		PushButton ();
		//ゲームアプリを終了する
		SaveData.instance.Save ();
		Application.Quit ();
	}
	public override void PushButton(){
		Destroy (gameObject);
	}
}
