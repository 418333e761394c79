/*
 * Keeps the limited-mission event as a single persistent object. Init decides per event name
 * whether to start fresh (reset counters, create missions) or reload saved progress. Both paths
 * set isReady. After that, ReflectPlayResult adds one play's totals to the counters, saves each,
 * and calls CheckClearMission. That method marks newly met missions as cleared and advances the
 * saved count of cleared missions. If Init returns early because LimitMissionOn is off, isReady
 * stays false and play results are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 限定ミッションを管理するクラス
/// </summary>
public class LimitMissionManager : MonoBehaviour
{

    public bool LimitMissionOn;

    private static LimitMissionManager _instance; // 静的なインスタンス

    private const string limitGetNekoKey = "LimitGetNeko";

    private const string limitFishKey = "LimitFish";

    private const string limitScoreKey = "LimitScore";

    private const string limitHeartKey = "LimitHeartConsume";

    private const string limitPlayTimeKey = "LimitPlayTime";

    private const string limitFiverKey = "LimitFiver";

    private const string limitSetToyKey = "LimitToy";

    private const string limitClearSmallMissionKey = "LimitSmall";

    [SerializeField]
    string nowEventName;

    [SerializeField]
    string oldEventName;

    [SerializeField]
    public string EventTargetName;  //限定ミッション対象名

    [SerializeField]
    public int LimitMissionCount; //ミッション数

    public NekoData.NekoId[] targetNeko;  //ミッション報酬対象猫

    public Mission.REWARD_CATEGORY[] REWARDS;  //報酬の種類

    public int[] REWARD_NUM;

    [HideInInspector]
    public List<LimitMissionData> todayMissionData;       //今日のミッション

    private bool isReady;          //同期が完了しているかどうか

    #region "ミッション制覇状況"
    int _nekoGetNum; //ねこの累計引き数
    int _getFish;　　　 //おさかなこ数
    long _getScore;　　　 //獲得スコア
    int _limitHeart; //ハート消費数
    int _playTime;    //プレイ秒数
    int _fiverNum;　　  //5匹つなげる状況
    bool _toyUse;       //おもちゃ使用状況
    int _smallMission;      //小さなお友達制覇状況
    #endregion
    LimitMissionFactory factory;

    int _nowLimitMissionNum; //今のミッション達成数

    [System.NonSerialized]
    public bool[] isClearNow;

    #region //getter,setterプロパティ
    public static LimitMissionManager instance
    {
        get { return _instance; }
    }

    public int nekoGetNum
    {
        get { return _nekoGetNum; }
    }

    public int getFish
    {
        get { return _getFish; }
    }

    public long getScore
    {
        get { return _getScore; }
    }

    public int limitHeart
    {
        get { return _limitHeart; }
    }

    public int playTime
    {
        get { return _playTime; }
    }

    public int fiverNum
    {
        get { return _fiverNum; }
    }

    public bool toyUse
    {
        get { return _toyUse; }
    }

    public int smallMission
    {
        get { return _smallMission; }
    }

    public int nowMissionNum
    {
        get { return _nowLimitMissionNum; }
    }
    #endregion

    private void Awake()
    {
        // The first instance becomes the shared one and survives scene loads. Later copies destroy
        // themselves.
        if (_instance == null)
        {
            _instance = this;
            factory = GetComponent<LimitMissionFactory>();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

        // On the first startup the object is destroyed even after it became the instance.
        if (GameManager.instance.firstStartUp)//初めての起動の場合は消す
        {
            Destroy(this.gameObject);
        }
    }

    public void Init()
    {
        if(LimitMissionOn == false)
        {
            return;
        }

        int nowEventFlag = 0;
        int oldEventFlag = 0;
        // A flag of 0 under nowEventName means this event has not been set up on this device yet.
        // Saving 1 afterwards makes later launches reload instead of reset.
        nowEventFlag = SaveData.instance.LoadInt(nowEventName,0);
        if (!string.IsNullOrEmpty(oldEventName))
        {
            oldEventFlag = SaveData.instance.LoadInt(oldEventName, 0);
        }
        if (nowEventFlag == 0)
        {
            InitLimitmission();
            SaveData.instance.Set(nowEventName, 1);
        }
        else
        {
            LoadLimitStatus();
        }
        
        // The previous event's flag is set back to 0, so if that name is reused as the current
        // event it will start fresh.
        if(oldEventFlag != 0)
        {
            SaveData.instance.Set(oldEventName, 0);
        }
    }

    ///<summary>
    ///ミッション状態をロードする
    ///</summary>
    public void LoadLimitStatus()
    {
        _nekoGetNum = SaveData.instance.LoadInt(limitGetNekoKey, 0);
        _getFish = SaveData.instance.LoadInt(limitFishKey, 0);

        // The score is kept as a string because it is a long. Empty reads as 0.
        var str = SaveData.instance.LoadString(limitScoreKey, string.Empty);

        if (string.IsNullOrEmpty(str))
        {
            _getScore = 0L;
        }
        else
        {
            _getScore = long.Parse(str);
        }

        _limitHeart = SaveData.instance.LoadInt(limitHeartKey, 0);
        _playTime = SaveData.instance.LoadInt(limitPlayTimeKey, 0);
        _fiverNum = SaveData.instance.LoadInt(limitFiverKey, 0);

        var flag = SaveData.instance.LoadInt(limitSetToyKey, 0);

        // The toy flag is stored as an int, and only 1 counts as used.
        if (flag == 1)
        {
            _toyUse = true;
        }
        else
        {
            _toyUse = false;
        }

        _smallMission = SaveData.instance.LoadInt(limitClearSmallMissionKey, 0);

        isClearNow = new bool[LimitMissionCount];
        for (var i = 0; i < LimitMissionCount; i++) isClearNow[i] = false;

      
        todayMissionData = new List<LimitMissionData>();
        // The factory rebuilds the list from saved slots, and factory.missionCount becomes
        // LimitMissionCount, which is what CheckClearMission loops over.
        todayMissionData = factory.LoadDailyMission(LimitMissionCount);

        _nowLimitMissionNum = SaveData.instance.LoadInt("NowLimitMissionNum", 0);

        isReady = true;
    }

    public void InitLimitmission()
    {
        //状況を一括で初期化する
        InitPlayDataInADay();
        InitNowMissionNum();

        isClearNow = new bool[LimitMissionCount];

        todayMissionData = new List<LimitMissionData>();
        todayMissionData = factory.CreateDailyMission(LimitMissionCount);

        isReady = true;
    }

    //階段的なミッションの表示
    void InitNowMissionNum()
    {
        _nowLimitMissionNum = 0;
        SaveData.instance.Set("NowLimitMissionNum", _nowLimitMissionNum);
    }

    private void ProceedNextMission()
    {
        _nowLimitMissionNum += 1;
        // nowMissionNum returns the value just incremented, so the saved number matches the field.
        SaveData.instance.Set("NowLimitMissionNum", nowMissionNum);
    }



    //ねこ獲得数を保存
    void AddGetNekoNum(int num)
    {
        _nekoGetNum += num;
        SaveData.instance.Set(limitGetNekoKey, _nekoGetNum);
    }

    //魚獲得数を保存
    void AddGetFish(int fishCount)
    {
        _getFish += fishCount;
        SaveData.instance.Set(limitFishKey, getFish);
    }

    //スコア獲得数を保存
    void AddGetScore(long scoreCount)
    {
        _getScore += scoreCount;
        SaveData.instance.Set(limitScoreKey, _getScore.ToString());
    }

    //ハート消費数
    void ConsumeHeart(int num)
    {
        _limitHeart += num;
        SaveData.instance.Set(limitHeartKey, _limitHeart);
    }

    //プレイ秒数
    void AddPlayTime(int num)
    {
        _playTime += num;
        SaveData.instance.Set(limitPlayTimeKey, _playTime);
    }

    //5匹つなげる状況
    void AddFiverNum(int num)
    {
        _fiverNum += num;
        SaveData.instance.Set(limitFiverKey, _fiverNum);
    }

    void AddSmallMission(int num)
    {
        _smallMission += num;
        SaveData.instance.Set(limitClearSmallMissionKey, _smallMission);
    }

    /// <summary>
    /// プレイ状況を初期化する
    /// </summary>
    void InitPlayDataInADay()
    {
        _nekoGetNum = 0;
        _getFish = 0;
        _getScore = 0;
        _limitHeart = 0;
        _smallMission = 0;
        _fiverNum = 0;
        _playTime = 0;
        _toyUse = false;

        // Every key is written, so a later LoadLimitStatus reads zeros rather than an old event's
        // values.
        SaveData.instance.Set(limitGetNekoKey, nekoGetNum);
        SaveData.instance.Set(limitFishKey, getFish);
        SaveData.instance.Set(limitScoreKey, getScore.ToString());
        SaveData.instance.Set(limitHeartKey, limitHeart);
        SaveData.instance.Set(limitClearSmallMissionKey, smallMission);
        SaveData.instance.Set(limitFiverKey, fiverNum);
        SaveData.instance.Set(limitPlayTimeKey, playTime);
        SaveData.instance.Set(limitSetToyKey, 0);
    }

    /// <summary>
    /// 限定ミッションの判定を行うメソッド
    /// </summary>
    public bool CheckLimitNeko(NekoData.NekoId id)
    {
        // Returns true only while the event is on and id appears in targetNeko.
        if(LimitMissionOn == false)
        {
            return false;
        }
        foreach (NekoData.NekoId data in targetNeko)
        {
            if (data == id)
            {
                return true;
            }
        }
        return false;
    }

    public void ReflectPlayResult(int neko,int fish, long score,int consume,int playtime,int fivernum,int smallmission)
    {
        // Until Init has loaded or created the missions, the results are dropped rather than
        // added.
        if (isReady)
        {
            AddGetNekoNum(neko);
            AddGetFish(fish);
            AddGetScore(score);
            ConsumeHeart(consume);
            AddPlayTime(playtime);
            AddFiverNum(fivernum);
            AddSmallMission(smallmission);

            CheckClearMission();
        }
    }

    ///<summary>
    ///ミッションが達成されているか
    ///</summary>
    public void CheckClearMission()
    {
        var checknum = 0;
        // isClear is reset per mission, so a category not in the switch never clears.
        bool isClear = false;

        // Example: require 50 for GET_NEKO with nekoGetNum 48. After ReflectPlayResult with neko 3
        // the total is 51, so the mission clears, its slot flag is saved as 1 and
        // NowLimitMissionNum goes from 0 to 1.
        for (int i = 0; i < factory.missionCount; i++)
        {
            checknum = todayMissionData[i].require;
            isClear = false;

            switch (todayMissionData[i].requireCategory)
            {
                case Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO:
                    Debug.Log("要求距離:" + checknum + "m");
                    Debug.Log("累計距離:" + nekoGetNum + "m");
                    isClear = (checknum <= nekoGetNum);
                    break;
                case Mission.REQUIRE_CATEGORY.MISSION_GET_FISH:
                    Debug.Log("要求おさかな:" + checknum + "個");
                    Debug.Log("累計おさかな:" + getFish + "個");

                    isClear = (checknum <= getFish);
                    break;
                case Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE:
                    Debug.Log("要求スコア:" + checknum + "点");
                    Debug.Log("累計スコア:" + getScore + "点");
                    isClear = (checknum <= getScore);
                    break;
                case Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME:
                    Debug.Log("要求スコア:" + checknum + "点");
                    Debug.Log("累計スコア:" + getScore + "点");
                    isClear = (checknum <= limitHeart);
                
                    break;
                case Mission.REQUIRE_CATEGORY.MISSION_PLAYTIME:
                    Debug.Log("要求スコア:" + checknum + "点");
                    Debug.Log("累計スコア:" + getScore + "点");
                    isClear = (checknum <= playTime);
                   
                    break;
            }

            // Only a mission not already cleared is counted, so repeated checks never advance
            // NowLimitMissionNum twice for the same mission.
            if (isClear && !todayMissionData[i].IsClear)
            {
                todayMissionData[i].IsClear = true;
                SaveData.instance.Set("LimitMission:[" + i + "]IsClear", 1);
                ProceedNextMission();
            }
        }
    }
}
