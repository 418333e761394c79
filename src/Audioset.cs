/*
 * Maps an integer from a UI event to a sound effect: 0 plays decision, 1 plays cancel.
 */
using UnityEngine;

/// <summary>
/// SEを呼ぶ
/// </summary>
public class Audioset : MonoBehaviour {

	public void PlaySe(int se){

		switch (se) {
		case 0:
			AudioManager.instance.PlaySE ("01_decision", false);
			break;
		
		case 1:
			AudioManager.instance.PlaySE ("03_cancell", false);
			break;

		default:
			break;
		}

	}
}
