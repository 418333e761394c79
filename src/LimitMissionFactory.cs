/*
 * Builds the day's limited missions from the Inspector array and keeps them in SaveData.
 * CreateDailyMission takes the first count entries, numbers them by position, marks them uncleared
 * and saves them. LoadDailyMission rebuilds the list from the saved ID and clear flag of each
 * slot. Both return references to the array's own objects, so clear flags later set on the list
 * change these entries too.
 */
using System.Collections.Generic;
using UnityEngine;

//ミッションの制作を一括担当するクラス
[System.Serializable]
public class LimitMissionFactory : MonoBehaviour
{
    [SerializeField]
    private LimitMissionData[] LimitMissionData;

    [HideInInspector]
    public int missionCount;  //ミッションの数

    private List<int> missionId;

    /// <summary>
    /// ミッション作成メソッド
    /// </summary>
    /// <param name="count">要望するミッションの数</param>
    /// <returns>LimitMissionDataの取得可能なリスト</returns>
    public List<LimitMissionData> CreateDailyMission(int count)
    {
        missionCount = count;
        List<LimitMissionData> dat = new List<LimitMissionData>();

        // count must not exceed the array length, or indexing throws.
        for (var j = 0; j < missionCount; j++)
        {
            this.LimitMissionData[j].missionID = j;
            this.LimitMissionData[j].IsClear = false;
            dat.Add(this.LimitMissionData[j]);
        }

        // missionCount has been set above, and SaveMissionData loops over it.
        SaveMissionData(dat);

        return dat;
    }

    public List<LimitMissionData> LoadDailyMission(int count)
    {
        missionCount = count;
        List<LimitMissionData> dat = new List<LimitMissionData>();

        for (var i = 0; i < missionCount; i++)
        {
            int id;

            // A slot with no saved ID reads 0 and maps to the first array entry.
            id = SaveData.instance.LoadInt("LimitMission:[" + i + "]MissonID", 0);

            var is_clear = SaveData.instance.LoadInt("LimitMission:[" + i + "]IsClear", 0);

            var missiondata = this.LimitMissionData[id];
            if (is_clear == 0)
            {
                missiondata.IsClear = false;
            }
            else
            {
                missiondata.IsClear = true;
            }
            missiondata.missionID = id;
            dat.Add(missiondata);
        }
       


        return dat;
    }

    private void SaveMissionData(List<LimitMissionData> dat)
    {
        for (int i = 0; i < missionCount; i++)
        {
            SaveData.instance.Set("LimitMission:[" + i + "]MissonID", dat[i].missionID);
            if (dat[i].IsClear)
            {
                SaveData.instance.Set("LimitMission:[" + i + "]IsClear", 1);
            }
            else
            {
                SaveData.instance.Set("LimitMission:[" + i + "]IsClear", 0);
        
            }
            //報酬の受け取りチェック
            SaveData.instance.Set("LimitMissionReceive" + dat[i].missionID, 0);      //報酬が受け取り状態
        }
    }

}
