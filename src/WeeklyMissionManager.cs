/*
 * Keeps one persistent instance that adds up a week's totals of cats caught, fish, score and
 * hearts consumed, saving each change to SaveData at once. LoadWeeklyStatus restores these totals
 * and loads missions through WeeklyMissionFactory, while InitWeeklyMission zeroes them and creates
 * new missions. One of the two must run first, because ReflectPlayResult ignores results until
 * isReady is set. After each play the totals are compared with each mission's threshold for its
 * difficulty. Each newly cleared mission is marked, saved, and advances nowWeeklyMissionNum.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeeklyMissionManager : MonoBehaviour
{
    //テストデータ
    [SerializeField] public int WeeklyMissionCount;

    //シリアライズしたくないデータ
    [HideInInspector] public List<WeeklyMissionData> weeklyMissionData;

    // Singleton
    private static WeeklyMissionManager _instance = null;
    public static WeeklyMissionManager instance { get { return _instance; } }

    //private members

    //初期化されたかどうか
    bool isReady = false;

    //ネコを獲得した数
    int _nekoGetNum; 
    public int nekoGetNum {
        get {
            return _nekoGetNum;
        }
    }

    //お魚を獲得した数
    int _getFish;
    public int getFish {
        get {
            return _getFish;
        }
    }

    //获得的点数
    long _getScore;
    /// <summary>
    /// Score is a long, so it is saved as a string under WeeklyScoreKey.
    /// </summary>
    public long getScore {
        get {
            return _getScore;
        }
    }

    //Heartの消費数
    private const string WEEKLY_HEART = "HeartConsume";
    int _weeklyHeart;
    public int weeklyHeart {
        get {
            return _weeklyHeart;
        }
    }

    /// <summary>
    /// Assigned in Awake only on the instance that survives, so duplicates never get it.
    /// </summary>
    private WeeklyMissionFactory factory;

    /// <summary>
    /// Saved under the literal key "NowWeeklyMissionNum", which Load, Init and ProceedNextMission
    /// must all spell the same way.
    /// </summary>
    private int _nowWeeklyMissionNum; //表示されているクエストの番号
    public int nowWeeklyMissionNum {
        get {
            return _nowWeeklyMissionNum;
        }
    }

    //------------SaveKey------------
    //ネコ獲得数
    private const string WeeklyGetNekoKey = "WeeklyGetNeko";
    //魚獲得数
    private const string WeeklyFishKey = "WeeklyFish";
    //スコア獲得数
    private const string WeeklyScoreKey = "WeeklyScore";
    //プレイ時間
    private const string WeeklyPlayTimeKey = "WeeklyPlayTime";
    //フィーバー発生数
    private const string WeeklyFiverKey = "WeeklyFiver";
    //おもちゃ設置数
    private const string WeeklySetToyKey = "WeeklyToy";
    //スモールミッションクリア数
    private const string WeeklyClearSmallMissionKey = "WeeklySmall";

    //-------------報酬用----------------
    public Mission.REWARD_CATEGORY REWARD_EASY; //難易度：簡単 の報酬カテゴリー
    public Mission.REWARD_CATEGORY REWARD_NORMAL; //難易度：普通 の報酬カテゴリー
    public Mission.REWARD_CATEGORY REWARD_DIFFICULT; //難易度：大変 の報酬カテゴリー

    public int REWARD_EASY_NUM; //難易度：簡単 の報酬数
    public int REWARD_NORMAL_NUM; //難易度：普通 の報酬数
    public int REWARD_DIFFICULT_NUM; //難易度：大変 の報酬数

    //現在どんなミッションを受けているかの状態。
    [System.NonSerialized] public bool[] isClearNow; //ミッションのクリアフラグ

    //---------functions----------
    //毎度処理が追加されるため、処理しやすいように分割しておく
    //Managerの初期設定
    void Awake()
    {
        // The first instance claims the singleton and survives scene loads. Later copies destroy
        // their own object.
        if (_instance == null)
        {
            _instance = this;
            factory = GetComponent<WeeklyMissionFactory>();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //weeklyMission初期化処理
    public void LoadWeeklyStatus(){
        _nekoGetNum = SaveData.instance.LoadInt(WeeklyGetNekoKey, 0, false);
        _getFish = SaveData.instance.LoadInt(WeeklyFishKey, 0, false);
        string scoreString = SaveData.instance.LoadString(WeeklyScoreKey, string.Empty, false);
        // An empty or unparsable string leaves _getScore at 0, since TryParse sets its out value
        // to 0 on failure.
        long.TryParse(scoreString, out _getScore);
        _weeklyHeart = SaveData.instance.LoadInt(WEEKLY_HEART, 0, false);

        // WeeklyMissionCount sizes this array and is also the count asked of the factory.
        isClearNow = new bool[WeeklyMissionCount];
        for(int i = 0; i < WeeklyMissionCount; i++){
            isClearNow[i] = false;
        }

        weeklyMissionData = new List<WeeklyMissionData>();
        // The list allocated just above is replaced by the factory's result.
        weeklyMissionData = factory.LoadWeeklyMission(WeeklyMissionCount);

        _nowWeeklyMissionNum = SaveData.instance.LoadInt("NowWeeklyMissionNum", 0, false);
        isReady = true;
    }

    //ミッション初期化処理。週始め（日曜日）に呼ばれる
    public void InitWeeklyMission(){
        // Totals are zeroed and saved before the mission number and the new missions, so a week
        // starts from 0 on all four counters.
        InitPlayDataInAWeek();
        InitNowWeeklyMissionNum();

        isClearNow = new bool[WeeklyMissionCount];

        weeklyMissionData = new List<WeeklyMissionData>();
        weeklyMissionData = factory.CreateWeeklyMission(WeeklyMissionCount);
        isReady = true;
    }

    //進行中のミッション番号を初期化
    void InitNowWeeklyMissionNum(){
        _nowWeeklyMissionNum = 0;
        SaveData.instance.Set("NowWeeklyMissionNum", _nowWeeklyMissionNum, false);
    }

    //1週間ぶんの取得率などを初期化
    void InitPlayDataInAWeek(){
        _nekoGetNum = 0;
        _getFish = 0;
        _getScore = 0;
        _weeklyHeart = 0;

        // ウィークリーの各累積項目初期化
        SaveData.instance.Set(WeeklyGetNekoKey, nekoGetNum, false);
        SaveData.instance.Set(WeeklyFishKey, getFish, false);
        // getScore is 0 here, so the saved string is "0".
        SaveData.instance.Set(WeeklyScoreKey, getScore.ToString(), false);
        SaveData.instance.Set(WEEKLY_HEART, _weeklyHeart, false);
    }

    // ネコを獲得したごとに呼ばれるメソッド
    private void AddGetNekoNum(int num) {
        // Each add writes the new total at once instead of batching.
        _nekoGetNum += num;
        SaveData.instance.Set(WeeklyGetNekoKey, _nekoGetNum, false);
    }

    // お魚を獲得したごとに呼ばれるメソッド
    private void AddGetFish(int fishCount) {
        _getFish += fishCount;
        SaveData.instance.Set(WeeklyFishKey, getFish, false);
    }

    // 得点を獲得したごとに呼ばれるメソッド
    private void AddGetScore(long scoreCount) {
        _getScore += scoreCount;
        SaveData.instance.Set(WeeklyScoreKey, _getScore.ToString(), false);
    }

    //消費Heartを積算したことを登録する
    private void ConsumeHeart(int num) {
        _weeklyHeart += num;
        SaveData.instance.Set(WEEKLY_HEART, _weeklyHeart, false);
    }

    //プレイ終了時にプレイ結果を伝達する
    public void ReflectPlayResult(int num, int fish, long score, int consume){
        // Results reported before LoadWeeklyStatus or InitWeeklyMission are dropped, not kept for
        // later.
        if(isReady == false){
            return;
        }else{
            AddGetNekoNum(num);
            AddGetFish(fish);
            AddGetScore(score);

            ConsumeHeart(consume);
            // Runs after all four totals are updated, so this play's numbers count toward
            // clearing.
            CheckClearMission();
        }
    }

    //毎ゲーム終了時に呼ばれて、達成したものがあれば反映してネクストミッションへ
    public void CheckClearMission(){
        int missionCategory = 0;
        int comparingRequire = 0;
        bool ClearFlag = false;

        // Loops over factory.missionCount, so weeklyMissionData must hold at least that many
        // entries.
        for(int i = 0; i < factory.missionCount; i++){
            missionCategory = (int)weeklyMissionData[i].requireCategory;
            ClearFlag = false;

            // Difficulty chooses which of the three thresholds applies to this mission.
            switch (weeklyMissionData[i].difficulty){
                case Mission.DIFFICULTY.DIFFICULTY_EASY:
                    comparingRequire = weeklyMissionData[i].requireEasy;
                    break;
                case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
                    comparingRequire = weeklyMissionData[i].requireNarmal;
                    break;
                case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
                    comparingRequire = weeklyMissionData[i].requireDifficult;
                    break;
            }
            
            // Each category is compared against its weekly total: 0 cats, 1 fish, 2 score, 3 hearts
            // consumed. Example: a requirement of 50 with weeklyHeart at 50 clears.
            switch (missionCategory){
                case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO: //ネコの獲得数
                    ClearFlag = comparingRequire <= nekoGetNum;
                    break;
                case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_FISH: //おさかなの獲得数
                    ClearFlag = comparingRequire <= getFish;
                    break;
                case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE: //スコア
                    // The int threshold is widened to long for the score comparison.
                    ClearFlag = comparingRequire <= getScore;
                    break;
                case (int)Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME: //生存距離
                    Debug.Log("要求距離:" + comparingRequire + "m");
                    Debug.Log("累計距離:" + weeklyHeart + "m");
                    ClearFlag = (comparingRequire <= weeklyHeart) ? true : false;
                    break;
            }

            // A mission already cleared is skipped, so ProceedNextMission runs once per mission.
            if(ClearFlag && !weeklyMissionData[i].IsClear){//クリア処理
                //数が目標値以上であれば達成フラグを立てる
                weeklyMissionData[i].IsClear = true; 
                // For i = 2 the key is "WeeklyMission:[2]IsClear", saved as 1.
                SaveData.instance.Set("WeeklyMission:[" + i + "]IsClear", 1, false); //クリア記録
                // Each mission that crosses its threshold in the same play advances the number, so
                // two such missions raise it by 2 in one call.
                ProceedNextMission(); //次へ進む
            }
        }
    }

    //次のクエストに進む
    private void ProceedNextMission(){
        // No upper bound is applied to the mission number.
        _nowWeeklyMissionNum++;
        SaveData.instance.Set("NowWeeklyMissionNum", nowWeeklyMissionNum, false);
    }

}
