/*
 * Shows one mission at a time from the MissionDataObj array, picked at random without repeats.
 * Awake fills a list with the numbers 0 to MissionMax−1; a coroutine waits for InGameManager's
 * IsSetUp and then runs MainUpdate each frame. A pick happens only in RUN mode, while On is true,
 * fewer than MissionMax missions are cleared and timeleft has counted down to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionFactory : MonoBehaviour
{
    [SerializeField]
    private GameObject[] MissionDataObj;
    [HideInInspector]
    public bool isSetUp;
    List<int> MissionNumList = new List<int>();

    InGameManager inGameManagerCs;
    [HideInInspector]
    public int clearNum;            //クリアしたミッションの数
    public int MissionMax;

    [HideInInspector]
    public bool On = true;
    [HideInInspector]
    public float timeleft = 1.0f;

    private void Awake()
    {
        inGameManagerCs = GameObject.Find("InGameManager").GetComponent<InGameManager>();

        for (int i = 0; i < MissionMax; i++)
        {
            MissionNumList.Add(i);
        }
    }

    // Use this for initialization
    void Start()
    {
        loop = Loop();
        StartCoroutine(loop);
    }

    IEnumerator loop;
    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;
            // Once InGameManager is ready, isSetUp stays true and MainUpdate runs on every later
            // frame; the frame that sets it does not run MainUpdate.
            if (isSetUp == true)
            {
                MainUpdate();
            }
            else
            {
                if (inGameManagerCs.IsSetUp == true)
                {
                    isSetUp = true;
                }
            }
        }
    }

    void MainUpdate()
    {
        if (InGameManager.instance.MODE != InGameManager.INGAMEMODE.RUN)
        {
            return;
        }

        //生成カウント
        timeleft -= Time.deltaTime;

        //生成時間になったらミッションを生成
        if (On && clearNum<MissionMax && timeleft <= 0.0d)
        {

            // Reseeded by RandomInit, as at the run's start, so the picks differ from game to game.
            GameManager.instance.RandomInit();

            // The int overload of Range excludes the upper bound, so index is a valid position in
            // a non-empty list; for example list [0,1,2] with result 1 picks mission 1 and leaves
            // [0,2].
            int index = Random.Range(0, MissionNumList.Count);

            //ListからMissionDataを探す
            int MissionNum = MissionNumList[index];

            for (int i = 0; i < MissionDataObj.Length; i++)
            {
                if (i == MissionNum)
                {
                    // Enables the chosen entry and disables every other one, so a single mission
                    // object is active after a pick, and clearing On stops further picks until it
                    // is set true again.
                    MissionDataObj[i].SetActive(true);

                    //今使った分は削除
                    MissionNumList.Remove(MissionNum);

                    continue;
                }
                else
                {
                    MissionDataObj[i].SetActive(false);
                }
            }

            //生成フラグ
            On = false;
        }
    }
}
