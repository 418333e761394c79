/*
 * Spawns cat clusters at fixed map positions on a timer. Set must run first, because it caches the
 * map helper and the player object that spawning reads. MainUpdate counts whole seconds, but not
 * while fever is active. Every baseTime seconds it rolls a chance for each spawn point that is not
 * close to the player. Live clusters are kept in a dictionary keyed by spawn index, so each point
 * holds at most one cluster.
 */
using System.Collections.Generic;
using UnityEngine;

public class NekodamariFactory : MonoBehaviour
{
    [SerializeField]
    public float baseTime;
    float time;

    /// <summary>
    /// Holds the fraction of the current second still to pass, from 1.0 down to 0.
    /// </summary>
    float timeleft = 1.0f;

    [SerializeField]
    int NekodamariNum;

    [SerializeField]
    private  GameObject nekodamari;

    MapAssistant mapAssistantCs;
    GameObject playerobj;

    [SerializeField]
    float probability = 50f;

    public Dictionary<int, GameObject> activeNekodamariDic = new Dictionary<int, GameObject>();


    public void Set()
    {
        time = baseTime;
        mapAssistantCs = GameObject.Find("MapAssistant").GetComponent<MapAssistant>();
        playerobj = GameObject.Find("PlayerNeko");
    }

    /// <summary>
    /// Example: with baseTime 10, ten full seconds outside fever trigger one NekodamariProbability
    /// call, and then the countdown restarts at 10.
    /// </summary>
    public void MainUpdate()
    {
        if (FiverBarManager.instance.infiver)
        {
            return;
        }

        timeleft -= Time.deltaTime;

        //1秒ごとにタイム減らす
        if (timeleft <= 0f)
        {
            time--;
            timeleft = 1.0f;

            //確率で出現
            if (time <= 0)
            {
                NekodamariProbability();
                time = baseTime;
            }
        }
    }

    /// <summary>
    /// Iterates the first NekodamariNum entries of the current map's nekodamariPos, so that array
    /// must hold at least that many positions.
    /// </summary>
    public void NekodamariProbability()
	{
		for (int i = 0; i < NekodamariNum; i++)
		{
			// プレイヤーとねこだまり発生場所との距離
			float distance = Vector2.Distance(mapAssistantCs.num[InGameManager.instance.MapNum].nekodamariPos[i], playerobj.transform.position);

			// プレイヤーからある一定の範囲内では、ねこだまりは発生しない
			if (distance < 15) { continue; }

			// The skill bonus is added to the base chance, e.g. 50 + 10 passes 60.
			if (ProbabilityCalclator.DetectFromPercent(probability + SkillManager.instance.NekodamariValue))
			{
                NekodamariCreate(i);
			}
		}
	}

	void NekodamariCreate(int NekodamariNum)
	{
		// 座標、回転4元数を設定する
		Vector3 pos =
            new Vector3(mapAssistantCs.num[InGameManager.instance.MapNum].nekodamariPos[NekodamariNum].x,
                        mapAssistantCs.num[InGameManager.instance.MapNum].nekodamariPos[NekodamariNum].y,
                        mapAssistantCs.num[InGameManager.instance.MapNum].nekodamariPos[NekodamariNum].z);
		GameObject activenekodamari
			= Instantiate(nekodamari, new Vector3(pos.x, pos.y, pos.z), Quaternion.identity);

        activenekodamari.GetComponent<Nekodamari>().SetNekodamariNum(NekodamariNum);
        
        // Any cluster already at this index is released and destroyed first, so the Add below
        // cannot hit a duplicate key.
        if(activeNekodamariDic.ContainsKey(NekodamariNum))
        {
            GameObject tempDeleteCat = activeNekodamariDic[NekodamariNum];
            tempDeleteCat.GetComponent<Nekodamari>().DeleteNekodamari();
            Destroy(tempDeleteCat);
            activeNekodamariDic.Remove(NekodamariNum);
        }
        activeNekodamariDic.Add(NekodamariNum, activenekodamari);
	}

    public void DeleteNekodamriDic(int key)
    {
        activeNekodamariDic.Remove(key);
    }
}
