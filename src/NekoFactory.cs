/*
 * Keeps a fixed pool of stray cat objects and, every frame, takes idle ones from it to spawn cats
 * at random points around the player. On the first coroutine pass, SetUp instantiates the pool and
 * sorts every cat template from NekoDataManager by its appearance conditions. Templates go into a
 * normal pool or a one-time rare pool. SetUp also builds the behaviour-state and fish lottery
 * tables from the serialized arrays. After that, each frame MainUpdate spawns at most one normal
 * cat while under the active cap and tries to place each pending rare cat, then control passes to
 * the sibling NekodamariFactory. Pool objects are marked busy through NekoMotion.activeNeko and
 * tracked in InGameManager's stray lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NekoFactory : MonoBehaviour
{
    /// <summary>
    /// Number of cat objects instantiated once in SetUp; spawning never creates more, so when every
    /// pooled object is busy no cat appears.
    /// </summary>
    public int MaxNekoFactoryNum;                           //ニャンコ生成用個数
    /// <summary>
    /// Base cap on normal cats counted in NormalStrayNekoActiveList; NormalNekoUpdate adds 10 to it
    /// for each active nekodamari.
    /// </summary>
    public int MaxActiveNekoNum;                            //ニャンコ可視出現

    [SerializeField]
    public GameObject NekoDataObj;                          //生成ニャンコのオブジェクト

    // ニャンコ
    [HideInInspector]
    public Dictionary<NekoData.NekoId, NekoData> normalNekoDat; //ニャンコ通常クラス
    /// <summary>
    /// Animator data for the normal pool, keyed the same way as normalNekoDat.
    /// </summary>
    private Dictionary<NekoData.NekoId, NekoAnimatorData> normalNekoAnimeDat;   //ニャンコ通常アニメクラス
    /// <summary>
    /// Ids of the normal pool, kept beside normalNekoDat so NekoForm can pick one by random index;
    /// an id can't appear twice because the matching Dictionary.Add would throw first.
    /// </summary>
    public List<NekoData.NekoId> normalNeko = new List<NekoData.NekoId>();
    /// <summary>
    /// Templates of rare cats not yet collected; an entry is removed as soon as that cat spawns, so
    /// GetNekoData throws for it afterwards.
    /// </summary>
    private Dictionary<NekoData.NekoId, NekoData> nekoDat;              //ニャンコ希少クラス
    private Dictionary<NekoData.NekoId, NekoApprearance> nekoApprearanceDat;        //ニャンコ希少アパレルクラス
    private Dictionary<NekoData.NekoId, NekoAnimatorData> rareNekoAnimeDat;    //ニャンコ希少アニメクラス
    /// <summary>
    /// Rare ids still waiting to spawn; RareNekoUpdate walks this list every frame until each has
    /// been placed.
    /// </summary>
    private List<NekoData.NekoId> rareNeko = new List<NekoData.NekoId>();

    /// <summary>
    /// Toy ids read from the 16 saved park slots by SetParkToy; NEED_TOY conditions are checked
    /// against it.
    /// </summary>
    private List<ToyData.ToyID> parkToyList = new List<ToyData.ToyID>();

    // 抽選確率
    private Dictionary<NekoData.NekoState, int> naturalNekoStateDat;
    /// <summary>
    /// Copy of the Natural table with the MatatabiValue skill applied; NekoPersonalityLottery uses
    /// it instead of naturalNekoStateDat whenever that skill value is nonzero.
    /// </summary>
    private Dictionary<NekoData.NekoState, int> newNaturalNekoStateDat;
    /// <summary>
    /// All six personality tables are filled from the single array GetTable picks for the player
    /// cat, four values per personality.
    /// </summary>
    private Dictionary<NekoData.NekoState, int> laidBackNekoStateDat;
    private Dictionary<NekoData.NekoState, int> chatterNekoStateDat;
    private Dictionary<NekoData.NekoState, int> hardWorkerNekoStateDat;
    private Dictionary<NekoData.NekoState, int> impatientNekoStateDat;
    private Dictionary<NekoData.NekoState, int> naughtyNekoStateDat;
    /// <summary>
    /// Each personality array must hold at least 24 values, four per personality in the order
    /// sleep, circling, getaway, plunging, as SetLotteryTable reads them.
    /// </summary>
    [SerializeField]
    private int[] naturalTable = null;
    [SerializeField]
    private int[] laidBackTable = null;
    [SerializeField]
    private int[] chatterTable = null;
    [SerializeField]
    private int[] hardWorkerTable = null;
    [SerializeField]
    private int[] impatientTable = null;
    [SerializeField]
    private int[] naughtyTable = null;

    /// <summary>
    /// Fish tables keyed by fish id, where FISH_ALL stands for no fish: FishLottery hides the fish
    /// object when that key is drawn.
    /// </summary>
    private Dictionary<FishData.FishId, int> fishCirclingDat;
    /// <summary>
    /// The new* tables are separate copies that receive the FishUpvValue skill shift, leaving the
    /// base tables unchanged.
    /// </summary>
    private Dictionary<FishData.FishId, int> newFishCirclingDat;
    private Dictionary<FishData.FishId, int> fishGetawayDat;
    private Dictionary<FishData.FishId, int> newFishGetawayDat;
    /// <summary>
    /// Four values in the order no fish (FISH_ALL), blue, red, gold; fishLotteryGetawy uses the
    /// same order.
    /// </summary>
    [SerializeField]
    public int[] fishLotteryCircling = null;
    [SerializeField]
    public int[] fishLotteryGetawy = null;


    //---------------------------------------------------------
    private Vector2 objectSize;
    /// <summary>
    /// Full spawn area, centred on the player; MainUpdate resets it every frame to objectSize * 15,
    /// so the zoom-based value from SetUp is only held until the first MainUpdate.
    /// </summary>
    private Vector2 nekoFactorySize;         //ニャンコ生成範囲
    /// <summary>
    /// Inner area around the player where a drawn position is rejected; it scales with the camera
    /// zoom.
    /// </summary>
    private Vector2 nekoFactoryBan;          //ニャンコ生成禁則処理
    private ZoomCamera2D zoomCamera2D;

    //---------------------------------------------------------
    private GameObject playerObj;
    private NekoData playerNekoData;
    private InGameManager inGameManagerCs;
    private NekoDataManager nekoDataManagerCs;

    /// <summary>
    /// Set at the end of the pool and table build so the coroutine runs SetUp only once.
    /// </summary>
    [HideInInspector]
    public bool isSetUp = false;


    IEnumerator loop;

    /// <summary>
    /// Cut-in receiver: RareGeneration adds each spawned rare cat's id and data to its collections.
    /// </summary>
    [SerializeField]
    private TomoNekoCutIn tomoneko = null;

    /// <summary>
    /// Looked up in SetUp; Loop calls its MainUpdate every frame right after this class's own
    /// update.
    /// </summary>
    private NekodamariFactory nekodamariFactoryCs = null;

    //--------------------------------------------------------
    void Awake()
    {
        // Created in Awake so the collections exist before SetUp fills them.
        normalNekoDat = new Dictionary<NekoData.NekoId, NekoData>();
        normalNekoAnimeDat = new Dictionary<NekoData.NekoId, NekoAnimatorData>();
        nekoDat = new Dictionary<NekoData.NekoId, NekoData>();
        nekoApprearanceDat = new Dictionary<NekoData.NekoId, NekoApprearance>();
        rareNekoAnimeDat = new Dictionary<NekoData.NekoId, NekoAnimatorData>();

        // Every lookup is by object name; if a named object is absent, Find returns null and the
        // chained GetComponent throws here.
        zoomCamera2D = GameObject.Find("Main Camera").GetComponent<ZoomCamera2D>();
        playerObj = GameObject.Find("PlayerNeko");
        playerNekoData = GameObject.Find("PlayerNeko").GetComponent<NekoData>();
        inGameManagerCs = GameObject.Find("InGameManager").GetComponent<InGameManager>();
        nekoDataManagerCs = GameObject.Find("NekoDataManager").GetComponent<NekoDataManager>();
    }
    // Use this for initialization
    void Start()
    {
        // The enumerator is stored in loop so the running coroutine stays referenced by this
        // component.
        loop = Loop();
        StartCoroutine(loop);
    }

    //--------------------------------------------------------
    public void SetParkToy()
    {
        // Reads 16 fixed save keys; an unsaved slot yields (ToyID)0. Each call appends, so a
        // second call doubles the list, which CheckParkToyId tolerates because it only tests
        // membership.
        int loadToyID = SaveData.instance.LoadInt("ParkToysToy1", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy2", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy3", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy4", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy5", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy6", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy7", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy8", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy9", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy10", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy11", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy12", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy13", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy14", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy15", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
        loadToyID = SaveData.instance.LoadInt("ParkToysToy16", 0);
        parkToyList.Add((ToyData.ToyID)loadToyID);
    }

    /// <summary>
    /// Linear membership test over parkToyList; returns true at the first slot equal to needId,
    /// false when none match or the list is empty.
    /// </summary>
    public bool CheckParkToyId(ToyData.ToyID needId)
    {
        foreach (ToyData.ToyID id in parkToyList)
        {
            if (needId == id)
            {
                return true;
            }
        }
        return false;
    }

    //--------------------------------------------------------
    private void SetUp()
    {
        //----------------------------------
        objectSize = new Vector2(3.6f, 2.0f);                    //オブジェクトサイズ
        // Example: objectSize (3.6, 2.0) with zoom size 5 gives (54, 30); MainUpdate replaces it
        // before any spawn reads it.
        nekoFactorySize = objectSize * zoomCamera2D.size * 3;    //ニャンコ生成範囲

        //----------------------------------
        SetParkToy();

        //----------------------------------
        // ニャンコ生成
        for (int i = 0; i < MaxNekoFactoryNum; i++)
        {
            // Pool objects start at (0, 310, 0) and only move when NekoForm places them; names get
            // the loop index as suffix, e.g. the prefab name followed by 0.
            var obj = Instantiate(NekoDataObj, new Vector3(0.0f, 310.0f, 0.0f), Quaternion.identity);
            obj.name = NekoDataObj.name + i;
            inGameManagerCs.StrayNekoList.Add(obj);
        }
        // Called once the whole pool exists, so it can act on every pooled cat.
        InGameManager.instance.NekoCollisionOff();
        // ニャンコテーブル生成
        for (int i = 0; i < nekoDataManagerCs.NekoDataObj.Length; i++)
        {
            // データ取得
            var data = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoData>();
            // Every template object must carry NekoData, NekoAnimatorData and NekoApprearance;
            // without NekoApprearance the needToyId read below throws.
            var anime = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoAnimatorData>();
            // アパレル取得
            var apprearance = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoApprearance>();
            // 必要トイ取得
            ToyData.ToyID needId = apprearance.needToyId;

            // startOk counts met conditions; firstGetDel records that a PROBABILITY condition
            // passed, and FIRST_GET only sees it when PROBABILITY comes earlier in the array.
            int startOk = 0;
            bool firstGetDel = false;
            // 登場条件の確認
            for (int j = 0; j < apprearance.nekoApprearanceEmergenceStart.Length; j++)
            {
                // Each entry of nekoApprearanceEmergenceStart is one condition, checked in array
                // order.
                switch (apprearance.nekoApprearanceEmergenceStart[j])
                {
                    case NekoApprearance.NekoApprearanceEmergenceStart.PARK_TOY_POINT:
                        // Compares the current park toy points from InGameManager with the
                        // template's threshold; equal counts as met.
                        if (InGameManager.instance.ToyPoints >= apprearance.toyPoint)
                        {
                            startOk++;
                        }
                        break;
                    case NekoApprearance.NekoApprearanceEmergenceStart.REAL_TIME:
                        // Met only when the saved login time zone equals the template's time
                        // exactly.
                        if (GameManager.instance.ApplicationData.loginTimeZone == apprearance.time)
                        {
                            startOk++;
                        }
                        break;
                    case NekoApprearance.NekoApprearanceEmergenceStart.DAY:
                        {
                            // Uses the day of week stored at login, not the current clock.
                            System.DayOfWeek today = GameManager.instance.ApplicationData.loginDayOfWeek;
                            if (today == apprearance.day)
                            {
                                startOk++;
                            }
                        }
                        break;
                    case NekoApprearance.NekoApprearanceEmergenceStart.PROBABILITY:
                        {
                            // Luck bonus in percentage points scaled by the player cat's rarity:
                            // 0.1, 0.15, 0.2, 0.3 or 0.5 per level, capped at 10, 15, 20, 30 or
                            // 50. Example: rarity three at luck level 60 gives 12; level 100 or
                            // more gives the cap of 20. Any other rarity gets no bonus.
                            int luckyLevel = CollectNekoNumManager.instance.LoadNekoLuckLevel(PlayerDataManager.instance.neko);
                            float pluscheck = 0.0f;
                            NekoData playerData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
                            if (playerData.RarityStarNum == NPlaything.RARITY.RARITY_ONE)
                            {
                                pluscheck = luckyLevel * 0.1f;
                                if (pluscheck >= 10.0f)
                                {
                                    pluscheck = 10.0f;
                                }
                            }
                            if (playerData.RarityStarNum == NPlaything.RARITY.RARITY_TWO)
                            {
                                pluscheck = luckyLevel * 0.15f;
                                if (pluscheck >= 15.0f)
                                {
                                    pluscheck = 15.0f;
                                }
                            }
                            if (playerData.RarityStarNum == NPlaything.RARITY.RARITY_THREE)
                            {
                                pluscheck = luckyLevel * 0.2f;
                                if (pluscheck >= 20.0f)
                                {
                                    pluscheck = 20.0f;
                                }
                            }
                            if (playerData.RarityStarNum == NPlaything.RARITY.RARITY_FOUR)
                            {
                                pluscheck = luckyLevel * 0.3f;
                                if (pluscheck >= 30.0f)
                                {
                                    pluscheck = 30.0f;
                                }
                            }
                            if (playerData.RarityStarNum == NPlaything.RARITY.RARITY_FIVE)
                            {
                                pluscheck = luckyLevel * 0.5f;
                                if (pluscheck >= 50.0f)
                                {
                                    pluscheck = 50.0f;
                                }
                            }
                            // The bonus is added to the template's emergenceProbability before the
                            // draw, e.g. 5 + 12 = 17.
                            if (ProbabilityCalclator.DetectFromPercent(apprearance.emergenceProbability + pluscheck))
                            {
                                startOk++;
                                firstGetDel = true;
                            }
                        }
                        break;

                    case NekoApprearance.NekoApprearanceEmergenceStart.FIRST_GET:
                        {
                            int num = CollectNekoNumManager.instance.LoadNekoNum(data.nekoId);
                            if (num == 0 && !firstGetDel == true)
                            {
                                startOk++;
                            }
                        }
                        startOk++;
                        break;

                    case NekoApprearance.NekoApprearanceEmergenceStart.NEED_TOY:
                        // Reads parkToyList, so SetParkToy has to run before this loop, as it does
                        // above.
                        if (CheckParkToyId(needId))
                        {
                            startOk++;
                        }
                        break;
                }
            }

            // A template qualifies when counted passes reach the number of conditions; an empty
            // condition array always qualifies (0 >= 0), and with two conditions of which only one
            // is met, 1 < 2 excludes it.
            if (startOk >= apprearance.nekoApprearanceEmergenceStart.Length)
            {
                // Normal-rarity templates always join the normal pool.
                if (data.nekoRarity == (NekoData. NekoRarity.NEKO_NORMAL))
                {
                    // 通常
                    normalNekoDat.Add(data.nekoId, data);
                    normalNeko.Add(data.nekoId);
                    normalNekoAnimeDat.Add(data.nekoId, anime);
                }
                else
                {
                    //以前の希少ニャンコ獲得したか、獲得ならば通常で抽選可能にする
                    int cnt = CollectNekoNumManager.instance.LoadNekoNum(data.nekoId);
                    // A rare cat collected at least once joins the normal pool and can appear
                    // repeatedly; an uncollected one goes to the one-time rare pool. Either
                    // Dictionary.Add throws if the same nekoId was already added.
                    if (cnt < 1)
                    {
                        // 希少
                        rareNeko.Add(data.nekoId);
                        nekoDat.Add(data.nekoId, data);
                        nekoApprearanceDat.Add(data.nekoId, apprearance);
                        rareNekoAnimeDat.Add(data.nekoId, anime);
                    }
                    else
                    {
                        normalNekoDat.Add(data.nekoId, data);
                        normalNeko.Add(data.nekoId);
                        normalNekoAnimeDat.Add(data.nekoId, anime);
                    }
                }
            }
        }

        // Only the player cat's personality chooses the array, and all six personality tables are
        // built from it; a personality without a case leaves table null and SetLotteryTable throws
        // on the first index.
        int[] table = GetTable(playerNekoData);
        SetLotteryTable(table);
        FishSetLotteryTable();

        isSetUp = true;


        // NekodamariFactory must sit on the same GameObject; Loop calls it every frame after this.
        nekodamariFactoryCs = gameObject.GetComponent<NekodamariFactory>();
        nekodamariFactoryCs.Set();
    }
    //固定更新--------------------------------------------
    private IEnumerator Loop()
    {

        // Runs for the component's lifetime; because it yields first, SetUp and the first spawn
        // happen on the frame after Start.
        while (true)
        {
            yield return null;

            // SetUp runs lazily, once, inside the coroutine rather than in Start.
            if (!isSetUp)
            {
                SetUp();
            }

            MainUpdate();
            // This class's spawns are done before the nekodamari update each frame.
            nekodamariFactoryCs.MainUpdate();
        }
    }

    //--------------------------------------------------------
    private void MainUpdate()
    {
        //----------------------------------
        nekoFactorySize = objectSize * 5 * 3;                    //ニャンコ生成範囲
        // Example: objectSize (3.6, 2.0) gives a 54 x 30 spawn area; with zoom size 5 the ban area
        // is 18 x 10.
        nekoFactoryBan = objectSize * zoomCamera2D.size;         //ニャンコ生成禁則処理

        // 通常ニャンコの更新
        NormalNekoUpdate();
        // 希少ニャンコの更新
        RareNekoUpdate();
    }

    // 通常ニャンコの更新
    private void NormalNekoUpdate()
    {
        // The cap grows with nekodamari: MaxActiveNekoNum 20 with 2 active nekodamari allows 40
        // normal cats; at most one normal cat spawns per frame.
        if (inGameManagerCs.NormalStrayNekoActiveList.Count < MaxActiveNekoNum + nekodamariFactoryCs.activeNekodamariDic.Count * 10)
        {
            //------------------------------------------ニャンコ生成位置設定
            float posX = Random.Range(-nekoFactorySize.x / 2, nekoFactorySize.x / 2);
            float posY = Random.Range(-nekoFactorySize.y / 2, nekoFactorySize.y / 2);
            // With the example sizes the offset is drawn in [-27, 27] x [-15, 15]; one with |x| <
            // 9 and |y| < 5 lies in the ban area, and this frame's attempt is dropped without
            // retry.
            if (posX > -nekoFactoryBan.x / 2 && posX < nekoFactoryBan.x / 2 && posY > -nekoFactoryBan.y / 2 && posY < nekoFactoryBan.y / 2)
            {
                return;
            }
            //自キャラの位置から生成位置を決める
            posX += playerObj.transform.position.x;
            // The offset becomes a world position relative to the player's current position.
            posY += playerObj.transform.position.y;
            //------------------------------------------ニャンコ出現
            for (int i = 0; i < inGameManagerCs.StrayNekoList.Count; i++)
            {
                var obj = inGameManagerCs.StrayNekoList[i];
                var motion = obj.GetComponent<NekoMotion>();

                //待機フラグオフのオブジェクトを検知するまでループ
                if (!motion.activeNeko)
                {
                    motion.activeNeko = true;

                    // Each pooled prefab needs child objects named NekoAnimator and
                    // fishAnimatorPrefab; Find returns null and the chained call throws without
                    // them.
                    var anime = obj.transform.Find("NekoAnimator").gameObject.GetComponent<NekoAnimator>();

                    //--------------ニャンコアニメ更新
                    NekoForm(obj, anime, posX, posY, true, NekoData.NekoId.ID_ALL);

                    //--------------ニャンコの魚抽選
                    FishLottery(obj);

                    // Returns right after one spawn, keeping the one-per-frame limit.
                    return;
                }
            }
        }
    }

    // 未稼働ニャンコゲームオブジェクトを返す
    public GameObject ReturnGameObject()
    {
        GameObject gameObject = null;
        for (int i = 0; i < inGameManagerCs.StrayNekoList.Count; i++)
        {
            gameObject = inGameManagerCs.StrayNekoList[i];
            var motion = gameObject.GetComponent<NekoMotion>();

            //待機フラグオフのオブジェクトを検知するまでループ
            if (!motion.activeNeko)
            {
                // The object is marked busy before it is returned, so the next caller gets a
                // different one.
                motion.activeNeko = true;
                return gameObject;
            }
        }

        return gameObject;
    }

    // 魚抽選
    private void FishLottery(GameObject gameObject)
    {
        var nekoDataCs = gameObject.GetComponent<NekoData>();
        var getFishAnimeCs = gameObject.transform.Find("fishAnimatorPrefab").gameObject.GetComponent<FishAnimator>();
        var FishObj = gameObject.transform.Find("fishAnimatorPrefab").gameObject;
        var fish = FishData.FishId.FISH_ALL;
        // The skill value is read at each call to choose between the adjusted and base tables; the
        // adjustment itself was applied once in SetUp.
        if (SkillManager.instance.FishUpvValue != 0)
        {
            // Only circling and getaway cats can carry a fish; any other state leaves FISH_ALL,
            // which hides the fish object.
            if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
            {
                fish = ProbabilityCalclator.DetermineFromDict<FishData.FishId>(newFishCirclingDat);
            }
            else if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_GETAWAY)
            {
                fish = ProbabilityCalclator.DetermineFromDict<FishData.FishId>(newFishGetawayDat);
            }
        }
        else
        {
            if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
            {
                fish = ProbabilityCalclator.DetermineFromDict<FishData.FishId>(fishCirclingDat);
            }
            else if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_GETAWAY)
            {
                fish = ProbabilityCalclator.DetermineFromDict<FishData.FishId>(fishGetawayDat);
            }
        }

        // Drawing FISH_ALL from a table has the same effect as having no table: the fish child is
        // hidden.
        if (fish != FishData.FishId.FISH_ALL)
        {
            FishObj.SetActive(true);
            getFishAnimeCs.AnimatorUpdate(gameObject, fish);
        }
        else
        {
            FishObj.SetActive(false);
        }
    }

    // 希少ニャンコの更新
    private void RareNekoUpdate()
    {
        // Walks pending rare ids every frame; each is tried through RareGeneration.
        if (rareNeko == null) return;
        for (int i = 0; i < rareNeko.Count; i++)
        {
            // 希少を抽選して生成
            RareGeneration(rareNeko[i]);
        }
    }

    // 希少生成
    private void RareGeneration(NekoData.NekoId nekoId)
    {
        //------------------------------------------ニャンコ生成位置設定
        float posX = Random.Range(-nekoFactorySize.x / 2, nekoFactorySize.x / 2);
        // Same placement rule as normal cats; a rejected position leaves the id in rareNeko to be
        // tried again next frame.
        float posY = Random.Range(-nekoFactorySize.y / 2, nekoFactorySize.y / 2);
        if (posX > -nekoFactoryBan.x / 2 && posX < nekoFactoryBan.x / 2 && posY > -nekoFactoryBan.y / 2 && posY < nekoFactoryBan.y / 2)
        {
            return;
        }
        //自キャラの位置から生成位置を決める
        posX += playerObj.transform.position.x;
        posY += playerObj.transform.position.y;
        //------------------------------------------ニャンコ出現
        for (int i = 0; i < inGameManagerCs.StrayNekoList.Count; i++)
        {
            var obj = inGameManagerCs.StrayNekoList[i];
            var motion = obj.GetComponent<NekoMotion>();

            //待機フラグオフのオブジェクトを検知するまでループ
            if (!motion.activeNeko)
            {
                // Claims the first idle pool object; with none idle the rare id stays pending.
                motion.activeNeko = true;

                var anime = obj.transform.Find("NekoAnimator").gameObject.GetComponent<NekoAnimator>();

                //--------------ニャンコアニメ更新
                NekoForm(obj, anime, posX, posY, false, nekoId);

                var fish = obj.transform.Find("fishAnimatorPrefab").gameObject;
                // Rare cats skip FishLottery, so a fish left visible from this object's earlier
                // use is hidden here.
                if (fish.activeSelf)
                {
                    fish.SetActive(false);
                }

                // Dictionary.Add throws if this id is already in the cut-in dictionary.
                tomoneko.cutInRareNekoDat.Add(nekoId, nekoDat[nekoId]);
                tomoneko.cutInNeko.Add(nekoId);

                // Removing the id from all four rare collections means each rare cat spawns at
                // most once after SetUp; it isn't added to NormalStrayNekoActiveList, so it
                // doesn't count against the normal cap.
                rareNeko.Remove(nekoId);
                nekoDat.Remove(nekoId);
                nekoApprearanceDat.Remove(nekoId);
                rareNekoAnimeDat.Remove(nekoId);

                return;
            }
        }
    }

    //--------------------------------------------------------
    // ニャンコ生成
    private void NekoForm(GameObject gameObject, NekoAnimator nekoAnimatorCs, float posX, float posY, bool isNormal, NekoData.NekoId id)
    {
        // activNekoDataCs is the pooled object's own data component; the chosen template is only
        // read from.
        var activNekoDataCs = gameObject.GetComponent<NekoData>();
        NekoData randomDataCs = null;
        var motion = gameObject.GetComponent<NekoMotion>();

        gameObject.transform.position = new Vector3(posX, posY, 0.0f);

        if (isNormal)
        {
            // Random.Range with ints excludes the upper bound, so num is a valid index; an empty
            // normal pool makes normalNeko[num] throw.
            var num = Random.Range(0, normalNeko.Count);
            var nid = normalNeko[num];
            randomDataCs = GetNormalNekoData(nid);
            // Only normal cats are added to the list the spawn cap counts.
            inGameManagerCs.NormalStrayNekoActiveList.Add(gameObject);
        }
        else
        {
            randomDataCs = GetNekoData(id);
        }

        // The state lottery and animator update below read activNekoDataCs after this call, so it
        // has to come first.
        activNekoDataCs.SetStrayNekoData(activNekoDataCs, randomDataCs);

        if (isNormal)
        {
            // Only normal cats draw a state here; rare cats keep whatever nekoState the call above
            // leaves.
            activNekoDataCs.nekoState = NekoPersonalityLottery(activNekoDataCs);

            // During fever any drawn state is replaced with plunging.
            if (FiverBarManager.instance.infiver)
            {
                activNekoDataCs.nekoState = NekoData.NekoState.NEKOSTATE_PLUNGING;
            }
        }

        //ニャンコアニメ更新
        nekoAnimatorCs.AnimatorUpdate(gameObject, activNekoDataCs, isNormal);

        // Every spawned cat, normal or rare, joins StrayNekoActiveList.
        inGameManagerCs.StrayNekoActiveList.Add(gameObject);
    }

    //--------------------------------------------------------
    //--------------------------------------------------------
    // 通常のニャンコのデータ
    public NekoData GetNormalNekoData(NekoData.NekoId nekoId)
    {
        // The indexer throws KeyNotFoundException for an id not in the normal pool.
        return normalNekoDat[nekoId];
    }
    // 通常のニャンコのアニメのデータ
    public NekoAnimatorData GetNormalNekoAnimeData(NekoData.NekoId nekoId)
    {
        return normalNekoAnimeDat[nekoId];
    }

    // 希少のニャンコのデータ
    public NekoData GetNekoData(NekoData.NekoId nekoId)
    {
        // Fails for a rare cat that has already spawned, because RareGeneration removes its
        // entries.
        return nekoDat[nekoId];
    }
    // 希少のニャンコのアパレルのデータ
    public NekoApprearance GetRareNekoData(NekoData.NekoId nekoId)
    {
        return nekoApprearanceDat[nekoId];
    }
    // 希少のニャンコのアニメのデータ
    public NekoAnimatorData GetRareNekoAnimeData(NekoData.NekoId nekoId)
    {
        return rareNekoAnimeDat[nekoId];
    }

    //--------------------------------------------------------
    //--------------------------------------------------------
    // ニャンコ性格から行動様式抽選
    private NekoData.NekoState NekoPersonalityLottery(NekoData nekoDataCs)
    {
        // Stays NEKOSTATE_ALL for a personality with no case below.
        var nekoState = NekoData.NekoState.NEKOSTATE_ALL;

        switch (nekoDataCs.nekoPersonality)
        {
            case NekoData.NekoPersonality.NEKOPERSONALITY_Natural:
                // Only the Natural personality has a skill-adjusted table.
                if (SkillManager.instance.MatatabiValue != 0)
                {
                    nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(newNaturalNekoStateDat);
                }
                else
                {
                    nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(naturalNekoStateDat);
                }
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_LaidBack:
                nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(laidBackNekoStateDat);
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Chatter:
                nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(chatterNekoStateDat);
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_HardWorker:
                nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(hardWorkerNekoStateDat);
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Impatient:
                nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(impatientNekoStateDat);
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Naughty:
                nekoState = ProbabilityCalclator.DetermineFromDict<NekoData.NekoState>(naughtyNekoStateDat);
                break;
        }

        return nekoState;
    }

    // 抽選テーブルの設定
    private void SetLotteryTable(int[] table)
    {
        // 元の数値
        naturalNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[0]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[1]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[2]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[3]},
        };
        // Offsets continue in steps of four: laid-back 4-7, chatter 8-11, hard worker 12-15,
        // impatient 16-19, naughty 20-23, after the natural set at 0-3.
        laidBackNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[4]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[5]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[6]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[7]},
        };
        chatterNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[8]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[9]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[10]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[11]},
        };
        hardWorkerNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[12]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[13]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[14]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[15]},
        };
        impatientNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[16]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[17]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[18]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[19]},
        };
        naughtyNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, table[20]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, table[21]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, table[22]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, table[23]},
        };

        //スキル分多くするように設定された数字
        newNaturalNekoStateDat = new Dictionary<NekoData.NekoState, int>
        {
            {NekoData.NekoState.NEKOSTATE_SLEEP, naturalNekoStateDat[NekoData.NekoState.NEKOSTATE_SLEEP]},
            {NekoData.NekoState.NEKOSTATE_CIRCLING, naturalNekoStateDat[NekoData.NekoState.NEKOSTATE_CIRCLING]},
            {NekoData.NekoState.NEKOSTATE_GETAWAY, naturalNekoStateDat[NekoData.NekoState.NEKOSTATE_GETAWAY]},
            {NekoData.NekoState.NEKOSTATE_PLUNGING, naturalNekoStateDat[NekoData.NekoState.NEKOSTATE_PLUNGING]},
        };

        // スキル効果を加算
        if (SkillManager.instance.MatatabiValue != 0)
        {
            // Adjusts only the Natural copy; base tables stay as read from the array.
            SetLotteryTablePlusSkill();
        }
    }

    private int[] GetTable(NekoData nekoDataCs)
    {
        int[] table = null;
        // Picks one serialized array by the given cat's personality; returns null for a
        // personality without a case.
        switch (nekoDataCs.nekoPersonality)
        {
            case NekoData.NekoPersonality.NEKOPERSONALITY_Natural:
                table = naturalTable;
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_LaidBack:
                table = laidBackTable;
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Chatter:
                table = chatterTable;
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_HardWorker:
                table = hardWorkerTable;
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Impatient:
                table = impatientTable;
                break;
            case NekoData.NekoPersonality.NEKOPERSONALITY_Naughty:
                table = naughtyTable;
                break;
        }
        return table;
    }

    private void FishSetLotteryTable()
    {
        // Base fish tables for circling and getaway cats, read straight from the serialized
        // arrays.
        fishCirclingDat = new Dictionary<FishData.FishId, int>
        {
            {FishData.FishId.FISH_ALL, fishLotteryCircling[0] },
            {FishData.FishId.FISH_BLUE, fishLotteryCircling[1] },
            {FishData.FishId.FISH_RED, fishLotteryCircling[2] },
            {FishData.FishId.FISH_GOLD, fishLotteryCircling[3] }
        };

        fishGetawayDat = new Dictionary<FishData.FishId, int>
        {
            {FishData.FishId.FISH_ALL, fishLotteryGetawy[0] },
            {FishData.FishId.FISH_BLUE, fishLotteryGetawy[1] },
            {FishData.FishId.FISH_RED, fishLotteryGetawy[2] },
            {FishData.FishId.FISH_GOLD, fishLotteryGetawy[3] }
        };

        // Separate dictionaries built from the same arrays, so the skill shift below leaves the
        // base tables untouched.
        newFishCirclingDat = new Dictionary<FishData.FishId, int>
        {
            {FishData.FishId.FISH_ALL, fishLotteryCircling[0] },
            {FishData.FishId.FISH_BLUE, fishLotteryCircling[1] },
            {FishData.FishId.FISH_RED, fishLotteryCircling[2] },
            {FishData.FishId.FISH_GOLD, fishLotteryCircling[3] }
        };

        newFishGetawayDat = new Dictionary<FishData.FishId, int>
        {
            {FishData.FishId.FISH_ALL, fishLotteryGetawy[0] },
            {FishData.FishId.FISH_BLUE, fishLotteryGetawy[1] },
            {FishData.FishId.FISH_RED, fishLotteryGetawy[2] },
            {FishData.FishId.FISH_GOLD, fishLotteryGetawy[3] }
        };

        //スキル分多くするように設定された数字
        if (SkillManager.instance.FishUpvValue != 0)
        {
            // Applied only when the skill value is nonzero; otherwise the new* tables equal the
            // base ones.
            SetFishSetLotteryTablePlusSkill();
        }
    }
    public void SetFishSetLotteryTablePlusSkill()
    {
        // Example FishUpvValue 30: the no-fish value falls by 30 and blue, red and gold each rise
        // by 10; with 10, no-fish falls by 10 and each colour gains 3 through integer division.
        // Each call shifts again, so the change stacks if called after SetUp.
        newFishCirclingDat[FishData.FishId.FISH_ALL] -= SkillManager.instance.FishUpvValue;
        newFishCirclingDat[FishData.FishId.FISH_BLUE] += SkillManager.instance.FishUpvValue / 3;
        newFishCirclingDat[FishData.FishId.FISH_RED] += SkillManager.instance.FishUpvValue / 3;
        newFishCirclingDat[FishData.FishId.FISH_GOLD] += SkillManager.instance.FishUpvValue / 3;

        newFishGetawayDat[FishData.FishId.FISH_ALL] -= SkillManager.instance.FishUpvValue;
        newFishGetawayDat[FishData.FishId.FISH_BLUE] += SkillManager.instance.FishUpvValue / 3;
        newFishGetawayDat[FishData.FishId.FISH_RED] += SkillManager.instance.FishUpvValue / 3;
        newFishGetawayDat[FishData.FishId.FISH_GOLD] += SkillManager.instance.FishUpvValue / 3;
    }
    public void SetLotteryTablePlusSkill()
    {
        // Example MatatabiValue 30: sleep, circling and getaway each drop by 10 and plunging rises
        // by 30; with 10, integer division gives 3 each, so the three lose 9 in total while
        // plunging gains 10. Each call stacks another shift.
        newNaturalNekoStateDat[NekoData.NekoState.NEKOSTATE_SLEEP] -= SkillManager.instance.MatatabiValue / 3;
        newNaturalNekoStateDat[NekoData.NekoState.NEKOSTATE_CIRCLING] -= SkillManager.instance.MatatabiValue / 3;
        newNaturalNekoStateDat[NekoData.NekoState.NEKOSTATE_GETAWAY] -= SkillManager.instance.MatatabiValue / 3;
        newNaturalNekoStateDat[NekoData.NekoState.NEKOSTATE_PLUNGING] += SkillManager.instance.MatatabiValue;        
    }
}
