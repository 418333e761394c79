/*
 * Serializable weekly mission: inspector-set requirement category and target amounts for each
 * difficulty, plus runtime difficulty, ID, clear flag and reward category.
 */
using UnityEngine;

[System.Serializable]
public class WeeklyMissionData {
	[SerializeField]
	private Mission.REQUIRE_CATEGORY _requireCategory;
	[SerializeField]
	private int _requireEasy;
	[SerializeField]
	private int _requireNormal;
	[SerializeField]
	private int _requireDifficult;


	/// <summary>
	/// Difficulty and ID are not serialized by Unity; WeeklyMissionFactory assigns them and keeps
	/// them in SaveData.
	/// </summary>
	[System.NonSerialized]
	public Mission.DIFFICULTY difficulty;
	[System.NonSerialized]
	public int missionID;

	[HideInInspector]
	public bool IsClear = false;
	[HideInInspector]
	public Mission.REWARD_CATEGORY rewardCategory;

	public Mission.REQUIRE_CATEGORY requireCategory{
		get{ return _requireCategory; }
		set{ _requireCategory = value; }
	}

	public int requireEasy{
		get{ return _requireEasy; }
		set{ _requireEasy = value; }
	}

	/// <summary>
	/// Wraps the normal-difficulty target.
	/// </summary>
	public int requireNarmal{
		get{ return _requireNormal; }
		set{ _requireNormal = value; }
	}

	public int requireDifficult{
		get{ return _requireDifficult; }
		set{ _requireDifficult = value; }
	}
}
