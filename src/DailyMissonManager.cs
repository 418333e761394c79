/*
 * Keeps one persistent instance that tracks the day's cumulative cat, fish, score and heart totals
 * and decides when each daily mission is cleared. InitDailymission zeroes the totals and progress
 * and draws new missions through the DailyMissionFactory on the same GameObject. LoadDailyStatus
 * instead restores totals, missions and progress from SaveData, and either call sets isReady.
 * ReflectPlayResult then adds one play's results and saves each total. CheckClearMission marks
 * newly met missions as cleared and advances the saved "NowMission" counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyMissonManager : MonoBehaviour {

	//　private static
	private static DailyMissonManager _instance;

	// ミッション累計のセーブデータキー
	private const string dailyGetNekoKey = "DailyGetNeko";		// 猫獲得累計
	private const string dailyFishKey = "DailyFish";			// 魚累計
	private const string dailyScoreKey = "DailyScore";			// スコア累計	
	private const string dailyHeartKey = "DailyHeartConsume";	// ハート消費累計
	private const string dailyPlayTimeKey = "dailyPlayTime";	// 総プレイ時間
	private const string dailyFiverKey = "dailyFiver";			// フィーバー回数累計
	private const string dailySetToyKey = "dailyToy";			// おもちゃ設置数累計

	private const string dailyClearSmallMissionKey = "dailySmall";			// 小ミッションクリア

	[SerializeField]
	public int DailyMissionCount;
	public Mission.REWARD_CATEGORY REWARD_EASY;
	public Mission.REWARD_CATEGORY REWARD_NORMAL;
	public Mission.REWARD_CATEGORY REWARD_DIFFICULT;
	public int REWARD_EASY_NUM;
	public int REWARD_NORMAL_NUM;
	public int REWARD_DIFFICULT_NUM;
	[HideInInspector]
	public List<DailyMissionData> todayMissionData;
	/// <summary>
	/// Set by LoadDailyStatus or InitDailymission. Until then ReflectPlayResult ignores results,
	/// since there are no missions to check.
	/// </summary>
	bool isReady;
	int _nekoGetNum;
	int _getFish;
	long _getScore;
	int _dailyHeart;
	DailyMissionFactory factory;
	int _nowDailyMissionNum;	// デイリーミッション進行度

	[System.NonSerialized]
	public bool[] isClearNow;


	DailyMissonManager(){}

	public static DailyMissonManager instance
	{
		get {
			return _instance;
		}
	}
	public int nekoGetNum {
		get {
			return _nekoGetNum;
		}
	}
	public int getFish {
		get {
			return _getFish;
		}
	}
	public long getScore {
		get {
			return _getScore;
		}
	}
	public int dailyHeart {
		get {
			return _dailyHeart;
		}
	}
	public int nowMissionNum {
		get {
			return _nowDailyMissionNum;
		}
	}

	void Awake()
	{
		// The first instance wins and survives scene loads. Any later copy destroys its whole
		// GameObject, so components placed beside it go too.
		if (_instance == null) {
			_instance = this;
			factory = GetComponent<DailyMissionFactory> ();
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy(gameObject);
		}
	}

	public void LoadDailyStatus()
	{
		// 一日の累計集計
		_nekoGetNum = SaveData.instance.LoadInt (dailyGetNekoKey, 0);
		_getFish = SaveData.instance.LoadInt (dailyFishKey, 0);
		// The score is kept as a string because it is a long. An empty or missing value means 0,
		// while a non-numeric string makes long.Parse throw.
		string getScoreStr = SaveData.instance.LoadString (dailyScoreKey, string.Empty);
		_dailyHeart = SaveData.instance.LoadInt (dailyHeartKey, 0);
		if (string.IsNullOrEmpty (getScoreStr)) {
			_getScore = 0;
		} else {
			_getScore = long.Parse (getScoreStr);
		}

		isClearNow = new bool[DailyMissionCount];
		for (int i = 0; i < DailyMissionCount; ++i) {
			isClearNow [i] = false;
		}


		// 日別ミッションの取得
		todayMissionData = new List<DailyMissionData> ();
		todayMissionData = factory.LoadDailyMission (DailyMissionCount);

		// デイリーミッション進行度取得
		_nowDailyMissionNum = SaveData.instance.LoadInt ("NowMission", 0);

		isReady = true;
	}

	public void InitDailymission()
	{
		// 日累計集計を0にして保存
		InitPlayDataInADay ();
		// デイリーミッション進行度を0にして保存
		InitNowMissionNum ();

		isClearNow = new bool[DailyMissionCount];
		//　ミッション初期化
		todayMissionData = new List<DailyMissionData> ();
		todayMissionData = factory.CreateDailyMission (DailyMissionCount);

		isReady = true;
	}

	void InitNowMissionNum()
	{
		_nowDailyMissionNum = 0;
		SaveData.instance.Set ("NowMission", _nowDailyMissionNum);
	}

	void ProceedNextMission()
	{
		_nowDailyMissionNum++;
		SaveData.instance.Set ("NowMission", nowMissionNum);
	}

	void AddGetNekoNum(int num)
	{
		_nekoGetNum += num;
		SaveData.instance.Set (dailyGetNekoKey, _nekoGetNum);
	}
	void AddGetFish(int fishCount)
	{
		_getFish += fishCount;
		SaveData.instance.Set (dailyFishKey, getFish);
	}
	void AddGetScore(long scoreCount)
	{
		// Stored via ToString so that LoadDailyStatus can parse the long back.
		_getScore += scoreCount;
		SaveData.instance.Set (dailyScoreKey, _getScore.ToString ());
	}
	void ConsumeHeart(int num)
	{
		_dailyHeart += num;
		SaveData.instance.Set (dailyHeartKey, _dailyHeart);
	}

	// 一日のプレイ累計データを初期化
	// ここで0にして、随時加算していき、ミッション更新でも利用する
	void InitPlayDataInADay()
	{
		_nekoGetNum = 0;
		_getFish = 0;
		_getScore = 0;
		_dailyHeart = 0;

		SaveData.instance.Set (dailyGetNekoKey, nekoGetNum);
		SaveData.instance.Set (dailyFishKey, getFish);
		SaveData.instance.Set (dailyScoreKey, getScore.ToString ());
		SaveData.instance.Set (dailyHeartKey, dailyHeart);
	}

	// プレイ後にゲット数と消費分の反映
	public void ReflectPlayResult(int num, int fish, long score, int consume)
	{
		// ミッション情報がない場合は実行しない
		if (isReady) {
			AddGetNekoNum (num);
			AddGetFish (fish);
			AddGetScore (score);
			ConsumeHeart (consume);

			// ミッション達成状況の更新
			CheckClearMission();
		}

	}

	// ミッション条件を満たしているかチェック
	public void CheckClearMission()
	{

		int category = 0;
		int require = 0;
		bool isClear = false;
		// factory.missionCount is set only by the factory's create or load calls, so before either
		// has run this loop does not run.
		for (int i = 0; i < factory.missionCount; ++i) {
			// カテゴリ取得
			category = (int)(todayMissionData [i].requireCategory);
			isClear = false;
			// 必要数
			switch (todayMissionData [i].difficulty) {
			case Mission.DIFFICULTY.DIFFICULTY_EASY:
				require = todayMissionData [i].requireEasy;
				break;
			case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
				require = todayMissionData [i].requireNarmal;
				break;
			case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
				require = todayMissionData [i].requireDifficult;
				break;
			}

			// 対象を判定
			switch (category) {
			// Category values are cast to int: 0 is cats, 1 is fish, 2 is score, 3 is hearts consumed.
			// The cat log lines say metres, but they compare the cat total.
			case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO:
				Debug.Log ("要求距離:" + require + "m");
				Debug.Log ("累計距離:" + nekoGetNum + "m");
				isClear = require <= nekoGetNum;
				break;
			case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_FISH:
				Debug.Log ("要求おさかな:" + require + "個");
				Debug.Log ("累計おさかな:" + getFish + "個");
				isClear = require <= getFish;
				break;
			case (int)Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE:
				Debug.Log ("要求スコア:" + require + "点");
				Debug.Log ("累計スコア:" + getScore + "点");
				isClear = require <= getScore;
				break;
			case (int)Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME:
				isClear = require <= dailyHeart;
				break;
			// A category stored as -1 is logged as an error and never clears.
			case -1:
				Debug.LogError ("ミッション情報が保存されていません");
				break;
			}
			// クリア条件を満たしていたら
			if (isClear && !todayMissionData [i].IsClear) {
				// クリアフラグ
				todayMissionData [i].IsClear = true;
				SaveData.instance.Set ("Mission:[" + i + "]IsClear", 1);
				ProceedNextMission ();
			}
		}
	}
}
