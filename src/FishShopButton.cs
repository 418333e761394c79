/*
 * Holds a fish amount and a charge item price for one button, set in the inspector and exposed
 * read-only.
 */
using UnityEngine;

public class FishShopButton : MonoBehaviour {

	//魚取引の際受け取る魚の数
	[SerializeField]
	int _fishNum;
	//魚取引の際支払うチャージアイテムの数
	[SerializeField]
	int _chargesItemNum;

	public int fishNum{
		get{return _fishNum;}
	}
	public int chargesItemNum{
		get{return _chargesItemNum;}
	}
}
