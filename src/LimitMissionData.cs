/*
 * Serializable description of one limited mission. Its category and required amount are edited in
 * the Inspector, while the ID, clear state and reward are set at runtime.
 */
using UnityEngine;
//以下、限定ミッション

[System.Serializable]
public class LimitMissionData
{
    [SerializeField]
    private Mission.REQUIRE_CATEGORY _requireCategory;
    [SerializeField]
    private int _require;
    /// <summary>
    /// NonSerialized, so this value never comes from the Inspector. LimitMissionFactory assigns it
    /// from the entry's position.
    /// </summary>
    [System.NonSerialized]
    public int missionID;  //通し番号　表示では使わない
    [HideInInspector]
    public bool IsClear;   //クリアかどうか
    [HideInInspector]
    public Mission.REWARD_CATEGORY rewardCategory;   //クリア報酬

    public Mission.REQUIRE_CATEGORY requireCategory
    {
        get { return _requireCategory; }
        set { _requireCategory = value; }
    }

    public int require
    {
        get { return _require; }
        set { _require = value; }
    }
}
