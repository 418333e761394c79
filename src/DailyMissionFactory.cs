/*
 * Picks the day's missions from an inspector-filled DailyMissionData array and restores them from
 * SaveData. CreateDailyMission builds a pool of array indices, and SetDificultMission draws one
 * index per difficulty without replacement. Each drawn entry is stamped with its difficulty, its
 * ID and an uncleared flag, and then every slot is written by SaveMissionData. LoadDailyMission
 * reads the same "Mission:[i]" keys back into the same array entries. The returned lists hold the
 * array's own entries, so later changes to them, such as a clear flag, also change the array.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[Serializable]
public class DailyMissionFactory : MonoBehaviour
{

	[SerializeField]
	private DailyMissionData[] DailyMissionData;
	[HideInInspector]
	public int missionCount;
	/// <summary>
	/// Pool of array indices not yet drawn: rebuilt by each CreateDailyMission call and shrunk by
	/// each draw.
	/// </summary>
	List<int> missionId;

	/// <summary>
	/// Draws one mission per difficulty from a pool of every ID of the DailyMissionData array, so
	/// the array must hold at least three and count must be three. The three picks are then saved.
	/// </summary>
	public List<DailyMissionData> CreateDailyMission(int count)
	{
		missionCount = count;
		missionId = new List<int> ();
		for (int i = 0; i < DailyMissionData.Length; ++i) {
			missionId.Add (i);
		}

		List<DailyMissionData> retList = new List<DailyMissionData> ();
		// それぞれの難易度から1つセットにする
		SetDificultMission (retList, Mission.DIFFICULTY.DIFFICULTY_EASY);
		SetDificultMission (retList, Mission.DIFFICULTY.DIFFICULTY_NORMAL);
		SetDificultMission (retList, Mission.DIFFICULTY.DIFFICULTY_DIFFICULT);
		// セーブ
		SaveMissionData(retList);

		return retList;
	}


	void SetDificultMission(List<DailyMissionData> dat, Mission.DIFFICULTY dif)
	{
		int num = 0;
		// ID
		num = UnityEngine.Random.Range (0, missionId.Count);
		Debug.Log ("missionID: " + DailyMissionData[missionId[num]].requireCategory.ToString ());
		// 難易度
		DailyMissionData [missionId[num]].difficulty = dif;
		DailyMissionData [missionId[num]].missionID = missionId[num];
		DailyMissionData [missionId[num]].IsClear = false;
		dat.Add (DailyMissionData [missionId[num]]);
		missionId.RemoveAt (num);
	}

	public List<DailyMissionData> LoadDailyMission(int count)
	{
		missionCount = count;

		List<DailyMissionData> retList = new List<DailyMissionData> ();
		for (int i = 0; i < missionCount; ++i) {
			// Missing keys default to 0, so a slot that was never saved loads array entry 0,
			// difficulty value 0 and uncleared. The key text must match SaveMissionData exactly,
			// including "MissonID".
			int loadId = SaveData.instance.LoadInt ("Mission:["+i+"]MissonID", 0);
			int loadDif = SaveData.instance.LoadInt ("Mission:[" + i + "]Difficulty", 0);
			int loadClear = SaveData.instance.LoadInt ("Mission:[" + i + "]IsClear", 0);
			// ミッションデータ取得
			DailyMissionData getDat = DailyMissionData[loadId];
			if (loadClear == 0) {
				getDat.IsClear = false;
			} else {
				
				getDat.IsClear = true;
			}
			// ミッション難易度適用
			getDat.difficulty = (Mission.DIFFICULTY)loadDif;
			// ミッションID
			getDat.missionID = loadId;
			// リストに追加
			retList.Add (getDat);
		}

		return retList;
	}

	void SaveMissionData(List<DailyMissionData> dat)
	{
		int num = 0;
		// Walks missionCount slots, so dat must hold at least that many entries.
		for (int i = 0; i < missionCount; ++i) {
			switch (dat [i].difficulty) {
			case Mission.DIFFICULTY.DIFFICULTY_EASY:
				num = dat [i].requireEasy;
				break;
			case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
				num = dat [i].requireNarmal;
				break;
			case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
				num = dat [i].requireDifficult;
				break;
			}
			// MissionID
			SaveData.instance.Set("Mission:["+i+"]MissonID", dat[i].missionID);
			// 難易度
			SaveData.instance.Set("Mission:["+i+"]Difficulty", (int)dat[i].difficulty);
			// クリア状況
			if (dat [i].IsClear) {
				SaveData.instance.Set ("Mission:[" + i + "]IsClear", 1);
			} else {
				SaveData.instance.Set ("Mission:[" + i + "]IsClear", 0);
			}
			// Resets this mission ID's reward-received flag, which DailyMissionImage reads to
			// decide whether to offer the claim button.
			SaveData.instance.Set ("DailyMissionReceive" + dat [i].missionID, 0);
		}
	}
}
