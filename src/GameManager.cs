/*
 * Persistent root singleton. On first Awake it sets the frame rate and creates the save, player,
 * currency, stamina, collection and asset bundle managers. It also tracks which GameScene the game
 * is in. ChangeScene maps a scene name to a state before loading, and the properties expose
 * ApplicationData and the user id. RandomInit reseeds Unity's random generator from the clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ゲーム全体管理用
/// ゲーム起動状態などが入ってます
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// ゲームのステート
    /// </summary>
    public enum GameScene {
        GAMESTATE_FIRST, // 最初
        GAMESTATE_MAIN, // 公園
        GAMESTATE_PARK, // 広場
        GAMESTATE_INGAME, // INGAME
        GAMESTATE_RESULT, // リザルト
        GAMESTATE_CAPSULE, // ルーレット
        GAMESTATE_CAPSULEOPEN, //ルーレット開封
        GAMESTATE_LOGINBONUS, // ログインボーナス
        GAMESTATE_TUTORIAL,//チュートリアル
    };

    [HideInInspector]
    private GameScene _gameScene;

    /// <summary>
    /// When false, Awake turns off Unity's logger for the whole app, not just for this class.
    /// </summary>
    [SerializeField]
    private bool isOutPutLog;

    private UserIDManager userIdManager;
    private ApplicationData applicationData;


    //バージョン周りの変数
    private string applicationVersion = "0.0.0";
    private string beforeApplicationVersion = "0.0.0";
    private const string versionKey = "NowVersion";

    //チュートリアル周り
    public TutorialManager.TUTORIARUSTAGE startTutorial;
    [SerializeField] private GameObject tutorialTextManager;

    /// <summary>
    /// Applied to Application.targetFrameRate in InitApp.
    /// </summary>
    [SerializeField] private int targetFrameRate = 60;

    // instance
    private static GameManager _instance = null;
    public static GameManager instance { get { return _instance; } }

    /// <summary>
    /// シーン情報取得用
    /// </summary>
    public GameScene gameScene
    {
        get { return _gameScene; }
        set { _gameScene = value; }
    }

    static Dictionary<string, int> sceneDictionary;

    /// <summary>
    /// ApplicationDataへのアクセス
    /// 設定情報へのアクセス
    /// </summary>
    public ApplicationData ApplicationData
    {
        get { return this.applicationData; }
    }

    /// <summary>
    /// プレイヤーにセーブしているバージョンの設定
    /// </summary>
    public string ApplicationVersion
    {
        get { return this.applicationVersion; }
        set { this.applicationVersion = value; }
    }

    /// <summary>
    /// デバッグ用にアプリケーションバージョンを一つ前にするよう設定
    /// </summary>
    public string BeforeApplicationVersion
    {
        get { return beforeApplicationVersion; }
        set { beforeApplicationVersion = value; }
    }

    /// <summary>
    /// アクセッサ（ゲームの初回起動時間）
    /// </summary>
    public DateTime firstStartUpDate
    {
        // These accessors read applicationData, which InitApp creates, so they are usable only
        // after the first GameManager's Awake.
        get { return this.applicationData.firstStartUpDate; }
    }

    /// <summary>
    /// アクセッサ（ゲームの最終起動時間）
    /// </summary>
    public DateTime latestStartUpDate
    {
        get { return this.applicationData.latestStartUpDate; }
    }

    /// <summary>
    /// 初回フラグの取得
    /// </summary>
    public bool firstStartUp
    {
        get { return this.applicationData.isFirstStartUp; }
    }

    /// <summary>
    /// ログイン情報の取得
    /// </summary>
    public ApplicationData.LOGINSTATE loginInfo {
        get { return this.applicationData.loginInfo; }
    }

    /// <summary>
    /// ログイン情報の取得
    /// </summary>
    public ApplicationData.LOGINTIME loginTimeZone
    {
        get { return this.applicationData.loginTimeZone; }
    }

    /// <summary>
    /// ユーザーIDの取得
    /// </summary>
    public uint userID
    {
        get { return userIdManager.userID; }
    }

    // ---------------------------------------------------
    // public functions
    // ---------------------------------------------------

    void Awake()
    {
        // Duplicates destroy themselves before InitApp, so the managers are created only by the
        // first instance.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        // _instance is set before InitApp, so components created there can already reach
        // GameManager.instance from their own Awake.
        _instance = this;

        if (!isOutPutLog) {
            Debug.logger.logEnabled = false;
        }

        InitApp();
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// アプリケーションの初期化
    /// </summary>
    private void InitApp()
    {
        //アプリケーションの固定FPSの設定
        Application.targetFrameRate = targetFrameRate;

        // ゲームデータのセーブ、ロードマネージャの作成
        GameObject saveGameObj = new GameObject("SaveData", typeof(Rijndael), typeof(SaveData));
        // プレイヤー固有のIDを作る
        userIdManager = new UserIDManager();
        // プレイヤーデータマネージャ作成
        GameObject playerDataGameObj = new GameObject("PlayerDataManager", typeof(PlayerDataManager));
        // アプリケーションデータ初期化
        applicationData = new ApplicationData();
        // 課金通貨マネージャの作成
        GameObject purchaseCurrencyManager = new GameObject("PurchaseCurrencyManager", typeof(PurchasableCurrencyManager));
        // スタミナ周りマネージャのエディタを作成
        GameObject staminaDataManager = new GameObject("StaminaManager", typeof(StaminaManager));
        // コレクション管理
        GameObject collectToyNum = new GameObject("CollectToyNum", typeof(CollectToyNum));
        // アセットバンドルマネージャのエディタを作成
        GameObject assetBundleManager = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
    }

    private void Start()
    {
        gameScene = GameManager.GameScene.GAMESTATE_FIRST;
    }

    /// <summary>
    /// 場所移動をシンプルに 場所移動の文章を手動のやつとの置き換えを行った
    /// </summary>
    /// <param name="scene"></param>
    public void ChangeScene(string scene)
    {

        // Tutorial variants map to the same states as the main scenes. Any other name leaves
        // gameScene unchanged and still loads the scene, so GAMESTATE_LOGINBONUS and
        // GAMESTATE_TUTORIAL are never set here.
        switch (scene)
        {

            case "Main":
            case "TutorialMain":
                gameScene = GameManager.GameScene.GAMESTATE_MAIN;
                break;
            case "TestPark":
            case "TutorialTestPark":
                gameScene = GameManager.GameScene.GAMESTATE_PARK;
                break;
            case "Game":
                gameScene = GameManager.GameScene.GAMESTATE_INGAME;
                break;
            case "Result":
                gameScene = GameManager.GameScene.GAMESTATE_RESULT;
                break;
            case "PlaythingCapsule":
            case "TutorialPlaythingCapsule":
                gameScene = GameManager.GameScene.GAMESTATE_CAPSULE;
                break;
            case "CapsuleOpen":
                gameScene = GameManager.GameScene.GAMESTATE_CAPSULEOPEN;
                break;
        }
        // The state changes before the load, so code in the new scene's Awake and Start already
        // sees it.
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// プレイヤーIDの作成
    /// </summary>
    /// <param name="num"></param>
    public void CreateID(UserIDManager.IDNumber num)
    {
        this.userIdManager.CreateID(num);
    }

    /// <summary>
    /// ゲームの終了時の処理
    /// </summary>
    private void OnApplicationQuit()
    {
        DeleteAllData();
    }

    private void DeleteAllData() {

    }

    public void DestroyUserID()
    {
        this.userIdManager.DestroyUserID();
    }

    /// <summary>
    /// 時間をちょっとだけずらすためのやつ
    /// Dotween用
    /// </summary>
    public void RandomInit()
    {
        // The seed is (r × second) mod m, with r in [0, 1000000) and m in [1, 1000000). For
        // example, r = 5000 at second 30 gives 150000, and m = 70000 leaves 10000. At second 0 the
        // seed is always 0.
        DateTime datetime = DateTime.Now;

        var second = datetime.Second;
        //乱数生成
        int rand = UnityEngine.Random.Range(0, 1000000);

        //適当に加工
        rand *= second;
        // From 1, so the remainder below never divides by zero.
        int randmod = UnityEngine.Random.Range(1, 1000000);

        //余ったものが入る
        rand %= randmod;

        //ランダムにした数を入れる
        UnityEngine.Random.InitState(rand);

    }

    /// <summary>
    /// チュートリアル画面で保存データがなかったら作成
    /// </summary>
    public void CreateTutorialManager() {
        
        // 保存データマネージャの作成
        GameObject tutorialManager = new GameObject("TutorialManager", typeof(Rijndael), typeof(TutorialManager));
        // Each call creates a new TutorialManager object and a new copy of the text manager prefab
        // at the origin.
        GameObject textmanagaer = GameObject.Instantiate(tutorialTextManager, new Vector3(0, 0, 0), Quaternion.identity);
    }
}
