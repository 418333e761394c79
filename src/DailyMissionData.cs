/*
 * Holds one daily mission's settings. A requirement category and three per-difficulty counts are
 * serialized, and public properties wrap them. Difficulty, ID, clear result and reward category
 * are kept only at run time and are not serialized.
 */
using UnityEngine;

[System.Serializable]
public class DailyMissionData{

	[SerializeField] private Mission.REQUIRE_CATEGORY _requireCategory;
	[SerializeField] private int _requireEasy;
	[SerializeField] private int _requireNormal;
	[SerializeField] private int _requireDifficult;

	//ゲームローカルの値
	[System.NonSerialized]public Mission.DIFFICULTY difficulty;
	[System.NonSerialized]public int missionID;

	//クエスト合否
	[HideInInspector]public bool IsClear;

	//宝箱の報酬カテゴリー
	[HideInInspector]public Mission.REWARD_CATEGORY rewardCategory;

	public Mission.REQUIRE_CATEGORY requireCategory { get { return _requireCategory; } set { _requireCategory = value; } }
	public int requireEasy { get { return _requireEasy; } set { _requireEasy = value; } }
	/// <summary>
	/// This property reads and writes _requireNormal under the spelling requireNarmal, which
	/// callers must use as it stands.
	/// </summary>
	public int requireNarmal { get { return _requireNormal; } set { _requireNormal = value; } }
	public int requireDifficult { get { return _requireDifficult; } set { _requireDifficult = value; } }
}
