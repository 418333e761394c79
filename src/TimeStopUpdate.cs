/*
 * Shows the remaining time-stop seconds, passed in by the caller, in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeStopUpdate : MonoBehaviour
{
    public void TimeStopNowUpdate( float time )
    {
        this.gameObject.GetComponent<Text>().text = "・時間停止発動！！残り" + time + "秒";
    }
}
