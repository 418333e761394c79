/*
 * Counts caught cats of one colour and pays a reward once CatCatchGoalNum is reached. Each frame
 * it compares the size of InGameManager's NekoList with the previous frame's. When the list grows,
 * it inspects that many entries and adds one for every colour slot equal to the chosen colour. On
 * reaching the goal it hands its reward values to InGameManager, sets MissionFactory's flags,
 * resets its counters and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionColorCatch : MonoBehaviour
{
    private int CatCatchNum = 0;
    public float CompensationTime = 10.0f;      //ミッション達成時の猫獲得秒数
    public long CompensationScore = 10000;      //ミッション達成時の猫獲得スコア数
    [SerializeField]
    private NekoColor _nekoColor;
    public int CatCatchGoalNum = 5;             //猫捕まえる目標数初期値5匹

    private GameObject InGMGameObject;
    private InGameManager InGameManagerCs;

    private GameObject missionFGameObject;
    private MissionFactory missionFactoryCs;

    private int NowCatCount = 0;
    private int PrevCatCount = 0;
    /// <summary>
    /// Makes the first frame after start or reset take the current list size as the baseline, so
    /// cats already attached are not counted.
    /// </summary>
    private bool FirstFlag = true;

    public NekoColor nekoColor
    {
        get { return _nekoColor; }
        set { _nekoColor = value; }
    }

    //特定のカラーを5匹釣る為のミッション
    void Start()
    {
        InGMGameObject = GameObject.Find("InGameManager");
        InGameManagerCs = InGMGameObject.GetComponent<InGameManager>();

        missionFGameObject = GameObject.Find("MissionFactory");
        missionFactoryCs = missionFGameObject.GetComponent<MissionFactory>();
    }

    void Update()
    {
        MissionColorCatchUpdate();
    }

    private void MissionColorCatchUpdate()
    {
        NowCatCount = InGameManagerCs.NekoList.Count;//接続している猫の数の現在値
        if (FirstFlag)
        {
            PrevCatCount = InGameManagerCs.NekoList.Count;//毎フレームカウントされるのを防いでいる
            FirstFlag = false;
        }
        //数がミッション開始時より増えたら色捕獲カウントをする
        if (NowCatCount > PrevCatCount)
        {
            int loopnum = NowCatCount - PrevCatCount;

            // Example: PrevCatCount 3 and NowCatCount 5 give loopnum 2, so NekoList[1] and
            // NekoList[2] are inspected. A cat with two matching colour slots adds 2.
            for (int i = 1; i < 1 + loopnum; i++)
            {
                //ゲームに登場しているネコの色カウントをする。
                NekoData Neko = InGameManagerCs.NekoList[i].GetComponent<NekoData>();
                for (int j = 0; j < Neko.nekoColor.Length; j++)
                {
                    if ((int)Neko.nekoColor[j] == (int)nekoColor)
                    {
                        CatCatchNum++;
                    }
                }
            }
        }
        // Updating the baseline every frame, including when the list shrinks, means only growth
        // since the last frame is counted.
        PrevCatCount = NowCatCount;//カウントされないようにする

        if (CatCatchGoalNum <= CatCatchNum) //条件クリアで報酬処理と、達成状況クリア
        {
            InGameManagerCs.CompensationTime = CompensationTime;        //報酬の値取得
            InGameManagerCs.CompensationScore = CompensationScore;
            InGameManagerCs.clearCount++;                               //報酬発生フラグをON
            missionFactoryCs.On = true;                                 //回避を固定

            // Resetting the count and FirstFlag lets the mission start from zero with a new
            // baseline the next time it is activated.
            CatCatchNum = 0;
            FirstFlag = true;
            missionFactoryCs.timeleft = 1.0f;
            gameObject.SetActive(false);
            Debug.Log("ミッションボーナス" + InGameManagerCs.CompensationTime + "秒" + InGameManagerCs.CompensationScore + "点");
        }
    }

    public enum NekoColor
    {
        NEKOCOLOR_WHITE,     //白色
        NEKOCOLOR_BLACK,     //黒色
        NEKOCOLOR_BROWN,     //茶色
        NEKOCOLOR_GRAY,      //灰色
        NEKOCOLOR_SPARKINGCOLOR, //刺激的な色
        NEKOCOLOR_CREAM,     //クリーム色
        NEKOCOLOR_ALL        //満遍なく釣りたい時に使用
    }
}
