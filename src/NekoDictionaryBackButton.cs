using UnityEngine;

/// <summary>
/// ネコ図鑑　No、９のモデルの大きいやつの、バックボタン
/// </summary>
public class NekoDictionaryBackButton : BackButton {

	//消滅
	public override void PushButton(){
		// Removes the whole object, not just a panel.
		Destroy (gameObject);
	}
}
