/*
 * Writes the given seconds into this object's Text as a dash-activation line.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZenryokuDashUpdate : MonoBehaviour {
	
	public void TimeStopNowUpdate(float time)
	{
		gameObject.GetComponent<Text>().text = "・全力ダッシュ発動" + time + "秒";
	}
}
