using UnityEngine;

/// <summary>
/// 購入ボタンに付けて下さい
/// </summary>
public class PurchaseButton : MonoBehaviour
{
	/// <summary>
	/// 購入キー
	/// </summary>
	[SerializeField]
	private string purchaseKey;

	/// <summary>
	/// ドーナツの個数
	/// </summary>
	[SerializeField]
	private int nyantikeCount;

	/// <summary>
	/// 必要円
	/// </summary>
	[SerializeField]
	private int requireYen;

	public void PushButton()
	{
		// Needs an active object named "Header" with HeaderManager in the scene, and looks it up
		// on every press.
		var header = GameObject.Find("Header").GetComponent<HeaderManager>();
		header.MakeCheckNyantikePanel(nyantikeCount, requireYen, purchaseKey);

	}
}
