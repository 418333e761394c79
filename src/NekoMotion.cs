/*
 * Moves every cat once per frame from a coroutine started in Start, and branches on
 * NekoData.nekoKind each time. The player cat turns input into a heading, spends and regains
 * stamina in dashTime, and runs its skill and hit timers. A follower slides toward the cat one
 * slot ahead of it in InGameManager.NekoList, and a stray steers according to its NekoState. All
 * steering shares ConvertAngleToNear and Follow, which cap how far the heading may turn in one
 * step. ObstacleHit hands the front followers back to the strays, and StopLoop and StartLoop pause
 * and resume the coroutine, the velocity and the animators.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

//猫移動クラス
public class NekoMotion : MonoBehaviour
{
    //ネコステータスクラス、モーションクラス、アニメータクラス
    private InGameManager inGameManagerCs;
    private NekoData nekoDataCs;
    private NekoMotion nekoMotionCs;
    private Animator animatorCs;
    private Animator fishAnimatorCs;
    private Transform chachTransform;
    [HideInInspector] public Rigidbody2D rigidbody2DCs;
    private NekoMotion PlayerNekoMotionCs;
    private SpriteRenderer spriteRendererCs;
    private JoyPad _stick;

    //個体保存
    private GameObject PlayerNekoObj;
    private GameObject targetNekoObj;
    private GameObject animatorObj;

    /// <summary>
    /// Slot in InGameManager.NekoList; the player is 0, and a follower chases the cat at
    /// nekoListNum - 1.
    /// </summary>
    [HideInInspector] public int nekoListNum;           //フォロワーが何体目か
    [HideInInspector] public float speed;               //スピード
    [HideInInspector] public float StrayNekoSpeed = 4.5f;   //野良ネコのスピード
    [HideInInspector] public float StrayNekoSpeedUp = 6.5f; //野良ネコのダッシュスピード
    [HideInInspector] public float NekoSpeed = 4.5f;    //フォロワーのスピード
    [HideInInspector] public float x;                   //x入力
    [HideInInspector] public float y;                   //y入力
    /// <summary>
    /// StorageX and StorageY form the target heading vector that the steering code passes to Atan2,
    /// so only their ratio and signs matter.
    /// </summary>
    [HideInInspector] public float StorageY;            //y値保存
    [HideInInspector] public float StorageX = 1f;       //x入力判断
    [HideInInspector] public float SpeedX;              //xスピード
    [HideInInspector] public float SpeedY;              //yスピード
    /// <summary>
    /// NewPlayerNekoUpdate consumes each wall flag once: it mirrors one axis of direction and then
    /// clears the flag.
    /// </summary>
    [HideInInspector] public bool UpFlag;               //上フラグ
    [HideInInspector] public bool UnderFlag;            //下フラグ
    [HideInInspector] public bool RightFlag;            //右フラグ
    [HideInInspector] public bool LeftFlag;             //左フラグ
    [HideInInspector] public bool nekoHitFlag;          //猫同士がぶつかったか
    [HideInInspector] public bool nekoGuardFlag;        //猫同士のぶつかった時の無敵時間
    /// <summary>
    /// Each hit or guard flag stays set for its Time value: the matching LimitTime counts down
    /// while the flag is set and is refilled whenever the flag is clear.
    /// </summary>
    public float nekoGuardTime = 2f;  //猫同士がぶつかった時の無敵時間　初期2秒
    [HideInInspector] public float nekoGuardLimitTime = 2f;
    public float nekoHitTime = 2f;    //猫同士がぶつかった時の無敵時間
    [HideInInspector] public float nekoHitLimitTime = 2f;
    [HideInInspector] public bool objHitFlag;           //障害物に当たったか
    [HideInInspector] public float DecreaseValue = 0.01f;//逃げられる猫の数の減少量
    public float objHitTime = 1f;     //障害物の無敵時間
    [HideInInspector] public float objHitLimitTime = 1f;
    /// <summary>
    /// Number of followers to lose on the next ObstacleHit, which sets it back to 0 after use.
    /// </summary>
    [HideInInspector]public int release;                //何体の猫を逃がすのか
    /// <summary>
    /// NekoPlungingGetaway's trigger sets this while the player is inside it and clears it on exit;
    /// it makes getaway and plunging cats aim away from or at the player.
    /// </summary>
    [HideInInspector] public bool PlungingGetawayfrag;  //プレイヤーが入ったら全力で離れるフラグ
    /// <summary>
    /// Seconds left until the next re-aim at the player in the getaway and plunging states.
    /// </summary>
    private float timeleft;            
    /// <summary>
    /// StrayNekoUpdate clears this once SearchTime seconds have passed while it is set.
    /// </summary>
    [HideInInspector] public bool Searchfrag;           //探すなフラグ
    [SerializeField] private float PlayerAngleSpeed = 3f;//プレイヤーの旋回速度
    [HideInInspector] public float GetawayTimeLimit = 0.5f;//距離更新時間（丸）
    [HideInInspector] public float GetawayAngleSpeed = 3f;//角度修正速度(丸)
    [HideInInspector] public float PlungingTimeLimit = 0.2f;//距離更新時間（しらす)
    [HideInInspector] public float PlungingAngleSpeed = 40f;//角度修正速度(しらす)
    [HideInInspector] public float SearchTime = 1f;       //探す時検出範囲も拡大時間
    [HideInInspector] public float SearchLimitTime = 1f;
    [HideInInspector] public bool nekoSearch;           //猫が検索をしているか
    /// <summary>
    /// Frames that Homing counts before it turns nekoSearch on; the count must exceed
    /// SearchCountMax.
    /// </summary>
    private int SearchCount;                            //判断時カウント
    private int SearchCountMax = 60;                    //判断時間
    [HideInInspector] public Vector2 direction;         //方向
    [HideInInspector] public bool DashFlag;             //ダッシュしてるか
    /// <summary>
    /// While true, the next stray update replaces direction with a random start vector and clears
    /// the flag.
    /// </summary>
    [HideInInspector] public bool FirstAngle = true;    //野良猫改修
    /// <summary>
    /// Drops by 60 per second in StrayNekoUpdate, so a value of 60 lasts about one second.
    /// </summary>
    [HideInInspector] public float invincibleTime = 60f;//無敵時間
    public float variableSpeed = 0.1f;

    public bool activeNeko;                             //猫が活動中かどうか

    private Animator animator;

    /// <summary>
    /// Stamina in seconds of plain dashing; full is (getStamina() + 1) * StaminaUpValue.
    /// </summary>
    [HideInInspector] public float dashTime;            //ネコの体力
    [HideInInspector] public bool fatigueFlag;          //体力が0になったか

    //疲労状態の残り時間
    private float fatiguetime;

    //停止時の移動速度保存
    private Vector2 saveDirection;

    //デバッグモード
    public bool debugFlag = true;

    public enum NekoRun
    {
        NEKO_RUN,
        NEKO_SLEEP,
        NEKO_ALL,
    };

    /// <summary>
    /// Starts at NEKO_ALL, which GetNekoState never returns, so the first check with an active
    /// animator always fires a trigger.
    /// </summary>
    public NekoRun nekoAnimeState = NekoRun.NEKO_ALL;

    //体力減少の倍率
    private float subSpeed = 0.75f;


    //無制限ダッシュ
    private float unlimitedDashTime;    //無制限ダッシュ状態にする残り時間
    //無制限ダッシュ状態にする時間変動処理用
    private float unlimitedDashTimeLeft = 1f;

    //全力ダッシュ
    private float fullforceDashTime;    //全力ダッシュ状態にする残り時間
    /// <summary>
    /// Sub-second countdown for fullforceDashTime; each time it reaches 0, one whole second is
    /// removed.
    /// </summary>
    private float FullforceDashTimeLeft = 1f;

    //show
    public float UnlimitedDashTime { get => unlimitedDashTime; }
    public float FullforceDasTime { get => fullforceDashTime; }

    //unlimitedDashのsetter
    public void SetUnlimitedDash()
    {
        // Reads the current sub-skill set on each call: holding the unlimited-stamina skill loads
        // its duration and anything else gives 0, and PlayerUpdate calls this again after deleting
        // the skill.
        if (SkillManager.instance.GetNowSubSkillDictionary().ContainsValue(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED))
        {
            unlimitedDashTime = SkillManager.instance.StaminaUnlimitedValue;
        }
        else
        {
            unlimitedDashTime = 0;
        }
    }

    //fullforceDashのsetter
    public void SetFullforceDash()
    {
        // Same rule for the max-dash skill; while fullforceDashTime is above 0, dash speed and
        // stamina drain both double.
        if (SkillManager.instance.GetNowSubSkillDictionary().ContainsValue(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP))
        {
            fullforceDashTime = SkillManager.instance.MaxDashValue;
        }
        else
        {
            fullforceDashTime = 0;
        }
    }

    //初期化
    void Awake()
    {
        //クラスとコンポーネントを取ってくる
        nekoDataCs = GetComponent<NekoData>();
        chachTransform = GetComponent<Transform>();
        nekoMotionCs = GetComponent<NekoMotion>();
        rigidbody2DCs = GetComponent<Rigidbody2D>();
        // The NekoAnimator child must exist; if Find returned null, reading .gameObject would
        // throw here.
        animatorObj = gameObject.transform.Find("NekoAnimator").gameObject;
        animatorCs = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>();
        //プレイヤーのモーションクラス
        PlayerNekoMotionCs = GameObject.Find("PlayerNeko").GetComponent<NekoMotion>();
        //プレイヤー団子のゲームオブジェクト
        PlayerNekoObj = GameObject.Find("PlayerNeko");
        //ゲームマネージャー
        inGameManagerCs = GameObject.Find("InGameManager").GetComponent<InGameManager>();
        spriteRendererCs = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();


        //デバック用
        if (nekoDataCs.nekoKind != NekoData.NekoKind.NEKOKIND_PLAYER) //追加分
        {
            // Only non-player cats are expected to have the fishAnimatorPrefab child.
            fishAnimatorCs = gameObject.transform.Find("fishAnimatorPrefab").gameObject.GetComponent<Animator>();
        }

    }

    void Start()
    {
        //ネコの種類によって個体データが違う
        switch (nekoDataCs.nekoKind)
        {
            case NekoData.NekoKind.NEKOKIND_PLAYER:
                // The player adds itself first, so it sits at index 0 of NekoList and ends the
                // follower chain.
                inGameManagerCs.NekoList.Add(this.gameObject);
                inGameManagerCs.StrayNekoActiveList.Add(this.gameObject);
                NekoData playerNekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
                NekoAnimator playerNekoAnimatorCs = gameObject.gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<NekoAnimator>();
                // Copies the chosen cat's data into this NekoData before the animator and the
                // stamina read it.
                nekoDataCs.SetPlayerNekoData(nekoDataCs, playerNekoData);
                playerNekoAnimatorCs.PlayerNekoAnimatorUpdate(this.gameObject, nekoDataCs);
                // Fills stamina to full: with getStamina() 3 and StaminaUpValue 1, dashTime starts
                // at 4.
                dashTime = (nekoDataCs.getStamina() + 1) * SkillManager.instance.StaminaUpValue;
                nekoListNum = 0;
                //猫使用数に１足す
                int nekoUseNum = SaveData.instance.LoadInt("NekoUseNumKey" + nekoDataCs.nekoId, 0);
                // Per-cat use count in save data, keyed by nekoId; a stored 999 becomes 1000 and
                // is clamped back, so the saved value stays at 999 or below.
                nekoUseNum += 1;
                //天井でカンスト
                if (nekoUseNum >= 1000) nekoUseNum = 999;
                //数値を保存
                SaveData.instance.Set("NekoUseNumKey" + nekoDataCs.nekoId, nekoUseNum);
                break;
            case NekoData.NekoKind.NEKOKIND_FOLLOWING:
                break;
            case NekoData.NekoKind.NEKOKIND_STRAY:
                break;
            default:
                Debug.Log("error cs NekoMotion Start()");
                break;
        }

        // The enumerator is kept so StopLoop and StartLoop can halt and resume this same loop.
        loop = Loop();
        StartCoroutine(loop);
    }

    //メインループ
    private IEnumerator loop;
    public IEnumerator Loop()
    {
        while (true)
        {
            // Yielding before the update makes the first NekoUpdate run on the frame after Start.
            yield return null;
            NekoUpdate();
        }

    }

    //フレーム更新処理
    public void NekoUpdate()
    {

        // The kind is read every frame because ObstacleHit can turn a follower into a stray at run
        // time.
        switch (nekoDataCs.nekoKind)
        {
            case NekoData.NekoKind.NEKOKIND_PLAYER:
                NewPlayerNekoUpdate();
                PlayerUpdate();
                ObstacleHit();
                break;
            case NekoData.NekoKind.NEKOKIND_FOLLOWING:
                // Followers move by setting their position directly, so the physics velocity is
                // cleared first.
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                // nekoListNum must lie between 1 and the list's last index, or the indexer throws.
                targetNekoObj = inGameManagerCs.NekoList[nekoListNum - 1];
                Homing(targetNekoObj);
                break;
            case NekoData.NekoKind.NEKOKIND_STRAY:
                NekoStrayUpdate();
                StrayNekoUpdate();
                break;
            default:
                Debug.Log("error cs NekoMotion Update()");
                break;
        }
        NekoAnimeSetTrigger();
    }

    //プレイヤーネコの固有処理
    private void PlayerUpdate()
    {
        //スタミナ回復
        if (fatigueFlag == false && CrossPlatformInputManager.GetButton("Dash") == false
            && dashTime < (nekoDataCs.getStamina() + 1) * SkillManager.instance.StaminaUpValue)
        {
            // This block only runs when not fatigued, so the else branch applies: each second adds
            // 1 + 1/getStamina(), e.g. 1.5 for stamina 2.
            if (fatigueFlag)
            {
                if (fatiguetime == 0f)
                {
                    dashTime += (Time.deltaTime + Time.deltaTime / nekoDataCs.getStamina()) * 2;
                }
            }
            else
            {
                dashTime += Time.deltaTime + Time.deltaTime / nekoDataCs.getStamina();
            }
        }
        // While fatigued, recovery starts only once fatiguetime is back to 0, runs at double rate
        // (3 per second for stamina 2), and goes on whether or not Dash is held.
        if(fatigueFlag)
        {
            if (fatigueFlag)
            {
                if (fatiguetime == 0f)
                {
                    dashTime += (Time.deltaTime + Time.deltaTime / nekoDataCs.getStamina()) * 2;
                }
            }
            else
            {
                dashTime += Time.deltaTime + Time.deltaTime / nekoDataCs.getStamina();
            }
            
           

        }
        // Fatigue ends only once dashTime passes the full value, so dashTime can overshoot by one
        // frame's gain.
        if (fatigueFlag && dashTime > (nekoDataCs.getStamina() + 1) * SkillManager.instance.StaminaUpValue)   //追加分
        {
            fatigueFlag = false;
        }
        //追加分
        if (nekoHitFlag)
        {
            nekoHitLimitTime -= Time.deltaTime;
            if (nekoHitLimitTime <= 0)
            {
                nekoHitFlag = false;
            }
        }
        else
        {
            nekoHitLimitTime = nekoHitTime;
        }
        if (objHitFlag)
        {
            objHitLimitTime -= Time.deltaTime;
            if (objHitLimitTime <= 0)
            {
                objHitFlag = false;
            }
        }
        else
        {
            objHitLimitTime = objHitTime;
        }
        //追加分終り
        if (nekoGuardFlag)
        {
            nekoGuardLimitTime -= Time.deltaTime;
            if (nekoGuardLimitTime <= 0)
            {
                nekoGuardFlag = false;
            }
        }
        else
        {
            nekoGuardLimitTime = nekoGuardTime;
        }

        //無制限ダッシュのタイム設定
        if (unlimitedDashTime > 0)
        {
            //ゲームスピードが変わっても影響を受けない時間変動処理
            unlimitedDashTimeLeft -= Time.deltaTime;
            // Each time a second of Time.deltaTime has built up, one whole second is removed, so a
            // value of 5 gives five ticks.
            if (unlimitedDashTimeLeft <= 0)
            {
                unlimitedDashTimeLeft = 1;
                unlimitedDashTime--;

                //デバッグモードアクティブ化
                if (DebugManager.instance.DebugMode && InGameManager.instance.StaminaUnliitedText.activeSelf == false)
                {
                    InGameManager.instance.StaminaUnliitedText.SetActive(true);
                }

                // At 0, the sub-skill is removed and SetUnlimitedDash reads the skill set again.
                if (unlimitedDashTime <= 0)
                {
                    SkillManager.instance.DeleteNowSubSkill(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED);
                    SetUnlimitedDash();
                }

                if (DebugManager.instance.DebugMode)
                {
                    InGameManager.instance.StaminaUnliitedText.GetComponent<StaminaUnlimitedUpdate>().TimeStopNowUpdate(unlimitedDashTime);
                }
            }
        }
        else if (DebugManager.instance.DebugMode && InGameManager.instance.StaminaUnliitedText.activeSelf == true)
        {
            //デバッグモードオフ
            InGameManager.instance.StaminaUnliitedText.SetActive(false);
        }


        //全力ダッシュのタイム設定
        if (fullforceDashTime > 0)
        {
            // Same one-second tick scheme as the unlimited-dash timer above.
            FullforceDashTimeLeft -= Time.deltaTime;
            if (FullforceDashTimeLeft <= 0)
            {
                FullforceDashTimeLeft = 1;
                fullforceDashTime--;

                //デバッグモードアクティブ化
                if (DebugManager.instance.DebugMode && InGameManager.instance.ZenryokuDashText.activeSelf == false)
                {
                    InGameManager.instance.ZenryokuDashText.SetActive(true);
                }

                if (fullforceDashTime <= 0)
                {
                    SkillManager.instance.DeleteNowSubSkill(NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP);
                    SetFullforceDash();
                }

                if (DebugManager.instance.DebugMode)
                {
                    InGameManager.instance.ZenryokuDashText.GetComponent<ZenryokuDashUpdate>().TimeStopNowUpdate(fullforceDashTime);
                }
            }
        }
        else if (DebugManager.instance.DebugMode && InGameManager.instance.ZenryokuDashText.activeSelf == true)
        {
            //デバッグモードオフ
            InGameManager.instance.ZenryokuDashText.SetActive(false);
        }
    }

    //野良ネコの固有処理
    private void StrayNekoUpdate()
    {
        //ぶつかっても追尾できるように変更した物
        if (invincibleTime > 0)
        {
            invincibleTime -= 60 * Time.deltaTime;
        }

        // The trigger sets Searchfrag, and it times out SearchTime seconds later; SearchLimitTime
        // is refilled whenever the flag is clear.
        if (Searchfrag)
        {
            SearchLimitTime -= Time.deltaTime;
            if (SearchLimitTime <= 0)
            {
                Searchfrag = false;
            }
        }
        else
        {
            SearchLimitTime = SearchTime;
        }
    }

    //プレイヤーネコの動き（ダッシュ装備）
    private void NewPlayerNekoUpdate()
    {
        // Raw axes from the cross-platform input, read every frame whether or not the cat dashes.
        x = CrossPlatformInputManager.GetAxisRaw("Horizontal");
        y = CrossPlatformInputManager.GetAxisRaw("Vertical");

        //追加分
        if (fatiguetime > 0)
        {
            // Clamped to exactly 0 because PlayerUpdate tests fatiguetime == 0f before it starts
            // doubled recovery.
            fatiguetime -= Time.deltaTime;
            if (fatiguetime <= 0)
            {
                fatiguetime = 0;
            }
        }
        //追加分終わり

        //debugモードが入ってる
        if (debugFlag == true)
        {
            if (Input.GetKey(KeyCode.Space) == true)
            {
                DashFlag = true;
            }
            else
            {
                DashFlag = false;
            }

            //ダッシュできるかできないか
            if (DashFlag == true && fatigueFlag == false)
            {
                // Dash speed: getSpeed() 3, SpeedUpValue 1 and DashSpeedUpValue 1.5 give (3 + 2) *
                // 1.5 = 7.5, while walking would be 3 * 1 = 3.
                speed = (nekoDataCs.getSpeed() + 2) * (SkillManager.instance.SpeedUpValue + SkillManager.instance.DashSpeedUpValue - 1f);
                
                // A full-force dash doubles speed and, unless unlimited dash is active, drains 2
                // stamina per second instead of 1.
                if (fullforceDashTime > 0)
                {
                    speed *= 2;
                    if (unlimitedDashTime <= 0) dashTime -= Time.deltaTime * 2;
                }else if (unlimitedDashTime <= 0) dashTime -= Time.deltaTime;

                DashFlag = true;
                // Exhaustion starts when dashTime goes below 0: fatigue begins with 2 seconds
                // before recovery, and this frame keeps dash speed, cut by subSpeed below.
                if (dashTime < 0)
                {
                    fatigueFlag = true;//追加分
                    DashFlag = false;  //追加分
                    fatiguetime = 2;　 //追加分
                }

            }
            else
            {
                speed = nekoDataCs.getSpeed() * SkillManager.instance.SpeedUpValue;
                DashFlag = false;
            }

        }
        //デバッグmode終わり
        else//通常モード
        {
            // Normal mode needs the Dash button held, no fatigue, and InGameManager MODE set to
            // RUN.
            if (CrossPlatformInputManager.GetButton("Dash") == true && fatigueFlag == false && InGameManager.instance.MODE == InGameManager.INGAMEMODE.RUN)
            {
                speed = (nekoDataCs.getSpeed() + 2) * (SkillManager.instance.SpeedUpValue + SkillManager.instance.DashSpeedUpValue - 1f);
                
                if (fullforceDashTime > 0)
                {
                    speed *= 2;
                    if (unlimitedDashTime <= 0) dashTime -= Time.deltaTime * 2;
                } else if (unlimitedDashTime <= 0) dashTime -= Time.deltaTime;
                
                DashFlag = true;
                if (dashTime < 0)
                {
                    fatigueFlag = true; //追加分
                    DashFlag = false;//追加分
                    fatiguetime = 2;//追加分
                }

            }
            else
            {
                speed = nekoDataCs.getSpeed() * SkillManager.instance.SpeedUpValue;
                DashFlag = false;
            }
        }//通常モード終り

        //x,y内どちらかが０以外ならStoege代入
        if (x != 0.0f)
        {
            // An axis with input sets its own target component, while an idle axis takes the
            // current heading's component, so with no input the target is the present direction
            // and the cat keeps going.
            StorageX = x;
        }
        if (y != 0.0f)
        {
            StorageY = y;
        }

        //プレイヤー団子の角度が初期変更
        if (x == 0.0f)
        {
            StorageX = direction.x;
        }
        if (y == 0.0f)
        {
            StorageY = direction.y;
        }

        //通常の壁反射処理
        if (UpFlag)
        {
            // A wall flag mirrors one component and scales it by 1.2 before the heading is
            // renormalized, e.g. (0.6, 0.8) becomes (0.6, -0.96), which tilts the bounce slightly.
            direction.y = -direction.y * 1.2f;
            UpFlag = false;
        }
        if (UnderFlag)
        {
            direction.y = -direction.y * 1.2f;
            UnderFlag = false;
        }
        //左右
        if (RightFlag)
        {
            direction.x = -direction.x * 1.2f;
            RightFlag = false;
        }
        if (LeftFlag)
        {
            direction.x = -direction.x * 1.2f;
            LeftFlag = false;
        }

        //向きを徐々に補正する
        float sAngle = Mathf.Atan2(StorageY, StorageX);
        // The heading turns toward the target by at most PlayerAngleSpeed degrees per frame, the
        // shorter way round, and is then rebuilt as a unit vector.
        float dAngle = Mathf.Atan2(direction.y, direction.x);
        float tAngle = ConvertAngleToNear(dAngle, sAngle);
        float nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * PlayerAngleSpeed);
        direction = new Vector2(Mathf.Cos(nAngle), Mathf.Sin(nAngle)).normalized;

        //キャラクター反転用
        Vector3 scale = gameObject.transform.localScale;
        // The sign of scale.x flips the sprite to face the movement; an x of exactly 0 counts as
        // facing right.
        if (direction.x >= 0)
        {
            scale.x = 1;
            gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = -1;
            gameObject.transform.localScale = scale;
        }


        //疲労状態で体力減少
        if (fatigueFlag == true)//追加分
        {
            rigidbody2DCs.velocity = direction * speed * subSpeed;
        }
        else
        {
            rigidbody2DCs.velocity = direction * speed;
        }
    }

    //位置補正関数

    private float ConvertAngleToNear(float value, float target)
    {
        // Both angles come from Atan2 in -π to π; when they differ by more than π, the target is
        // shifted a full turn toward value's side, e.g. value 170° and target -170° give a target
        // of 190°, a 20° turn instead of 340°.
        if (Mathf.Abs(target - value) > Mathf.PI)
        {
            //ターゲットの方が遠い
            if (value > 0f)
            {
                //マイナス方向に回した方が近い
                target += Mathf.PI * 2;
            }
            else
            {
                //プラス方向に回した方が近い
                target -= Mathf.PI * 2;
            }
        }
        return target;
    }

    //向き算出
    //指定した値を指定した量だけ目標値に近づける
    private float Follow(float value, float target, float delta)
    {
        //targetまでに必要な差分
        float dif = target - value;
        //必要な差分の大きさを算出
        float difAbs = Mathf.Abs(dif);

        //必要だった差分が差分の増加量より小さいか同じ
        if (difAbs <= delta)
        {
            //差分をそのまま加算する
            value = target;
        }
        else
        {
            //差分の大きさを１にする約分
            dif /= difAbs;
            //現在の差分の増加量を掛ける
            dif *= delta;
            //値に加算
            value += dif;
        }
        // Follow moves value toward target by delta and snaps to the target on arrival: value 0,
        // target 0.1 and delta 0.05 give 0.05, then 0.1.
        return value;
    }

    //障害物に当たった時の処理
    void ObstacleHit()
    {

        // 何体分の団子を取っていくのかが設定してあったらその数分減らす
        if (release > 0)
        {
            // Losing followers resets InGameManager's continuity count.
            inGameManagerCs.nekoContinuity = 0;  //追加分

            //魅力でネコが逃げないのはここです

            int nekoNum = (int)(release - nekoDataCs.getCharisma() * SkillManager.instance.CharismaUpValue);
            // Charisma reduces the loss: release 5, getCharisma() 2 and CharismaUpValue 1.5 give
            // (int)(5 - 3) = 2; the cast truncates, and the result is raised to at least 1.
            if (nekoNum <= 0)
            {
                nekoNum = 1;
            }

            // Each pass removes the follower directly behind the player at index 1; once only the
            // player remains, the remaining passes do nothing.
            for (int i = 0; i < nekoNum; i++)
            {
                //プレイヤーネコを含めて二体以上いるか
                if (inGameManagerCs.NekoList.Count > 1)
                {
                    //リストの１体目を取る
                    GameObject fstNekoObj = inGameManagerCs.NekoList[1];

                    //ネコクラスと移動クラスを取る
                    NekoData fstNekoData = fstNekoObj.GetComponent<NekoData>();
                    NekoMotion fstNekoMotion = fstNekoObj.GetComponent<NekoMotion>();

                    //リストの団子の数分
                    for (int j = 1; j < inGameManagerCs.NekoList.Count; j++)
                    {
                        //端から取っていくと順番にネコに設定されてるリスト番号を
                        //一つずつ減らして先頭の団子にする
                        NekoMotion followingNekoCs = inGameManagerCs.NekoList[j].GetComponent<NekoMotion>();
                        // Every follower, including the one being removed, moves down one slot, so
                        // the others still chase their new predecessor and the removed one ends at
                        // 0.
                        followingNekoCs.nekoListNum--;
                    }

                    //スキル関連
                    SkillManager.instance.DecreaseSubSkillData(fstNekoData);

                    //ネコデータを変更
                    fstNekoData.nekoKind = NekoData.NekoKind.NEKOKIND_STRAY;//野良猫にする
                    // The released cat becomes a circling stray with a fresh random heading and
                    // about one second of invincibility.
                    fstNekoData.nekoState = NekoData.NekoState.NEKOSTATE_CIRCLING;//ネコを待機にする
                    fstNekoMotion.FirstAngle = true; //追加分
                    fstNekoMotion.invincibleTime = 60;//無敵時間60
                    //先頭の団子を排除
                    inGameManagerCs.NekoList.RemoveAt(1);

                    //スコアの数値を増やす
                    InGameManager.instance.releaseNekoNum++;

                    //ガチャネコの数を減らす
                    if (fstNekoData.nekoAppearance == Neko_enum.APPEARANCE.APPEARANCE_GATYA)
                    {
                        // Keeps the GatyaNeko count in step with the gacha cats removed from the
                        // line.
                        inGameManagerCs.GatyaNeko--;
                    }
                }
            }

            //スキルの抽選
            SkillManager.instance.DecisionSubSkill();

            //団子の数をもとに戻す
            release = 0;
        }
    }

    //ホーミング関数
    public virtual void Homing(GameObject targetNekoObj)
    {
        // Before the search starts, a follower slows by 0.1 per frame until SearchCount exceeds
        // SearchCountMax; after that it copies the player's current speed every frame, and nothing
        // in this method clears nekoSearch.
        if (nekoSearch)
        {
            NekoSpeed = PlayerNekoMotionCs.speed;
        }
        else
        {
            if (SearchCountMax < SearchCount)
            {
                nekoSearch = true;
                SearchCount = 0;
            }
            NekoSpeed -= 0.1f;
            SearchCount++;
        }




        //追いかけるスピードを変数で定義しておく
        float step = Time.deltaTime * NekoSpeed;

        // MoveTowards advances at most step units and does not overshoot the target position.
        chachTransform.position = Vector3.MoveTowards(chachTransform.position, targetNekoObj.transform.position, step);

        //キャラクター反転
        Vector3 scale = gameObject.transform.localScale;
        if ((targetNekoObj.transform.position.x - gameObject.transform.position.x) >= 0)
        {
            scale.x = 1;
        }
        else
        {
            scale.x = -1;
        }
        gameObject.transform.localScale = scale;
    }

    //アニメーションセット
    private void NekoAnimeSetTrigger()
    {
        // Skipped while the animator child is inactive; nekoAnimeState then stays as it was, so a
        // trigger fires when the child is active again if the state has changed.
        if (animatorObj.activeSelf == true)
        {
            NekoRun nekoRun = GetNekoState();

            //行動が異なるとき
            if (nekoRun != nekoAnimeState)
            {
                // Triggers fire only when the state changes, so they are not queued again every
                // frame.
                switch (nekoRun)
                {
                    case NekoRun.NEKO_RUN:
                        animatorCs.SetTrigger("run");
                        break;
                    case NekoRun.NEKO_SLEEP:
                        animatorCs.SetTrigger("sleep");
                        break;
                }
                nekoAnimeState = nekoRun;
            }
        }
    }

    //状態によって行動を分ける
    NekoRun GetNekoState()
    {
        //デフォルトは全部
        NekoRun nekoRun = NekoRun.NEKO_ALL;

        // Only the sleep state maps to NEKO_SLEEP; every other state, getaway and plunging
        // included, plays the run animation.
        switch (nekoDataCs.nekoState)
        {
            case NekoData.NekoState.NEKOSTATE_SLEEP:
                nekoRun = NekoRun.NEKO_SLEEP;
                break;
            default:
                nekoRun = NekoRun.NEKO_RUN;
                break;
        }

        return nekoRun;
    }




    //野良猫の状態別処理
    private void NekoStrayUpdate()
    {
        // States not listed here only log, and the velocity is left as it was.
        switch (nekoDataCs.nekoState)
        {
            case NekoData.NekoState.NEKOSTATE_SLEEP:
                NekoSleepUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_CIRCLING:
                NekoCtrclingUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_GETAWAY:
                NekoGetawayUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_PLUNGING:
                NekoPlungingUpdate();
                break;
            default:
                Debug.Log("error cs NekoFollowing");
                break;
        }
    }

    //睡眠中の処理
    private void NekoSleepUpdate()
    {
        // 何も処理をせず、停止する
        rigidbody2DCs.velocity = Vector3.zero;
    }

    //周回中の処理
    private void NekoCtrclingUpdate()
    {
        


        // Circling aims at the world origin, which is the negation of the cat's position.
        StorageX = -gameObject.transform.position.x;
        StorageY = -gameObject.transform.position.y;
       

        if (FirstAngle)
        {
            // Random.Range with int arguments excludes the maximum, so each component is -1 or 0;
            // (0, 0) gives Atan2 0, a heading along +x.
            direction = new Vector2(Random.Range(-1, 1), Random.Range(-1, 1));
            FirstAngle = false;
        }


        //向きを徐々に補正する
        float sAngle = Mathf.Atan2(StorageY, StorageX);
        float dAngle = Mathf.Atan2(direction.y, direction.x);
        float tAngle = ConvertAngleToNear(dAngle, sAngle);
        // Here the turn is scaled by deltaTime, so the cat turns 3 degrees per second.
        float nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * 3 * Time.deltaTime);

        direction = new Vector2(Mathf.Cos(nAngle), Mathf.Sin(nAngle)).normalized;

        //キャラクター反転用
        Vector3 scale = gameObject.transform.localScale;
        if (direction.x >= 0)
        {
            scale.x = 1;
            gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = -1;
            gameObject.transform.localScale = scale;
        }

        // With the default values, the speed is 4.5 * 0.1 = 0.45 units per second.
        rigidbody2DCs.velocity =
            direction  * StrayNekoSpeed * variableSpeed;
    }

    //逃走中の処理
    private void NekoGetawayUpdate()
    {
        
        // While the player is inside the trigger, the target is re-aimed away from the player
        // every GetawayTimeLimit seconds; the timer is kept full outside, so the first re-aim
        // comes 0.5 s after entry, and until then the last target, toward the origin, holds.
        if (PlungingGetawayfrag)
        {
            timeleft -= Time.deltaTime;
            if (timeleft <= 0)
            {
                timeleft = GetawayTimeLimit;
                StorageX = gameObject.transform.position.x - PlayerNekoObj.transform.position.x;
                StorageY = gameObject.transform.position.y - PlayerNekoObj.transform.position.y;
            }
            
            
        }
        else
        {
            timeleft = GetawayTimeLimit;
            StorageX = -gameObject.transform.position.x;
            StorageY = -gameObject.transform.position.y;
        }




        if (FirstAngle)
        {
            direction = new Vector2(Random.Range(-1, 1), Random.Range(-1, 1));
            FirstAngle = false;
        }

        //向きを徐々に補正する
        float sAngle = Mathf.Atan2(StorageY, StorageX);
        float dAngle = Mathf.Atan2(direction.y, direction.x);
        float tAngle = ConvertAngleToNear(dAngle, sAngle);
        float nAngle = 0f;

        if (PlungingGetawayfrag)
        {
           
             // Near the player, the turn limit is GetawayAngleSpeed degrees per frame; otherwise
             // it is that many degrees per second through deltaTime.
             nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * GetawayAngleSpeed );
            
            
        }
        else
        {
          
             nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * GetawayAngleSpeed  * Time.deltaTime);
            

            
        }

        direction = new Vector2(Mathf.Cos(nAngle), Mathf.Sin(nAngle)).normalized;

        //キャラクター反転用
        Vector3 scale = gameObject.transform.localScale;
        if (direction.x >= 0)
        {
            scale.x = 1;
            gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = -1;
            gameObject.transform.localScale = scale;
        }
        // The speed is 0.45 with the default values, the same as circling.
        if(nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
        {
            rigidbody2DCs.velocity =
                direction  * StrayNekoSpeed * variableSpeed ;
        }
        else
        {
            rigidbody2DCs.velocity =
                direction  * StrayNekoSpeed * variableSpeed ;
        }
    }

    //突進中の処理
    private void NekoPlungingUpdate()
    {
        
        // Plunging re-aims at the player every PlungingTimeLimit seconds and speeds up to
        // StrayNekoSpeed + 2, which is 6.5 by default; outside the trigger, it heads for the
        // origin at plain StrayNekoSpeed.
        if (PlungingGetawayfrag)
        {
            timeleft -= Time.deltaTime;
            if (timeleft <= 0)
            {
                timeleft = PlungingTimeLimit;
                StorageX = PlayerNekoObj.transform.position.x - gameObject.transform.position.x;
                StorageY = PlayerNekoObj.transform.position.y - gameObject.transform.position.y;
                NekoSpeed = StrayNekoSpeed + 2f;
            }
        }
        else
        {
            timeleft = PlungingTimeLimit;
            StorageX = -gameObject.transform.position.x;
            StorageY = -gameObject.transform.position.y;
            NekoSpeed = StrayNekoSpeed;
        }



        if (FirstAngle)
        {
            direction = new Vector2(Random.Range(-1, 1), Random.Range(-1, 1));
            FirstAngle = false;
        }

        //向きを徐々に補正する
        float sAngle = Mathf.Atan2(StorageY, StorageX);
        float dAngle = Mathf.Atan2(direction.y, direction.x);
        float tAngle = ConvertAngleToNear(dAngle, sAngle);
        float nAngle = 0f;

        if (PlungingGetawayfrag)
        {
            // Near the player, the per-frame turn limit shrinks by half its value per second from
            // its current value (40 at first, 10 after any frame away from the player), so a rush
            // steers less the longer it lasts.
            PlungingAngleSpeed -= Time.deltaTime * (PlungingAngleSpeed / 2);
            if (PlungingAngleSpeed <= 0)
            {
                PlungingAngleSpeed = 0;
            }
            nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * PlungingAngleSpeed);

        }
        else
        {
            PlungingAngleSpeed = 10;
            nAngle = Follow(dAngle, tAngle, Mathf.PI / 180 * PlungingAngleSpeed * Time.deltaTime);


        }

        direction = new Vector2(Mathf.Cos(nAngle), Mathf.Sin(nAngle)).normalized;

        //キャラクター反転用
        Vector3 scale = gameObject.transform.localScale;
        if (direction.x >= 0)
        {
            scale.x = 1;
            gameObject.transform.localScale = scale;
        }
        else
        {
            scale.x = -1;
            gameObject.transform.localScale = scale;
        }

        // The default values give 6.5 * 0.1 * 1.3 = 0.845 near the player and 0.585 otherwise.
        rigidbody2DCs.velocity =
            direction  * NekoSpeed * variableSpeed * 1.3f;
    }

    private void OnPlunging()
    {
        
        
    }

    /// <summary>
    /// Halts the coroutine, stores and then zeroes the velocity, disables the cat animator, and
    /// sets NekoEffect off; for any object not named PlayerNeko, it also pauses an active fish
    /// animator. The NekoAnimator and NekoEffect children must exist.
    /// </summary>
    public void StopLoop()
    {
        //猫のループ処理停止
        StopCoroutine(loop);

        //猫の移動速度保存
        saveDirection = rigidbody2DCs.velocity; 

        //猫に移動処理を渡さない
        rigidbody2DCs.velocity = new Vector2(0f, 0f);

        //アニメーター停止
        gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>().enabled = false;

        //魚のアニメ停止
        gameObject.transform.Find("NekoEffect").gameObject.GetComponent<NekoEffect>().Off = true;

        if (gameObject.name != "PlayerNeko")
        {
            GameObject fishAnimator = gameObject.transform.Find("fishAnimatorPrefab").gameObject;
            if (fishAnimator.activeSelf == true)
            {
                fishAnimator.GetComponent<Animator>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Resumes the enumerator that StopLoop halted, continuing after its last yield, and undoes
    /// each step StopLoop took.
    /// </summary>
    public void StartLoop()
    {
        StartCoroutine(loop);

        rigidbody2DCs.velocity = saveDirection;

        gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>().enabled = true;

        gameObject.transform.Find("NekoEffect").gameObject.GetComponent<NekoEffect>().On = true;

        if (gameObject.name != "PlayerNeko")
        {
            GameObject fishAnimator = gameObject.transform.Find("fishAnimatorPrefab").gameObject;
            // Only a fish animator that is still active is enabled again, matching the check in
            // StopLoop.
            if (fishAnimator.activeSelf == true)
            {
                fishAnimator.GetComponent<Animator>().enabled = true;
            }
        }
    }

}
