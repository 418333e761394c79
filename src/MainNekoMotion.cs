/*
 * Drives a cat's movement each frame from a coroutine started in Start. Each tick dispatches on
 * nekoKind. The player cat is held still and meows with a speech bubble when tapped. Mainstay and
 * stray cats run a state machine on nekoState: it steers direction toward a target angle with
 * ConvertAngleToNear and Follow, then sets the Rigidbody2D velocity. After movement, the Animator
 * child gets a run or sleep trigger whenever that mapping changes. Outside the park scene, Awake
 * caches the player cat, which Homing and the player-relative targeting read, while public flags
 * such as PlungingGetawayfrag and ObstacleHitflag change how the updates steer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainNekoMotion : MonoBehaviour
{
    private NekoData nekoDataCs;
    private MainNekoMotion nekoMotionCs;
    private Animator animatorCs;
    private Animator fishAnimatorCs;

    [HideInInspector] public Rigidbody2D rigidbody2DCs;

    /// <summary>
    /// Set in Awake only outside the park scene, as is PlayerNekoObj below. Homing reads this one's
    /// speed, and the getaway and plunging updates read PlayerNekoObj's position when
    /// PlungingGetawayfrag is set.
    /// </summary>
    private MainNekoMotion PlayerNekoMotionCs; //プレイヤーのスクリプト
    private GameObject PlayerNekoObj; //プレイヤーのオブジェクト
    public enum NekoRun {NEKO_RUN, NEKO_SLEEP, NEKO_ALL,}//ネコのアニメーションをNekoStateの状態によって切り替える
    private GameObject targetNekoObj;//近くの敵ネコ
    private GameObject animatorObj;//アニメを行うオブジェクト
    /// <summary>
    /// Cached in Awake and moved directly by Homing.
    /// </summary>
    private Transform chachTransform;

    [HideInInspector] public bool nekotouch;   // ネコをタッチしているか判定処理用フラグ
    [HideInInspector] public int nekoListNum;  // ネコリストの数
    [HideInInspector] public float speed;       //敵ネコの移動用スピード
    /// <summary>
    /// Base speed for stray movement. Circling velocity is direction × this × variableSpeed, so
    /// 3.25 × 1 = 3.25 units per second by default, and plunging adds 2 to it.
    /// </summary>
    [HideInInspector] public float FrendNekoSpeed = 3.25f;
    [HideInInspector] public float StrayNekoSpeedUp;       //ネコの逃げるスピード
    /// <summary>
    /// Used by Homing and the plunging update. Homing may lower it by 0.1 per call.
    /// </summary>
    [HideInInspector] public float NekoSpeed;
    [HideInInspector] public float x,y;
    /// <summary>
    /// StorageX and StorageY hold the vector from the cat to its current target point, and its
    /// Atan2 is the heading to steer toward.
    /// </summary>
    [HideInInspector] public float StorageY;
    [HideInInspector] public float SpeedX,SpeedY;
    [HideInInspector] public float StorageX = 1f;
    [HideInInspector] public bool UpFlag,UnderFlag,RightFlag,LeftFlag;
    [HideInInspector] public bool nekoHitFlag; //プレイヤーのネコとあたり判定あったフラッグ
    [HideInInspector] public bool objHitFlag; //おもちゃとの当たり判定があったフラッグ
    public float nekoHitTime = 2f; // プレイヤーのネコとの当たり判定後の動かないタイム
    [HideInInspector] public float nekoHitLimitTime = 2f; // プレイヤーのネコとの当たり判定後の動かないタイム実用値
    public float objHitTime = 1f; // おもちゃとの当たり判定後の動かないタイム
    [HideInInspector] public float objHitLimitTime = 1f; // おもちゃとの当たり判定後の動かないタイム実用値


    /// <summary>
    /// ObstacleHit acts only while this is above 0, then resets it to 0.
    /// </summary>
    [HideInInspector] public int release;//ネコのリリースフラグ


    //ネコの動きフラグ
    [HideInInspector] public bool PlungingGetawayfrag;
    [HideInInspector] public bool Searchfrag;
    /// <summary>
    /// Countdown shared by the getaway and plunging updates. The player-relative target is
    /// refreshed only when it reaches 0.
    /// </summary>
    private float timeleft = 0;
    [HideInInspector] public bool nekoSearch;
    private int SearchCount = 0;
    /// <summary>
    /// Homing flips nekoSearch once SearchCount exceeds this. The check comes before the increment,
    /// so it flips on the 62nd call, after 62 speed cuts of 0.1.
    /// </summary>
    private int SearchCountMax = 60;
    [SerializeField] float PlayerAngleSpeed = 3f; // プレイヤーのネコ用


    //角度算出するための変数
    [HideInInspector] public Vector2 direction;

    //　びっくり待機時間
    [HideInInspector] public float SearchTime = 1f;
    [HideInInspector] public float SearchLimitTime = 1f;
    //　ゲットアウェイの探す時間制限
    [HideInInspector] public float GetawayTimeLimit = 0.5f;
    //　ゲットアウェイの角度の速さ
    [HideInInspector] public float GetawayAngleSpeed = 3f;
    //　特攻の探す時間制限
    [HideInInspector] public float PlungingTimeLimit = 0.2f;
    //　特攻の角度の速さ
    [HideInInspector] public float PlungingAngleSpeed = 40f;
     //　初回の角度取得フラッグ
    [HideInInspector] public bool FirstAngle = true;


    /// <summary>
    /// Reset to 60 by ObstacleHit when the cat turns stray.
    /// </summary>
    [HideInInspector] public float invincibleTime = 60f; // 逃走ネコになってから無敵状態

    // 計算処理自体が取れなくなるから変数の最低値を設定
    public float variableSpeed = 1f; // 初期値
    /// <summary>
    /// Holds the last state a trigger was fired for. NEKO_ALL never comes out of GetNekoState, so
    /// the first update with an active animator always fires one.
    /// </summary>
    public NekoRun nekoAnimeState = NekoRun.NEKO_ALL;

    public bool activeNeko;

    private Animator animator;

    // 疲れている状態
    [HideInInspector] public bool fatigueFlag;

    // 障害物に当たった
    public bool ObstacleHitflag;

	// ときめき状態のチェック用
	private SpriteRenderer spriteRendererCs;

    private IEnumerator loop;


    void Awake()
    {
        nekoDataCs = GetComponent<NekoData>();
        chachTransform = GetComponent<Transform>();
        nekoMotionCs = GetComponent<MainNekoMotion>();
        rigidbody2DCs = GetComponent<Rigidbody2D>();

        // Requires a child named "NekoAnimator", whose Animator receives the run and sleep
        // triggers.
        animatorObj = gameObject.transform.Find("NekoAnimator").gameObject;
        animatorCs = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>();

        // ネコパーク以外はプレイヤーのネコを参照で持っておく
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            // In the park scene, PlayerNekoMotionCs and PlayerNekoObj stay null.
            PlayerNekoMotionCs = GameObject.Find("MainPlayerNeko").GetComponent<MainNekoMotion>();
            PlayerNekoObj = GameObject.Find("MainPlayerNeko");
        }

		// ときめき状態のチェック用
		spriteRendererCs = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();
    }

    // Start is called before the first frame update
    void Start()
    {
        loop = Loop();
        StartCoroutine(loop);
    }

    public IEnumerator Loop()
    {
        while(true)
        {
            // Yielding before the first NekoUpdate means movement starts on the frame after Start.
            yield return null;
            NekoUpdate();
        }
    }

    /// <summary>
    /// Mainstay cats share the stray logic. An unknown kind only logs, and the animation sync below
    /// runs for every kind.
    /// </summary>
    public void NekoUpdate()
    {
        //ネコの種類別のUpdateメソッドを呼んでいる
        switch (nekoDataCs.nekoKind)
        {
            case NekoData.NekoKind.NEKOKIND_PLAYER:
                PlayerNekoUpdate();
                break;
            case NekoData.NekoKind.NEKOKIND_MAINSTAY:
                //　動き自体は逃走ネコと一緒
                NekoStrayUpdate();
                break;
            case NekoData.NekoKind.NEKOKIND_STRAY:
                NekoStrayUpdate();
                break;

            default:
                Debug.Log("error cs MainNekoMotion Update()"); //異常値のエラー処理
                break;
        }

        //種別に関わらず行うアニメ処理
        NekoAnimeSetTrigger();
    }

    // プレイヤーネコ時の処理
    private void PlayerNekoUpdate()
    {   
        // Holds the player cat in place every frame, so only a tap does anything.
        rigidbody2DCs.velocity = Vector3.zero;
        
        //タップしたら鳴く
        if (TouchManager.IsTouchObject(gameObject))
        {
            // A tap is ignored while either panel maker reports an open panel.
            if (GameObject.Find("MiddlePanelMaker").GetComponent<MiddlePanelMaker>().CheckPanel())
            {
                return;
            }

            if (GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CheckPanel())
            {
                return;
            }

            // nekotouch blocks another meow until DelayMethod clears it 1.5 seconds later.
            if (nekotouch == false)
            {
                MainNekoHukidashi hukidashiCs = gameObject.transform.Find("NekoAnimator").GetComponent<MainNekoHukidashi>();
                hukidashiCs.CreateHukidashiObject();
                nekotouch = true;

                AudioManager.instance.NekoSoundPlay(nekoDataCs);

                // Invoke finds the method by name, so renaming DelayMethod breaks the bubble
                // cleanup.
                Invoke("DelayMethod", 1.5f); // 1.5秒後にDelayMethodメソッドを実行

            }
        }
    }

    void DelayMethod()
    {
        MainNekoHukidashi hukidashiCs = gameObject.transform.Find("NekoAnimator").GetComponent<MainNekoHukidashi>();
        hukidashiCs.CleanUpHukidashiObject();
        nekotouch = false;
    }
	
    //ベクトルの反転による、向いた角度を差し替える
    float ConvertAngleToNear(float value, float target)
    {
        // Shifts target by 2π when the gap exceeds π, so Follow turns the short way. Value 3.0 and
        // target -3.0 differ by 6.0, so target becomes -3.0 + 6.283 = 3.283, only 0.283 away.
        if (Mathf.Abs(target - value) > Mathf.PI)
        {
            if (value > 0)
            {
                target += 2 * Mathf.PI;
            }
            else
            {
                target -= 2 * Mathf.PI;
            }
        }
        return target;
    }

    //目標の角度へ指定量だけ近づける
    float Follow(float value, float target, float delta)
    {
        // Steps value toward target by at most delta and snaps when within reach: value 0, target
        // 1, delta 0.3 gives 0.3. With a non-negative delta, a zero gap snaps before the division,
        // so distance is never 0 there.
        float d = target - value;
        float distance = Mathf.Abs(d);
        if (distance <= delta)
        {
            value = target;
        }
        else
        {
            d /= distance;
            d *= delta;
            value += d;
        }
        return value;
    }

    //障害物にあたった時の動き
    void ObstacleHit()
    {
        if(release > 0)
        {
            // Each point of charisma cancels one from release, with at least 1 kept: release 3 and
            // charisma 5 give 1.
            int nekoNum = release - nekoDataCs.getCharisma();

            if(nekoNum <= 0)
            {
                nekoNum = 1;
            }

            for (int j = 0; j < nekoNum; ++j)
            {
                NekoData nekoDataCs = gameObject.GetComponent<NekoData>();
                MainNekoMotion nekoMotionCs = gameObject.GetComponent<MainNekoMotion>();

                // ネコの状態を逃走状態に設定
                nekoDataCs.nekoKind = NekoData.NekoKind.NEKOKIND_STRAY;
                nekoDataCs.nekoState = NekoData.NekoState.NEKOSTATE_CIRCLING;
                // FirstAngle makes the next circling update pick a fresh random heading.
                nekoMotionCs.FirstAngle = true;
                nekoMotionCs.invincibleTime = 60f;
            }
            
            // 同じネコには必ずひとつだけ当たり判定がなされるように0を代入
            release = 0;
        }
    }

    //もっとも近いオブジェクトを探し当てる
    //引き続き追いかける処理 当たるまでこれを使いたい
    public virtual void Homing(GameObject targetNekoObj)
    {
        // Once nekoSearch is set, the speed follows the player cat's speed on each call. Until
        // then it drops by 0.1 per call.
        if (nekoSearch == true)//呼び出されていない時は呼ばない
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
        //近くにいるネコの操作
        float step = Time.deltaTime * NekoSpeed;
        // MoveTowards never passes the target, so the cat stops on it instead of overshooting.
        chachTransform.position = Vector3.MoveTowards(chachTransform.position, targetNekoObj.transform.position, step);

        //追尾対象によるスプライトの反転
        Vector3 newScale = transform.localScale;
        // Faces the target by setting scale.x to exactly 1 or -1, dropping any other magnitude.
        if (targetNekoObj.transform.position.x - transform.position.x >= 0)
        {
            newScale.x = 1;
        }
        else
        {
            newScale.x = -1;
        }
        transform.localScale = newScale;
    }

    //ネコステートが変化して更新したら、アニメを変更
    void NekoAnimeSetTrigger()
    {
        // While the animator child is inactive, nekoAnimeState isn't updated, so a change made
        // during that time fires its trigger once the child is active again.
        if(animatorObj.activeSelf)
        {
            NekoRun nekoState = GetNekoState();

            if(nekoState != nekoAnimeState)
            {
                switch (nekoState)
                {
                    case NekoRun.NEKO_RUN:
                        animatorCs.SetTrigger("run");
                        break;

                    case NekoRun.NEKO_SLEEP:
                        animatorCs.SetTrigger("sleep");
                        break;

                }
                nekoAnimeState = nekoState;
            }
        }
    }

    //ネコのステートに応じたパターンのステートを得る
    NekoRun GetNekoState()
    {
        // Only NEKOSTATE_SLEEP maps to sleep, and every other state maps to run.
        NekoRun tmpNekoRun = NekoRun.NEKO_ALL;
        switch (nekoDataCs.nekoState)
        {
            case NekoData.NekoState.NEKOSTATE_SLEEP:
                tmpNekoRun = NekoRun.NEKO_SLEEP;
                break;
            default:
                tmpNekoRun = NekoRun.NEKO_RUN;
                break;
        }
        return tmpNekoRun;
    }

    private void NekoStrayUpdate()
    {
        switch (nekoDataCs.nekoState)
        {

            case NekoData.NekoState.NEKOSTATE_SLEEP:
                NekoSleepUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_CIRCLING:
                NekoCtrclingUpdate();
                break;
            // Getaway cats move with the circling update.
            case NekoData.NekoState.NEKOSTATE_GETAWAY:
                NekoCtrclingUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_PLUNGING:
                NekoPlungingUpdate();
                break;

            default:
                Debug.Log("error cs NekoFollowing");
                break;
        }
    }

    private void NekoSleepUpdate()
    {
        rigidbody2DCs.velocity = Vector3.zero;
    }

    //近すぎる時やアイテムを投げられた時にくるネコ状態
    private void NekoCtrclingUpdate()
    {
        
        // The target point is the world origin, so circling cats curve back toward (0,0).
        StorageX = 0 - gameObject.transform.position.x;
        StorageY = 0 - gameObject.transform.position.y;

        //　初回の角度取得
        if (FirstAngle)
        {
            // The integer Random.Range excludes its max, so each component is -1, 0 or 1. A (0,0)
            // result makes Atan2 return 0, which faces right.
            direction = new Vector2(Random.Range(-1, 2), Random.Range(-1, 2));
            FirstAngle = false;
        }

        // ネコの向き
        float targetAngle = Mathf.Atan2(StorageY, StorageX);

        //　ベクトルに変換
        float angle = Mathf.Atan2(direction.y, direction.x);

        //反対の角度のベクトルをnearAngleに変換
        float nearAngle = ConvertAngleToNear(angle, targetAngle);

        //　狙ってるところに向かって回転
        float newTarget = Follow(angle, nearAngle, 3 * Mathf.Deg2Rad * Time.deltaTime);

        // 反射処理
        if(ObstacleHitflag)
        {
            // While ObstacleHitflag is set, this frame keeps direction as it is instead of
            // steering. The flag is consumed, so only one frame is skipped.
            ObstacleHitflag = false;
            
        }
        else
        {
            // The turn rate is 3° per second.
            direction = new Vector2(Mathf.Cos(newTarget), Mathf.Sin(newTarget)).normalized;
        }
        
        Vector2 shakeMove = new Vector2(0, 0);
        direction += shakeMove;

        //プール生成位置以外の処理
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            //　右の画面端にきたら反転右用
            if (gameObject.transform.position.x >= 11)
            {
                // x is clamped to ±11 and reversed, and y likewise to ±8 below, so a cat past an
                // edge turns back once instead of flipping every frame.
                Vector3 hikaku = new Vector3( 11 , gameObject.transform.position.y , gameObject.transform.position.z);
                gameObject.transform.position = hikaku;
                direction.x = -direction.x;
            }
            //　左の画面端にきたら反転左用
            if (gameObject.transform.position.x <= -11)
            {
                Vector3 hikaku = new Vector3( -11 , gameObject.transform.position.y , gameObject.transform.position.z);
                gameObject.transform.position = hikaku;
                direction.x = -direction.x;
            }

            //　上と下の画面端にきたら反転
            if (gameObject.transform.position.y > 8 || gameObject.transform.position.y < -8)
            {
                Vector3 hikaku = new Vector3( gameObject.transform.position.x , Mathf.Clamp(gameObject.transform.position.y, -8, 8) , gameObject.transform.position.z);
                gameObject.transform.position = hikaku;
                direction.y = -direction.y;
            }
        }

        //向きによるスプライトの反転
        Vector3 newScale = transform.localScale;
        // Only the sign of scale.x changes and its size is kept: scale.x -2 with direction.x 0.5
        // becomes 2.
        if (direction.x >= 0)
        {
            if(newScale.x > 0)
            {
                newScale.x *= 1;
            }
            else
            {
                newScale.x *= -1;
            }
            
            transform.localScale = newScale;
        }
        else
        {
            if(newScale.x > 0)
            {
                newScale.x *= -1;
            }
            else
            {
                newScale.x *= 1;
            }
            
            transform.localScale = newScale;
        }


        //　ベクトル演算で位置補正
        rigidbody2DCs.velocity = direction * FrendNekoSpeed * variableSpeed;
    }

    /// <summary>
    /// Alternates by PlungingGetawayfrag between fleeing the player and heading to the origin. With
    /// the flag set, the heading turns up to GetawayAngleSpeed degrees per frame and the flee
    /// target refreshes every GetawayTimeLimit seconds. Without it, the turn is that many degrees
    /// per second.
    /// </summary>
    private void NekoGetawayUpdate()
    {
        if(PlungingGetawayfrag)
        {
            timeleft -= Time.deltaTime;

            if (timeleft <= 0)
            {
                timeleft = GetawayTimeLimit;

                // プレーヤーネコから離れる方向
                StorageX = gameObject.transform.position.x - PlayerNekoObj.transform.position.x;
                StorageY = gameObject.transform.position.y - PlayerNekoObj.transform.position.y;
            }
        }
        else
        {
            // Keeping timeleft full while the flag is off delays the first flee retarget by
            // GetawayTimeLimit after the flag turns on.
            timeleft = GetawayTimeLimit;

            StorageX = 0 - gameObject.transform.position.x;
            StorageY = 0 - gameObject.transform.position.y;
        }

        //　初回の角度取得
        if (FirstAngle)
        {
            // Integer Random.Range(-1, 1) yields -1 or 0 for each component.
            direction = new Vector2(Random.Range(-1, 1), Random.Range(-1, 1));
            FirstAngle = false;
        }

        //　ネコの向き
        float targetAngle = Mathf.Atan2(StorageY, StorageX);

        //　ベクトルに変換
        float angle = Mathf.Atan2(direction.y, direction.x);
        //反対の角度のベクトルをnearAngleに変換
        float nearAngle = ConvertAngleToNear(angle, targetAngle);

        //　狙ってるところに向かって回転
        float newTarget;

        if(PlungingGetawayfrag)
        {
            newTarget = Follow(angle, nearAngle, Mathf.Deg2Rad * GetawayAngleSpeed);
        }
        else
        {
            newTarget = Follow(angle, nearAngle, Mathf.Deg2Rad * GetawayAngleSpeed * Time.deltaTime );
        }

        direction = new Vector2(Mathf.Cos(newTarget), Mathf.Sin(newTarget)).normalized;

        //向きによるスプライトの反転
        Vector3 newScale = transform.localScale;
        if (direction.x >= 0)
        {
            newScale.x = 1;
            transform.localScale = newScale;
        }
        else
        {
            newScale.x = -1;
            transform.localScale = newScale;
        }


        //プールの際はスピードを通常の逃走ネコに合わせる
        if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
        {
            rigidbody2DCs.velocity = direction * FrendNekoSpeed * variableSpeed;
        }
        else
        {
            rigidbody2DCs.velocity = direction * FrendNekoSpeed * variableSpeed;
        }
    }

    //特攻する処理
    private void NekoPlungingUpdate()
    {
        // With PlungingGetawayfrag set, the cat aims at the player cat at FrendNekoSpeed + 2 (5.25
        // by default), refreshing the aim every PlungingTimeLimit seconds. Otherwise it heads for
        // the origin at FrendNekoSpeed.
        if(PlungingGetawayfrag)//目的地に行ってなる状態のフラグ
        {
            timeleft -= Time.deltaTime;//スパンごとに更新するための処理

            if (timeleft <= 0)
            {
                timeleft = PlungingTimeLimit;

                //　ネコが着弾地点を追いかける処理
                StorageX = PlayerNekoObj.transform.position.x - gameObject.transform.position.x;
                StorageY = PlayerNekoObj.transform.position.y - gameObject.transform.position.y;
                //　少し加速
                NekoSpeed = FrendNekoSpeed + 2;
            }
        }
        else
        {
            // Because timeleft is refilled while the flag is off, the first aim at the player
            // comes 0.2 s after the flag turns on. Until then the cat keeps the old speed.
            timeleft = PlungingTimeLimit;

            //　着弾地点の情報を見てたらどこかに行っちゃったから止める処理
            StorageX = 0 - gameObject.transform.position.x;
            StorageY = 0 - gameObject.transform.position.y;

            //　スピードを元に戻す処理
            NekoSpeed = FrendNekoSpeed;
        }

        //　初回の角度取得
        if (FirstAngle)
        {
            direction = new Vector2(Random.Range(-1, 2), Random.Range(-1, 2));
            FirstAngle = false;
        }

        //　逃走ネコの向き
        float targetAngle = Mathf.Atan2(StorageY, StorageX);

        //　ベクトルに変換
        float angle = Mathf.Atan2(direction.y, direction.x);

        //反対の角度のベクトルをnearAngleに変換
        float nearAngle = ConvertAngleToNear(angle, targetAngle);

        //　狙ってるところに向かって回転
        float newTarget;

        if(PlungingGetawayfrag)
        {
            // The per-frame turn limit decays by half its value per second of frame time. At 60
            // fps each frame keeps 1 - 1/120 of it, so 10 falls to about 6 after one second. The
            // clamp to 0 only triggers on a frame of 2 s or longer.
            PlungingAngleSpeed -= Time.deltaTime * (PlungingAngleSpeed / 2);

            if(PlungingAngleSpeed <= 0)
            {
                PlungingAngleSpeed = 0;
            }
            newTarget = Follow(angle, nearAngle, Mathf.Deg2Rad * PlungingAngleSpeed);
        }
        else
        {
            // While the flag is off, the limit is reset to 10 degrees per second. The decay above
            // therefore starts from 10, not the initial 40, unless the flag was set from the first
            // frame.
            PlungingAngleSpeed = 10;
            newTarget = Follow(angle, nearAngle, Mathf.Deg2Rad * PlungingAngleSpeed * Time.deltaTime );
        }

        direction = new Vector2(Mathf.Cos(newTarget), Mathf.Sin(newTarget)).normalized;

        //向きによるスプライトの反転
        Vector3 newScale = transform.localScale;
        if (direction.x >= 0)
        {
            newScale.x = 1;
            transform.localScale = newScale;
        }
        else
        {
            newScale.x = -1;
            transform.localScale = newScale;
        }

        //　ベクトル演算で位置補正
        rigidbody2DCs.velocity = direction * NekoSpeed * variableSpeed;
    }

    void OnPlunging()
    {

    }
}
