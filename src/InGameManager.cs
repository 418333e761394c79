/*
 * Runs one in-game session as a singleton. Awake finds the player cat and the managers, then sets
 * up skills, picks a random map and sums park toy points; Start launches a coroutine that runs
 * once per frame. Each pass branches on GameManager's scene (normal play or tutorial) and on the
 * INGAMEMODE state: START, then COUNT, then RUN, then END, with STOP entered by GameStop and left
 * through GameStart and a new countdown. During RUN the captured count, score, fish count and
 * remaining distance are refreshed; other scripts write the public Compensation fields and cat
 * lists, and the update methods consume and reset them. MoveResult snapshots the results, reports
 * them to the mission managers and fades into the Result scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InGameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; any later copy destroys itself, so instance keeps pointing at
    /// the first one.
    /// </summary>
    private static InGameManager _instance = null;
    //ゲームマネージャのインスタンス
    public static InGameManager instance
    {
        get
        {
            return _instance;
        }
    }

    [HideInInspector]
    public Dictionary<GameObject, NekoMotion> nekoMotionDat;
    //猫のオブジェクトと猫のモーションをキー相互に持った辞書

    public Dictionary<ToyData, int> ToydataInPark;
    //パークに配置した情報(共通化したいから変デオ)

    [HideInInspector]
    public int ToyPoints;
    //おもちゃのポイント総数

    public enum INGAMEMODE
    {
        START,
        COUNT,
        STOP,
        RUN,
        END,
    }
    //ゲーム状態

    public GameObject[] distanceNumber;                                     //移動距離表示　
    public GameObject[] animationDistNumber;                                //加算表示
    public GameObject[] capturedNekoNumber;                                 //捕獲数表示
    public GameObject[] animationNekoNumber;                                //捕獲数加算表示

    private GameManager gameManagerCs;                                      //ゲームマネージャのスマートコンポタント
    private NumberImage numberImage;

    private GameObject playerObj;
    private NekoMotion nekoMotion;

    [SerializeField]
    private GameObject[] NekoDecreaseNumber;

    /// <summary>
    /// Divisor in DistanceUpdate: each full multiple of it in ConnectCatTime grants one unit of
    /// distance.
    /// </summary>
    public int TimeUpAddNekoNum;                            //連結猫の数でタイムが増えるときの猫の数

    public int releaseNekoNum { get; set; }
    private long _score;                                         //現在のスコア
    private float scoreFraction;                                 //次のフレームに持ち越すスコアの端数
    public long score
    {
        get
        {
            return _score;
        }
        set
        {
            _score = value;
        }
    }

    private int _captured;                                         //捕まえた猫の数
    public int captured
    {
        get
        {
            return _captured;
        }
        set
        {
            _captured = value;
        }
    }
    private const int CAPTURED_COUNT_MAX = 999;             //猫の最大捕獲数
    private const int SCORE_COUNT_MAX = 999999999;          //最大スコア

    [HideInInspector]
    public long CompensationScore;                          //獲得補填スコア

    /// <summary>
    /// Countdown to the next one-second tick in DistanceUpdate; it is reset to 1 on each tick.
    /// </summary>
    private float timeleft = 1.0f;                          //加算距離秒数

    private float timeleftScore = 1.0f;
    /// <summary>
    /// Delay before the captured-gain popup is shown; it restarts at 1.5 s on each new capture.
    /// </summary>
    private float nekotimeleft;                             //捕獲数加算用時間
    /// <summary>
    /// Delay before the distance-gain popup is shown; each gain sets it back to 1 s.
    /// </summary>
    private float upDistancetimelef;                        //距離加算時間

    private const int DISTANCE_COUNT_MIN = 0;               //最小の移動距離
    private const int DISTANCE_COUNT_MAX = 999;             //最大の移動距離
    [SerializeField]
    private float _distance;                                //移動距離
    public float distance
    {
        get
        {
            return _distance;
        }
        set
        {
            _distance = value;
        }
    }
    /// <summary>
    /// Distance gained since the last popup; it is shown, then cleared, and EndProcess also counts
    /// it.
    /// </summary>
    private float upDistance;

    [HideInInspector]
    public int lastSecondsNum;
    [HideInInspector]
    public int hitCount;                                    //地雷に当たった回数
    [HideInInspector]
    public int clearCount;                                  //出現した地雷の回数
    [HideInInspector]
    public int fishCount;                                   //採取した魚の数
    [HideInInspector]
    public int CompensationFishCount;                       //獲得魚補填数　
    [HideInInspector]
    public float CompensationTime;                          //獲得時間補填　
    [HideInInspector]
    public float ConnectCatTime;                            //連結猫の1分ごとに+1

    [HideInInspector]
    public int lastCatNum;                                  //前回の猫の捕獲数
    [HideInInspector]
    public long lastScoreNum;                               //前回のスコア
    [HideInInspector]
    public int lastFishNum;                                 //前回の魚の捕獲数
    [HideInInspector]
    public int lastClearNum;                                //前回のクリア数

    /// <summary>
    /// Set by IsSetUpUpdate; until then Loop only runs the setup pass.
    /// </summary>
    private bool isSetUp;                                   //NekoMotionの値をFirstpass側やらの値をロードし終えたか
    public bool IsSetUp { get { return isSetUp; } }

    [SerializeField]
    private GameObject controll;                            //スタートのコントロールスクリプト
    [SerializeField]
    private GameObject EndControll;                         //終了のコントロールスクリプト

    /// <summary>
    /// Holds the coroutine started in Start.
    /// </summary>
    private IEnumerator loop;							    // コルーチンループ保存用
    private bool stopGame = false;                          //停止状態か

    private INGAMEMODE mode;                                //インゲームのモード
    public INGAMEMODE MODE { get { return mode; } }

    /// <summary>
    /// False until StartUpdate has started the opening fade-in, so the fade is started only once.
    /// </summary>
    private bool start = false;

    /// <summary>
    /// Captured count already shown by the last popup.
    /// </summary>
    private int oldNekoNum;
    /// <summary>
    /// Captures gained since oldNekoNum that are waiting for the popup.
    /// </summary>
    private int distNekoNum;

    /// <summary>
    /// Starts at 0; public so that other scripts can set it.
    /// </summary>
    public int nekoContinuity = 0;                          //猫の連続に捕まえた捕獲数

    [SerializeField]
    private GameObject[] Pads;                              //ジョイスティック

    /// <summary>
    /// Fraction of SkillManager.TimeAddValue carried between grants in DistanceUpdate, so
    /// fractional bonuses add up to whole seconds.
    /// </summary>
    float SkillTimeUpValue;                                 //タイムの端数保存

    [HideInInspector]
    public float StopTime = 0.0f;                           //ストップ時間
    /// <summary>
    /// Countdown to the next one-second tick while stop time is active.
    /// </summary>
    float StopTimeLeft = 1.0f;                              //秒数測る
    [SerializeField]
    private GameObject TimeStopText;                        //ストップタイム
    [SerializeField]
    public GameObject StaminaUnliitedText;                  //スタミナ無限テキスト
    [SerializeField]
    public GameObject ZenryokuDashText;                     //全力ダッシュテキスト

    [SerializeField]
    private GameObject[] maps;                              //地図たち
    [SerializeField]
    private GameObject MapPos;                              //地図の出す場所
    [HideInInspector]
    int mapNum = 0;                                         //何番目の地図か

    [SerializeField]
    private GameObject TimeStopUI;                          //アイテムスキルで時間停止がついているかの判断

    [SerializeField]
    private GameObject[] WallCollision;                     //当たり判定

    [HideInInspector]
    public List<GameObject> NekoList = new List<GameObject>();                                          //ついてきている猫リスト
    [HideInInspector]
    public List<GameObject> StrayNekoList = new List<GameObject>();                                     //野良猫リスト
    [HideInInspector]
    public List<GameObject> StrayNekoActiveList = new List<GameObject>();                               //野良猫アクティブリスト
    [HideInInspector]
    public List<NekoData.NekoColor[]> ConnectNekoColor = new List<NekoData.NekoColor[]>();              //連結猫の図鑑
    [HideInInspector]
    public List<GameObject> NormalStrayNekoActiveList = new List<GameObject>();                         //ノーマル猫
    [HideInInspector]
    public List<NekoData.NekoId> ResultNekoList = new List<NekoData.NekoId>();                         //リザルト側に飛ばす猫データ
    public int GatyaNeko { get; set; }                  //ガチャ猫


    public int MapNum
    {
        get
        {
            return mapNum;
        }
        set
        {
            mapNum = value;
        }
    }

    /// <summary>
    /// SetUp runs here rather than in Start, so the singletons it uses (AudioManager,
    /// NekoDataManager, PlayerDataManager, ToyDataManager, SaveData) must already exist when this
    /// scene loads.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {// 破棄作戦.
            Destroy(gameObject);
            return;
        }
        else
        {// 唯一のインスタンス.
            _instance = this;
        }


        // Objects are looked up by name; scene objects named GameManager and PlayerNeko must
        // exist.
        gameManagerCs = GameObject.Find("GameManager").GetComponent<GameManager>();
        numberImage = FindObjectOfType<NumberImage>();

        playerObj = GameObject.Find("PlayerNeko");
        nekoMotion = GameObject.Find("PlayerNeko").GetComponent<NekoMotion>();
        nekoMotionDat = new Dictionary<GameObject, NekoMotion>();

        mode = INGAMEMODE.START;                                    //初期状態
        AudioManager.instance.PlayBGM("04_ingame", true);           //BGMを流す
        SetUp();
    }

    /// <summary>
    /// The screen stays black until StartUpdate fades it in on the first RUN-state pass.
    /// </summary>
    void Start()
    {
        FadeManager.instance.BlackScreen();
        loop = Loop();
        StartCoroutine(loop);
    }
    /// <summary>
    /// Called from Awake. The order matters: skills are set first, because the time bonus they give
    /// is folded into distance by DistanceUpdate before the map and toys are set up.
    /// </summary>
    public void SetUp()
    {
        NekoSkill PlayerNekoSkill = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko).GetComponent<NekoSkill>();
        //プレイヤーネコのスキルを持ってくる

        GameObject SkillManagerObj = new GameObject("SkillManager",typeof(SkillManager));
        // The component added on the line above is reached here only through
        // SkillManager.instance.
        SkillManager.instance.SetLeaderSkill(PlayerNekoSkill);
        SkillManager.instance.SetItemSkill();
        //スキルマネージャの設定

        CompensationTime += SkillManager.instance.TimeUPValue;  //最初に獲得時間補填

        // Folds the skill's starting time bonus into distance at once and starts the distance-gain
        // popup timer.
        DistanceUpdate();
        GameManager.instance.RandomInit();                      //ネコ図鑑のダメ色を入力

        // The integer Random.Range excludes its upper bound, so the result is 0, 1 or 2; maps and
        // mapAssistant.num need at least three entries.
        int RandomMap = Random.Range(0, 3);
        mapNum = RandomMap;
        //ランダムで取る
        GameObject map = Instantiate(maps[RandomMap], Vector2.zero, Quaternion.identity);
        map.transform.SetParent(MapPos.transform, false);

        // Park slots are numbered from 1, with save keys ParkToysToy1, ParkToysToy2 and so on; a
        // stored ID of 0 marks an empty slot and adds nothing.
        for (int i = 1; i <= ToyDataManager.instance.ParkInToyMax; i++)
        {
            int toyID = SaveData.instance.LoadInt("ParkToysToy" + i);
            if (toyID != 0)
            {
                ToyData toydata = ToyDataManager.instance.GetToyData((ToyData.ToyID)toyID);
                ToyPoints += toydata.toyPoint;
                //おもちゃポイントを増やす
            }
        }
        //パーク内に顕現させているおもちゃの情報を検索、おもちゃポイントを増やす

        MapAssistant mapAssistant = GameObject.Find("MapAssistant").GetComponent<MapAssistant>();
        // Wall colliders are moved to the chosen map's positions; mapAssistant.num[MapNum] needs an
        // entry for each wall.
        for (int i = 0; i < WallCollision.Length; i++)
        {
            WallCollision[i].transform.position = mapAssistant.num[MapNum].collisionNum[i];
        }
    }

    /// <summary>
    /// Yields before each pass, so the first pass runs on the frame after Start. The first pass in
    /// a play or tutorial scene builds the cat dictionary; later passes run the matching update. In
    /// any other scene the loop idles.
    /// </summary>
    public IEnumerator Loop()
    {
        for (; ; )
        {
            yield return null;
            if (gameManagerCs.gameScene == GameManager.GameScene.GAMESTATE_INGAME)
            {
                if (isSetUp)
                {
                    InGameUpdate();  // 毎フレーム毎に呼ばれます.
                }
                else
                {
                    IsSetUpUpdate();
                }
            }
            else if (gameManagerCs.gameScene == GameManager.GameScene.GAMESTATE_TUTORIAL)
            {
                if (isSetUp)
                {
                    InGameTutorialUpdate();
                }
                else
                {
                    IsSetUpUpdate();

                    // On the tutorial setup frame the tutorial objects are also hidden.
                    TutorialManager.instance.ObjActiveOff();
                }
            }
        }
    }

    /// <summary>
    /// The first call starts a 2-second fade-in. Later calls wait until the fade ends, then start
    /// the countdown and switch to COUNT.
    /// </summary>
    private void StartUpdate()
    {
        if (!start)
        {
            FadeManager.instance.BlackFadeStart(2.0f, Fade.FADE_TYPE.FADE_IN);
            start = true;
        }
        else if (!FadeManager.instance.IsFade && start)
        {
            controll.GetComponent<StartCountControll>().CountStart();
            mode = INGAMEMODE.COUNT;
        }
    }

    /// <summary>
    /// Handles two cases. After a pause (stopGame set by GameStop), it waits for the countdown,
    /// restarts the movement loops of the active stray cats that GameStop stopped, and clears
    /// stopGame. At the opening it only keeps stray animations updated until the countdown ends.
    /// The StartCount object under Canvas is looked up on every call.
    /// </summary>
    private void CountUpdate()
    {
        if (stopGame)
        {
            if (GameObject.Find("Canvas").gameObject.transform.Find("StartCount").gameObject.GetComponent<StartCountControll>().IsCount)
            {
                return;
            }

            foreach (GameObject neko in StrayNekoActiveList)
            {
                neko.GetComponent<NekoMotion>().StartLoop();
            }

            mode = INGAMEMODE.RUN;
            stopGame = false;
        }
        else
        {

            ActiveStrayNekoAnimation();

            if (GameObject.Find("Canvas").gameObject.transform.Find("StartCount").gameObject.GetComponent<StartCountControll>().IsCount)
            {
                return;
            }

            mode = INGAMEMODE.RUN;
        }
    }

    /// <summary>
    /// When the countdown ends, the tutorial enters RUN with collisions turned off in
    /// TutorialGameManager and its third text shown.
    /// </summary>
    private void TutorialCountUpdate()
    {
        ActiveStrayNekoAnimation();

        if (GameObject.Find("Canvas").gameObject.transform.Find("StartCount").gameObject.GetComponent<StartCountControll>().IsCount)
        {
            return;
        }

        mode = INGAMEMODE.RUN;
        TutorialGameManager.instance.noCollision = true;
        TutorialGameManager.instance.Text3();

    }


    /// <summary>
    /// Unlike InGameUpdate, RUN here skips score, fish, distance and EndProcess, so a tutorial run
    /// never ends by running out of distance.
    /// </summary>
    private void InGameTutorialUpdate()
    {
        switch (mode)
        {
            case INGAMEMODE.RUN:
                CapturedUpdate();
                ReleaseNekoUpdate();
                SearchPropriety();
                ActiveStrayNekoAnimation();
                FiverBarManager.instance.UpdateFiverGauge();
                captured = NekoList.Count - 1;
                if (TutorialManager.instance.nowTutorialStage==TutorialManager.TUTORIARUSTAGE.TUTORIAL_4)
                {
                    TutorialGameManager.instance.TutorialCaptureUpdate(captured);
                }
                break;

            case INGAMEMODE.START:
                ActiveStrayNekoAnimation();
                StartUpdate();
                break;

            case INGAMEMODE.COUNT:
                TutorialCountUpdate();
                break;

            case INGAMEMODE.STOP:

                break;
        }
    }

    /// <summary>
    /// In RUN, EndProcess runs last, so it sees the distance after this frame's DistanceUpdate.
    /// STOP and END do nothing, which freezes all counters.
    /// </summary>
    private void InGameUpdate()
    {
        switch (mode)
        {
            case INGAMEMODE.RUN:

                CapturedUpdate();       //捕獲数更新
                ReleaseNekoUpdate();
                ScoreUpdate();          //スコア更新
                FishCountUpdate();      //フィッシュ
                DistanceUpdate();
                SearchPropriety();
                ActiveStrayNekoAnimation();
                FiverBarManager.instance.UpdateFiverGauge();
                //リザルト

                EndProcess();
                break;

            case INGAMEMODE.START:
                ActiveStrayNekoAnimation();
                StartUpdate();
                break;

            case INGAMEMODE.COUNT:
                CountUpdate();
                break;

            case INGAMEMODE.STOP:
                
                break;

            case INGAMEMODE.END:
                break;
        }
    }

    // ネコデータをセットアップできたか？.
    private void IsSetUpUpdate()
    {
        // Runs once: isSetUp ends it. Dictionary.Add throws if the same object is added twice.
        if (isSetUp == false)
        {
            GameObject[] nekoObj = GameObject.FindGameObjectsWithTag("Neko");

            for (int i = 0; i < nekoObj.Length; ++i)
            {
                NekoMotion nekoMotion = nekoObj[i].GetComponent<NekoMotion>();
                nekoMotionDat.Add(nekoObj[i], nekoMotion);
            }

            isSetUp = true;
        }
    }

    //逃がした猫の演出
    private void ReleaseNekoUpdate()
    {
        // A pending release count is shown only while the popup's parent is inactive; otherwise it
        // waits for a later frame. Digits are drawn before the popup is switched on, and the count
        // is then cleared.
        if (releaseNekoNum>0)
        {
            if (!NekoDecreaseNumber[0].transform.parent.gameObject.activeSelf)
            {
                int checkNumber = 1;
                for (int i = 0; i < NekoDecreaseNumber.Length; ++i)
                {
                    numberImage.NumberImageUpadte(releaseNekoNum, checkNumber,NekoDecreaseNumber,i);
                    checkNumber *= 10;
                }

                NekoDecreaseNumber[0].transform.parent.gameObject.SetActive(true);

                releaseNekoNum = 0;
            }
        }
    }

    //捕獲数更新
    private void CapturedUpdate()
    {
        // Gains are grouped in a window. Example: oldNekoNum is 3, distNekoNum is 0 and captured
        // becomes 5, so 5 - 3 = 2 and the timer starts at 1.5 s with distNekoNum 2. Another
        // capture within the window makes captured 6, and 6 - (2 + 3) = 1 restarts the timer with
        // distNekoNum 3. After 1.5 s with no new capture, the popup shows 3 and oldNekoNum becomes
        // 6.
        captured = NekoList.Count - 1;

        if ((captured - (distNekoNum + oldNekoNum)) >= 1)
        {
            nekotimeleft = 1.5f;
            distNekoNum = captured - oldNekoNum;
        }

        //999以下なら描画
        if (captured <= CAPTURED_COUNT_MAX)
        {
            int checkNumber = 1;
            for (int i = 0; i < capturedNekoNumber.Length; ++i)
            {
                numberImage.NumberImageUpadte(captured, checkNumber, capturedNekoNumber, i);
                checkNumber *= 10;
            }
        }

        // A timer at zero or below is clamped to 0 by the else branch.
        if (nekotimeleft > 0)
        {
            nekotimeleft -= Time.deltaTime;
            if (nekotimeleft <= 0)
            {
                int checkNu = 1;
                for (int i = 0; i < animationNekoNumber.Length; ++i)
                {
                    numberImage.NumberImageUpadte(distNekoNum, checkNu, animationNekoNumber, i);
                    checkNu *= 10;
                }

                checkNu = 1;
                //キャプチャ数の描画
                if (captured <= CAPTURED_COUNT_MAX)
                {
                    for (int i = 0; i < capturedNekoNumber.Length; ++i)
                    {
                        numberImage.NumberImageUpadte(captured, checkNu, capturedNekoNumber, i);
                        checkNu *= 10;
                    }
                }
                // Resets the window so that the next capture starts a new group from the current
                // total.
                distNekoNum = 0;
                oldNekoNum = captured;
                nekotimeleft = 0;
                animationNekoNumber[0].transform.parent.gameObject.SetActive(true);

            }
        }
        else
        {
            nekotimeleft = 0;
        }
    }

    //魚を入手とってもらった場合
    private void FishCountUpdate()
    {
        //ほんとは移動距離で補填するのを魚で補填する関係で
        if (CompensationFishCount != 0)
        {
            fishCount += CompensationFishCount;

            CompensationFishCount = 0;
        }
    }

    // スコア更新
    private void ScoreUpdate()
    {
        // A bonus score written by other scripts is added once and then cleared.
        if (CompensationScore!=0)
        {
            score += CompensationScore;
            CompensationScore = 0;
        }
        //秒間の猫数の変動分
        float value = 100.0f * ((NekoList.Count - 1)) * Time.deltaTime + scoreFraction;

        // The score rises by 100 per second for each following cat. Example: 3 captured cats at a
        // deltaTime of 0.016 gives 4.8, so 4 is added and 0.8 is carried.
        score += (long)value;
        // The fraction left is carried to the next frame, so the rate does not depend on the frame rate.
        scoreFraction = value - (long)value;
    }


    /// <summary>
    /// Enables the stop-time UI and loads its duration only while the stop-time sub-skill is among
    /// the current sub-skills; otherwise StopTime becomes 0, so DistanceUpdate goes back to
    /// draining distance.
    /// </summary>
    public void SetStopTime()
    {
        if (SkillManager.instance.GetNowSubSkillDictionary().ContainsValue(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME) == true)
        {
            StopTime = SkillManager.instance.StopTimeValue;
            TimeStopUI.SetActive(true);
        }
        else
        {
            StopTime = 0.0f;
            TimeStopUI.SetActive(false);
        }
    }

    // 時間更新
    private void DistanceUpdate()
    {
        // distance works as remaining time: it drops by 1 each second, and the bonuses below add
        // to it. upDistance keeps each gain for the popup.
        if (CompensationTime!=0)
        {
            upDistance += CompensationTime;
            distance += CompensationTime;
            CompensationTime = 0;
            upDistancetimelef = 1;
        }

        if (ConnectCatTime != 0.0f)
        {
            // Example: with TimeUpAddNekoNum 60 and ConnectCatTime 130, value is about 2.17, so 2
            // is granted and 130 % 60 = 10 is kept. Each grant also adds TimeAddValue to
            // SkillTimeUpValue and pays out its whole part; a TimeAddValue of 0.5 adds one extra
            // on every second grant.
            float value = ConnectCatTime / TimeUpAddNekoNum;        //1分で渡される値を計算
            if (value >= 1.0f)                                      //もし1以上ならタイム加算
            {
                float decreesNum = ConnectCatTime % TimeUpAddNekoNum;   //移行する分
                SkillTimeUpValue += SkillManager.instance.TimeAddValue;
                int intValue = (int)SkillTimeUpValue;
                SkillTimeUpValue -= intValue;
                upDistance += (int)value + intValue;
                distance += (int)value + intValue;

                ConnectCatTime = decreesNum;                        //移行する分を
                upDistancetimelef = 1;
            }
            
        }

        // While stop time is left, each second counts down StopTime instead of distance. Neither
        // counts down during fever, but lastSecondsNum and the fever gauge still tick.
        if (StopTime > 0.0f)
        {
            StopTimeLeft -= Time.deltaTime;
            if (StopTimeLeft <= 0.0f)
            {
                StopTimeLeft = 1.0f;

                if (!FiverBarManager.instance.infiver)
                {
                    StopTime--;
                }

                lastSecondsNum++;
                FiverBarManager.instance.SubFiverGauge();

                // When stop time runs out, the sub-skill is removed, so SetStopTime sets StopTime
                // to 0 and hides the stop UI.
                if (StopTime <= 0.0f)
                {
                    SkillManager.instance.DeleteNowSubSkill(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME);
                    SetStopTime();
                }
            }

            // The stop-time readout is shown only in debug mode.
            if (DebugManager.instance.DebugMode)
            {
                if (!TimeStopText.activeSelf)
                {
                    TimeStopText.SetActive(true);
                }

                TimeStopText.GetComponent<TimeStopUpdate>().TimeStopNowUpdate(StopTime);
            }
        }
        else
        {
            timeleft -= Time.deltaTime;
            if (timeleft <= 0.0f)
            {
                timeleft = 1.0f;

                if (!FiverBarManager.instance.infiver)
                {
                    distance -= 1;
                }
                lastSecondsNum++;
                FiverBarManager.instance.SubFiverGauge();
            }
            if (DebugManager.instance.DebugMode && TimeStopText.activeSelf)
            {
                TimeStopText.SetActive(false);
            }
        }

        // The gain popup appears 1 s after the last gain, shows the total gained and then clears
        // it.
        if (upDistancetimelef > 0f)
        {
            upDistancetimelef -= Time.deltaTime;
            if (upDistancetimelef <= 0)
            {
                int checkNu = 1;
                for (int i = 0; i < animationDistNumber.Length; ++i)
                {
                    numberImage.NumberImageUpadte((long)upDistance, checkNu,animationDistNumber,i);
                    checkNu *= 10;
                }
                animationDistNumber[0].transform.parent.gameObject.SetActive(true);

                upDistance = 0;
                upDistancetimelef = 0;
            }
        }


        // 1000メートル以下で移動距離UI更新.
        if ( distance <= DISTANCE_COUNT_MAX && distance >= DISTANCE_COUNT_MIN)
        {
            int checkNumber = 1;
            for (int i = 0; i < distanceNumber.Length; ++i)
            {
                numberImage.NumberImageUpadte((int)distance, checkNumber,distanceNumber,i);
                checkNumber *= 10;
            }
        }
    }


    // ゲーム終了演出.
    private void EndProcess()
    {
        // 移動距離0m以下でゲーム終了.
        if (distance + upDistance <= 0)
        {
            foreach (GameObject neko in StrayNekoActiveList)
            {
                neko.GetComponent<NekoMotion>().StopLoop();
            }

            mode = INGAMEMODE.END;
            EndControll.SetActive(true);
        }
    }

    /// <summary>
    /// Each captured cat adds 1 to its collection count, and the player's own cat at index 0 goes
    /// to AddNatuki. The reported score is score × ScoreUpValue truncated, for example 1000 × 1.2 =
    /// 1200. Setting the scene to RESULT makes Loop stop running the updates. The scene load is
    /// invoked at 0.49 s, just before the 0.5 s fade-out ends.
    /// </summary>
    public void MoveResult()
    {
        for (int i = 0; i < NekoList.Count; i++)
        {
            NekoData nekoData = NekoList[i].GetComponent<NekoData>();
            if (i!=0)
            {
                CollectNekoNumManager.instance.AddNum(nekoData.nekoId, 1);
            }
            else
            {
                CollectNekoNumManager.instance.AddNatuki(nekoData.nekoId);
            }
            ResultNekoList.Add(nekoData.nekoId);
        }
        lastCatNum = NekoList.Count - 1;
        lastScoreNum = (long)(score*SkillManager.instance.ScoreUpValue);
        lastFishNum = fishCount;
        lastClearNum = clearCount;

        gameManagerCs.gameScene = GameManager.GameScene.GAMESTATE_RESULT;

        DailyMissonManager.instance.ReflectPlayResult(lastCatNum, lastFishNum, lastScoreNum, 1);
        WeeklyMissionManager.instance.ReflectPlayResult(lastCatNum, lastFishNum, lastScoreNum, 1);
        UsuallyMissionManager.instance.AddGatyanekoNum(GatyaNeko);
        if (LimitMissionManager.instance.CheckLimitNeko(PlayerDataManager.instance.neko))
        {
            LimitMissionManager.instance.ReflectPlayResult(lastCatNum, lastFishNum, lastScoreNum, 1, lastSecondsNum, FiverBarManager.instance.fiverNum, lastClearNum);
        }
        AudioManager.instance.Stop("04_ingame");
        AudioManager.instance.Stop("07_ingame_fever");
        AudioManager.instance.PlayBGM("06_ingame_result", true);
        FadeManager.instance.BlackFadeStart(0.5f, Fade.FADE_TYPE.FADE_OUT);
        Invoke("LoadResultScene", 0.49f);
    }

    /// <summary>
    /// Called by Invoke using its name as a string, so renaming it breaks MoveResult.
    /// </summary>
    public void LoadResultScene()
    {
        GameManager.instance.ChangeScene("Result");
    }

    /// <summary>
    /// Changes only the fade and the music; this method loads no scene.
    /// </summary>
    public void TutorialEndProcess()
    {
        FadeManager.instance.BlackFadeStart(1f, Fade.FADE_TYPE.FADE_OUT);
        AudioManager.instance.Stop("04_ingame");
        AudioManager.instance.Stop("07_ingame_fever");
        AudioManager.instance.PlayBGM("01_home", true);
    }

    /// <summary>
    /// Tutorial stage 16 is set back to 15 before TutorialMain is loaded; every other stage returns
    /// to Main.
    /// </summary>
    public void PushEndProcess()
    {
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_16)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_15;
            GameManager.instance.ChangeScene("TutorialMain");
        }
        else
        {
            GameManager.instance.ChangeScene("Main");
        }
    }

    /// <summary>
    /// The scene change is invoked at 0.98 s, inside the 1-second fade-out.
    /// </summary>
    public void PushEndButtom()
    {
        FadeManager.instance.BlackFadeStart(1f, Fade.FADE_TYPE.FADE_OUT);
        Invoke("PushEndProcess", 0.98f);
        AudioManager.instance.Stop("04_ingame");
        AudioManager.instance.Stop("07_ingame_fever");
        AudioManager.instance.PlayBGM("01_home",true);
    }

    // NekoMotionにアクセスする.
    public NekoMotion GetNekoMotion(GameObject gameObject)
    {
        return nekoMotionDat[gameObject];
    }

    /// <summary>
    /// Each follower is compared with the cat just ahead of it in NekoList: within 1.5 units it
    /// stops searching, farther away it searches. The player's cat at index 0 is never changed
    /// here.
    /// </summary>
    void SearchPropriety()
    {
        for (int i = 1; i < NekoList.Count; i++)
        {
            GameObject beforObject = NekoList[i - 1];
            GameObject nowObject = NekoList[i];

            float dist = Vector2.Distance(beforObject.transform.position,nowObject.transform.position);

            if (dist < 1.5f)
            {
                NekoMotion nekoMotion = GetNekoMotion(nowObject);
                nekoMotion.nekoSearch = false;
            }
            else
            {
                NekoMotion nekoMotion = GetNekoMotion(nowObject);
                nekoMotion.nekoSearch = true;
            }
        }
    }

    /// <summary>
    /// Stray cats within 15 units of the player get their NekoAnimator and NekoEffect children
    /// turned on. Farther cats have them turned off and their animation state reset to NEKO_ALL,
    /// unless they are nekodamari members, which are kept on at any distance. Each cat needs
    /// children with both names.
    /// </summary>
    private void ActiveStrayNekoAnimation()
    {
        for (int i = 0; i < StrayNekoList.Count; i++)
        {
            GameObject neko = StrayNekoList[i];
            GameObject nekoAnimator = StrayNekoList[i].transform.Find("NekoAnimator").gameObject;
            GameObject effectObj = StrayNekoList[i].transform.Find("NekoEffect").gameObject;
            NekoData nekoData = StrayNekoList[i].GetComponent<NekoData>();

            float dist = Vector2.Distance(neko.transform.position, playerObj.transform.position);

            if (dist < 15.0f)
            {
                if (!nekoAnimator.activeSelf)
                {
                    nekoAnimator.SetActive(true);
                    effectObj.SetActive(true);
                }
            }
            else if (!nekoData.nekodamariMember)
            {
                if (nekoAnimator.activeSelf)
                {
                    NekoMotion nekoMotion = neko.GetComponent<NekoMotion>();
                    nekoMotion.nekoAnimeState = NekoMotion.NekoRun.NEKO_ALL;
                    nekoAnimator.SetActive(false);
                    effectObj.SetActive(false);
                }
            }

            if (nekoData.nekodamariMember)
            {
                if (!nekoAnimator.activeSelf)
                {
                    nekoAnimator.SetActive(true);
                    effectObj.SetActive(true);
                }
            }
        }
    }

    private void PlayerHitStrayNeko()
    {
    }

   //ゲーム停止
    public void GameStop()
    {
        Debug.Log("停止ボタンプッシュ");
        Debug.Log("動作停止");
        foreach (GameObject neko in StrayNekoActiveList)
        {
            neko.GetComponent<NekoMotion>().StopLoop();
        }

        mode = INGAMEMODE.STOP;
        stopGame = true;
    }

    //ゲーム再開
    public void GameStart()
    {
        Debug.Log("動作再開");
        controll.GetComponent<StartCountControll>().CountStart();
        mode = INGAMEMODE.COUNT;
    }

    /// <summary>
    /// Both methods switch the NekoBoxCollider child of every stray cat, which must have a child
    /// with that name.
    /// </summary>
    public void NekoCollisionOn()
    {
        foreach (GameObject neko in StrayNekoList)
        {
            neko.transform.Find("NekoBoxCollider").gameObject.SetActive(true);
        }
    }

    public void NekoCollisionOff()
    {
        foreach (GameObject neko in StrayNekoList)
        {
            neko.transform.Find("NekoBoxCollider").gameObject.SetActive(false);
        }
    }
}
