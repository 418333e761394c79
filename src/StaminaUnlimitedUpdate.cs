/*
 * Writes the remaining seconds of unlimited stamina into the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaUnlimitedUpdate : MonoBehaviour {

	public void TimeStopNowUpdate ( float time ){
		gameObject.GetComponent< Text >().text = "・スタミナ無限化発動！！残り" + time + "秒";
	}
}
