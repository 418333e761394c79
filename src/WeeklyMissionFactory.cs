/*
 * Makes the weekly mission set from the inspector array and persists it in SaveData.
 * CreateWeeklyMission takes array entries 0 to 2, gives them easy, normal and difficult in that
 * order with the index as ID and clear reset, saves them and returns them; LoadWeeklyMission
 * rebuilds the list from the saved IDs. Both lists hold the array's own objects, so edits to a
 * listed mission change the array entry.
 */
using UnityEngine;
using System.Collections.Generic;


public class WeeklyMissionFactory : MonoBehaviour {

	[SerializeField]
	private WeeklyMissionData[] WeeklyMissionData;

	[HideInInspector]
	public	int missionCount = 3;

	public List<WeeklyMissionData> CreateWeeklyMission(int Count){

		List<WeeklyMissionData> dat = new List<WeeklyMissionData> ();
			SetDificultMission (dat);
			SaveWeeklyMission (dat);
		return dat;
	}

	private void SetDificultMission(List<WeeklyMissionData> dat){
		// Only indexes 0, 1 and 2 have a case, so the list gets one mission per difficulty.
		for (int i = 0; i < missionCount; i++) {

			switch (i) {
			case 0:
				WeeklyMissionData [i].difficulty = Mission.DIFFICULTY.DIFFICULTY_EASY;
				WeeklyMissionData [i].missionID = i;
				WeeklyMissionData [i].IsClear = false;
				dat.Add (WeeklyMissionData [i]);
				break;

			case 1:
				WeeklyMissionData [i].difficulty = Mission.DIFFICULTY.DIFFICULTY_NORMAL;
				WeeklyMissionData [i].missionID = i;
				WeeklyMissionData [i].IsClear = false;
				dat.Add (WeeklyMissionData [i]);
				break;

			case 2:
				WeeklyMissionData [i].difficulty = Mission.DIFFICULTY.DIFFICULTY_DIFFICULT;
				WeeklyMissionData [i].missionID = i;
				WeeklyMissionData [i].IsClear = false;
				dat.Add (WeeklyMissionData [i]);
				break;
			}	
		}
	}

	private void SaveWeeklyMission(List<WeeklyMissionData>dat){
		for (int i = 0; i < missionCount; i++) {
			SaveData.instance.Set("WeeklyMission:[" + i + "]MissonID",dat[i].missionID,false);
			SaveData.instance.Set("WeeklyMission:[" + i + "]Difficulty",(int)dat[i].difficulty,false);
						if (dat [i].IsClear == true) {
							SaveData.instance.Set("WeeklyMission:[" + i + "]IsClear",1,false);
						}else{
							SaveData.instance.Set("WeeklyMission:[" + i + "]IsClear",0,false);
						}

			// A new set starts unreceived, keyed by ID, which here equals the index.
			SaveData.instance.Set("WeeklyMissionReceive"+dat[i].missionID,0,false);
		}
	}

	public List<WeeklyMissionData> LoadWeeklyMission(int count){
		List<WeeklyMissionData> dat = new List<WeeklyMissionData> ();
		for(int i = 0;i < missionCount;i++){
			int id = 		SaveData.instance.LoadInt("WeeklyMission:[" + i + "]MissonID",0,false);
			int dif =		SaveData.instance.LoadInt("WeeklyMission:[" + i + "]Difficulty",0,false);
			int isClear =		SaveData.instance.LoadInt("WeeklyMission:[" + i + "]IsClear",0,false);
			// The saved ID indexes the array directly; with nothing saved, ID, difficulty and
			// clear all read 0.
			WeeklyMissionData mission = WeeklyMissionData [id];
			if (isClear == 0) {
				mission.IsClear = false;
			} else {
				mission.IsClear = true;
			}
			mission.difficulty = (Mission.DIFFICULTY)dif;


			mission.missionID = id;
			dat.Add(mission);
		}

		return dat;
	}
}
