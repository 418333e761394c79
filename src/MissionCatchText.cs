/*
 * Shows the goal text of its grandparent's MissionCatch when enabled, using the goal at
 * MissionFactory's current clearNum and a phrase chosen by the mission type. It needs
 * missionFactoryCs already set on that MissionCatch, which MissionCatch assigns in its own
 * OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionCatchText : MonoBehaviour {

    private Text targetText;
    private MissionCatch missionCatch;

    void OnEnable()
    {
        missionCatch = transform.parent.gameObject.transform.parent.gameObject.GetComponent<MissionCatch>();
        targetText = GetComponent<Text>();

        switch (missionCatch.TYPE)
        {
            case MissionCatch.MissionType.CATCH:
                targetText.text = missionCatch.GoalNum[missionCatch.missionFactoryCs.clearNum].ToString() + "匹つかまえよう";
                break;
            case MissionCatch.MissionType.CONTINUITY:
                targetText.text = missionCatch.GoalNum[missionCatch.missionFactoryCs.clearNum].ToString() + "匹連続でつかまえよう";
                break;
            case MissionCatch.MissionType.FIVER:
                targetText.text = missionCatch.GoalNum[missionCatch.missionFactoryCs.clearNum].ToString() + "回フィーバーしよう";
                break;
        }
    }
}
