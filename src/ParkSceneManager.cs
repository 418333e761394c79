/*
 * Runs the park scene: four areas laid out as a two-by-two grid that the park RectTransform slides
 * between, plus the toy slots placed in them and an overview mode. Start loads saved toys,
 * subscribes to touch events and starts an endless coroutine. Each frame it advances any running
 * slide and, when no panel is open, checks for toy taps. A drag or an arrow button picks a
 * direction, updates parkNum and sets IsMove; MovePark then finishes the slide and restores the
 * arrows through CheckArrow. DeleteUICanvas toggles overview mode, which hides the UI, spawns cats
 * and activates the touch handler object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkSceneManager : MonoBehaviour {

    /// <summary>
    /// Shared instance read through instance; set by the first ParkSceneManager to run Start.
    /// </summary>
    static ParkSceneManager _instance = null;
    public static ParkSceneManager instance
    {
        get { return _instance; }
    }

    [SerializeField]
    private MiddlePanelMaker MiddlePanelMaker;
    [SerializeField]
    private PanelMaker PanelMaker;

    /// <summary>
    /// Grid layout implied by the transitions in OnDrag and PushArrow: PARK_1 and PARK_3 form the
    /// bottom row, PARK_2 and PARK_4 the top row, with PARK_1 and PARK_2 on the left. The order
    /// also indexes SignBoardImage.
    /// </summary>
    public enum PARKNUM
    {
        PARK_1,
        PARK_2,
        PARK_3,
        PARK_4
    }

    /// <summary>
    /// Area currently shown or being slid to; starts at PARK_1, the enum default. It changes as
    /// soon as a move starts, not when the slide ends.
    /// </summary>
    private PARKNUM parkNum;

    [SerializeField]
    private RectTransform park;

    [SerializeField]
    private RectTransform[] parks;

    /// <summary>
    /// Values are also the ints passed to PushArrow: 0 RIGHT, 1 LEFT, 2 TOP, 3 BUTTOM, 4 NONE.
    /// </summary>
    enum MOVEDIRECTION
    {
        RIGHT,
        LEFT,
        TOP,
        BUTTOM,
        NONE
    }

    private MOVEDIRECTION direc = MOVEDIRECTION.NONE;
    /// <summary>
    /// Local positions of the area RectTransforms cached in Start; MovePark reads entries 0, 1 and
    /// 2 to build slide targets.
    /// </summary>
    private Vector3[] movePos = new Vector3[4];
    /// <summary>
    /// Position of park when the current slide began, used as the fixed start of the interpolation.
    /// </summary>
    private Vector3 startPos;
    /// <summary>
    /// Slide progress from 0 to 1; reset to 0 when a slide completes.
    /// </summary>
    private float moveNowtime = 0f;

    public bool IsMove
    {
        get;
        private set;
    }

    /// <summary>
    /// Starts false, so a drag only moves the park after a press has ended once. Becomes true on
    /// every press end and false whenever a move begins, which limits a press to one slide.
    /// </summary>
    public bool CanDrag
    {
        get;
        private set;
    }

    [SerializeField]
    private GameObject Signboard;

    [SerializeField]
    private Sprite[] SignBoardImage;

    [SerializeField]
    private GameObject headerBase;

    [SerializeField]
    private GameObject Recommend;

    [SerializeField]
    private GameObject OptionButtom;

    [SerializeField]
    private GameObject Stamina;

    [SerializeField]
    private GameObject Fish;

    [SerializeField]
    private GameObject Nyantike;

    [SerializeField]
    private GameObject touchEventHandler;

    public float fadetime;



    /// <summary>
    /// Progress added per Loop frame: 1 / 0.025 = 40 frames for a full slide, regardless of frame
    /// duration.
    /// </summary>
    private float speed = 0.025f;
    public enum PARKSTATE
    {
        PARK,
        TOY
    }

    /// <summary>
    /// PARK lets Loop slide the park and handle toy taps; TOY pauses both.
    /// </summary>
    public PARKSTATE nowParkState
    {
        get;
        private set;
    }

    [SerializeField]
    private GameObject ParkButtom;
    [SerializeField]
    private GameObject MainButtom;
    [SerializeField]
    private GameObject ToyButtom;
    [SerializeField]
    private GameObject ChoseButtom;
    [SerializeField]
    private GameObject BillingButtom;


    [SerializeField]
    private GameObject UpButton;
    [SerializeField]
    private GameObject UnderButton;
    [SerializeField]
    private GameObject RightButton;
    [SerializeField]
    private GameObject LeftButton;
    [SerializeField]
    private GameObject HeaderBackButtom;
    [SerializeField]
    private GameObject nekoSelectPanel;

    [SerializeField]
    private GameObject mainCamera;

    [SerializeField]
    private GameObject[] toys;


    /// <summary>
    /// True while overview mode from DeleteUICanvas is on; blocks toy taps and keeps MovePark from
    /// restoring the arrows.
    /// </summary>
    private bool IsOverLooking = false;

    [SerializeField]
    private GameObject overLookObj;

    [SerializeField]
    private GameObject overLookingLogo;


    [SerializeField]
    private GameObject pool;

    /// <summary>
    /// Handle of the endless Loop coroutine started in Start.
    /// </summary>
    private IEnumerator loop;
    //------------------------
    //おもちゃ配置用
    //------------------------
    public const string PARK_TOYS = "ParkToys";

    //-------------------
    //おもちゃ
    //-------------------
    [SerializeField]
    private GameObject ToySelectPanel;

    [HideInInspector]
    //おもちゃ編集用ボタン
    public GameObject SelectToyObj;

    //おもちゃの上限
    [HideInInspector]
    public int ToyMax = 16;

    // Use this for initialization
    void Start () {
        // Only the first instance claims the shared slot; a later one destroys its game object.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // parks must hold no more than four entries, since movePos has four slots.
        for (int i = 0; i < parks.Length; i++)
            movePos[i] = parks[i].localPosition;

        nowParkState = PARKSTATE.PARK;

        IsMove = false;

        loop = Loop();
        StartCoroutine(loop);

        //UI設定
        headerBase.GetComponent<Image>().enabled = true;
        OptionButtom.SetActive(true);
        Stamina.SetActive(true);
        Fish.SetActive(true);
        Nyantike.SetActive(true);

        UpButton.SetActive(true);
        UnderButton.SetActive(false);
        RightButton.SetActive(true);
        LeftButton.SetActive(false);

        foreach(GameObject toy in toys)
        {
            // For a slot object named "Toy3" the key is "ParkToys" + "Toy3"; a stored 0 means the
            // slot is empty and is skipped.
            int num = SaveData.instance.LoadInt(PARK_TOYS+toy.name);
            if(num != 0)
            {
                // SelectToyObj must point at this slot first, because ChangeSelectObjSize resizes
                // and fills whatever SelectToyObj holds.
                SelectToyObj = toy;
                ToyData data = ToyDataManager.instance.GetToyData((ToyData.ToyID)num);
                toy.GetComponent<ToyData>().Copy(data);
                ChangeSelectObjSize(data);
            }
        }
        // Press, release and drag events from the touch handler feed OnBeginPress, OnEndPress and
        // OnDrag, which choose the slide direction.
        TouchEventHandler touchEvent = SingletonMonoBehaviour<TouchEventHandler>.Instance;
        touchEvent.onBeginPress += OnBeginPress;
        touchEvent.onEndPress += OnEndPress;
        touchEvent.onDrag += OnDrag;

        //タッチイベントハンドラーの解除
        touchEventHandler.SetActive(false);
    }

    /// <summary>
    /// Parkを動かす
    /// </summary>
    public void MovePark()
    {
        // もしフラグが立ったら
        if (IsMove)
        {
            //上
            if (direc == MOVEDIRECTION.TOP)
            {
                Debug.Log("上移動ナウ");
                // Progress is clamped at 1 so the final Lerp lands exactly on the target and the
                // completion check below fires.
                moveNowtime += speed;
                if (moveNowtime >= 1)
                    moveNowtime = 1;

                // Moving up targets the negated y of area 1, keeping the current x so only the
                // vertical coordinate changes.
                var targetPos = new Vector3(park.localPosition.x, -this.movePos[1].y, park.localPosition.z);


                // Interpolates from the fixed startPos, not the current position, so with speed
                // 0.025 the park is a quarter of the way after 10 frames.
                park.localPosition = Vector3.Lerp(startPos, targetPos, moveNowtime);
                if (moveNowtime >= 1)
                {
                    // もし移動し終わったらやめる
                    IsMove = false;
                    moveNowtime = 0;
                    // In overview mode the arrows stay hidden after a slide; leaving overview
                    // calls CheckArrow instead.
                    if(!IsOverLooking)
                        CheckArrow();
                }

            }

            //下
            if (direc == MOVEDIRECTION.BUTTOM)
            {
                Debug.Log("下移動ナウ");
                moveNowtime += speed;
                if (moveNowtime >= 1)
                    moveNowtime = 1;

                // Moving down returns to area 0's y, unnegated.
                var targetPos = new Vector3(park.localPosition.x, this.movePos[0].y, park.localPosition.z);


                park.localPosition = Vector3.Lerp(startPos, targetPos, moveNowtime);
                if (moveNowtime >= 1)
                {
                    // もし移動し終わったらやめる
                    IsMove = false;
                    moveNowtime = 0;
                    if (!IsOverLooking)
                        CheckArrow();
                }

            }

            //右
            if(direc == MOVEDIRECTION.RIGHT)
            {
                Debug.Log("右移動ナウ");
                moveNowtime += speed;
                if (moveNowtime >= 1)
                    moveNowtime = 1;

                // Moving right targets the negated x of area 2, keeping the current y.
                var targetPos = new Vector3(-this.movePos[2].x, park.localPosition.y, park.localPosition.z);

                park.localPosition = Vector3.Lerp(startPos, targetPos, moveNowtime);
                if (moveNowtime >= 1)
                {
                    IsMove = false;
                    moveNowtime = 0;
                    if (!IsOverLooking)
                        CheckArrow();
                }
                    
            }
            // もし左なら
            if (direc == MOVEDIRECTION.LEFT)
            {
                Debug.Log("左移動ナウ");
                moveNowtime += speed;
                if (moveNowtime >= 1)
                    moveNowtime = 1;

                // Moving left returns to area 0's x, unnegated.
                var targetPos = new Vector3(this.movePos[0].x, park.localPosition.y, park.localPosition.z);

                park.localPosition = Vector3.Lerp(startPos, targetPos, moveNowtime);
                if (moveNowtime >= 1)
                {
                    // もし移動し終わったらやめる
                    IsMove = false;
                    moveNowtime = 0;
                    if (!IsOverLooking)
                        CheckArrow();
                }

            }
        }
    }

    /// <summary>
    /// おもちゃを操作できる
   　/// </summary>
    public void TouchToy()
    {
        // Only called from Loop while in PARK state with no panel open.
        foreach(GameObject toy in toys)
        {
            // A running slide, overview mode or an active fade stops the whole scan, so no toy can
            // be picked during them.
            if(IsMove || IsOverLooking)
            {
                break;
            }
            if (FadeManager.instance.IsFade)
            {
                break;
            }
            // A touched toy becomes SelectToyObj and opens its edit panel; the arrows are hidden
            // until BackButtom closes the panel and calls CheckArrow.
            if (TouchManager.IsTouchObject(toy))
            {
                SelectToyObj = toy;
                CreateToySelectPanel();
                UpButton.SetActive(false);
                UnderButton.SetActive(false);
                RightButton.SetActive(false);
                LeftButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs once per frame forever; the leading yield means the first pass happens one frame after
    /// Start.
    /// </summary>
    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;
            switch (nowParkState)
            {
                case PARKSTATE.PARK:
                    MovePark();
                    // An open panel from either maker still lets a slide finish but stops toy taps
                    // under it.
                    if(MiddlePanelMaker.CheckPanel()||PanelMaker.CheckPanel())
                    {
                        break;
                    }
                    TouchToy();
                    break;
                case PARKSTATE.TOY:
                    break;
            }
            // Pins pool to the origin every frame, in both states.
            pool.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Shows only the arrows with a neighbouring area, e.g. PARK_1 shows up and right, PARK_4 down
    /// and left.
    /// </summary>
    public void CheckArrow()
    {
        if(parkNum == PARKNUM.PARK_1)
        {
            UpButton.SetActive(true);
            UnderButton.SetActive(false);
            RightButton.SetActive(true);
            LeftButton.SetActive(false);
        }

        if (parkNum == PARKNUM.PARK_2)
        {
            UpButton.SetActive(false);
            UnderButton.SetActive(true);
            RightButton.SetActive(true);
            LeftButton.SetActive(false);
        }
        if(parkNum == PARKNUM.PARK_3)
        {
            UpButton.SetActive(true);
            UnderButton.SetActive(false);
            RightButton.SetActive(false);
            LeftButton.SetActive(true);
        }
        if(parkNum == PARKNUM.PARK_4)
        {
            UpButton.SetActive(false);
            UnderButton.SetActive(true);
            RightButton.SetActive(false);
            LeftButton.SetActive(true);
        }
    }

	/// <summary>
	/// Ons the begin press.
	/// </summary>
	public void OnBeginPress()
    {
        // A press during a slide keeps the running direction, since MovePark still reads direc.
        if (IsMove){
            return;
        }
        // 押し始め時にdirを初期化
        direc = MOVEDIRECTION.NONE;
    }

    /// <summary>
    /// Ons the end press.
    /// </summary>
    public void OnEndPress()
    {
        // Re-arms dragging, so the next press can start one more slide.
        CanDrag = true;
    }

    /// <summary>
    /// Ons the drag.
    /// </summary>
    /// <param name="delta">Delta.</param>
    public void OnDrag(Vector2 delta)
    {
        // Drags are ignored during a slide and after a slide has already started in this press.
        if (IsMove || !CanDrag)
        {
            return;
        }
        
        //--------------------------
        // 上下が大きい
        //--------------------------
        if (Mathf.Abs(delta.x) <= Mathf.Abs(delta.y))
        {
            // 下へのdragかどうか
            if (delta.y > 0)
            {
                // Vertical branch: when |y| >= |x|, a positive y delta selects BUTTOM and any
                // other y selects TOP.
                direc = MOVEDIRECTION.BUTTOM;
            }
            // 上へのdragかどうか
            else
            {
                direc = MOVEDIRECTION.TOP;
            }
        }
        //--------------------------
        // 左右が大きい
        //--------------------------
        if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
        {
            // 左へのdragかどうか
            if (delta.x > 0)
            {
                // This check also runs on a tie and overwrites the vertical choice, so delta (4,
                // -4) ends as RIGHT and delta (0, 0) ends as RIGHT too. A positive x delta selects
                // LEFT.
                direc = MOVEDIRECTION.LEFT;
            }
            // 右へのdragかどうか
            else
            {
                direc = MOVEDIRECTION.RIGHT; ;
            }
        }

        // 動けるか
        if (direc != MOVEDIRECTION.NONE)
        {
            // Both branches above always set a direction, so this always starts a move; the switch
            // below cancels it when the grid has no neighbour that way.
            IsMove = true;
            CanDrag = false; //　動けるのでドラッグFalse
            startPos = park.localPosition; // カメラの位置
        }

        // Picks the destination area from the current one; e.g. on PARK_1 a TOP drag goes to
        // PARK_2 and a RIGHT drag to PARK_3.
        switch (parkNum)
        {
            case PARKNUM.PARK_1:
                if (direc == MOVEDIRECTION.TOP)
                {
                    parkNum = PARKNUM.PARK_2;
                }
                else if (direc == MOVEDIRECTION.RIGHT)
                {
                    parkNum = PARKNUM.PARK_3;
                }
                else
                {
                    // No neighbour in this direction: the move is dropped, but CanDrag stays false
                    // until the press ends. The same applies to each area below.
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_2:
                
                if (direc == MOVEDIRECTION.BUTTOM)
                {
                    parkNum = PARKNUM.PARK_1;
                }
                else if (direc == MOVEDIRECTION.RIGHT)
                {
                    parkNum = PARKNUM.PARK_4;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_3:
                if (direc == MOVEDIRECTION.TOP)
                {
                    parkNum = PARKNUM.PARK_4;
                }
                else if (direc == MOVEDIRECTION.LEFT)
                {
                    parkNum = PARKNUM.PARK_1;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_4:
                if (direc == MOVEDIRECTION.BUTTOM)
                {
                    parkNum = PARKNUM.PARK_3;
                }
                else if (direc == MOVEDIRECTION.LEFT)
                {
                    parkNum = PARKNUM.PARK_2;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
        }
    }

    /// <summary>
    /// 矢印
    /// </summary>
    /// <param name="direction"></param>
    public void PushArrow(int direction)
    {
        // Arrow button handler; the button passes a MOVEDIRECTION value as an int, e.g. 2 for TOP.
        if (IsMove)
        {
            return;
        }
        // 押した時の数値
        direc = (MOVEDIRECTION)direction;

        // 動けるか
        if (direc != MOVEDIRECTION.NONE)
        {
            // Same move start as OnDrag; it also clears CanDrag, so a later drag waits for a press
            // end.
            IsMove = true;
            CanDrag = false; //　動けるのでドラッグFalse
            startPos = park.localPosition; // カメラの位置
        }

        // Arrows stay hidden during the slide; MovePark brings them back through CheckArrow when
        // it finishes.
        DeleteArrowButton();
        // Same grid transitions as OnDrag.
        switch (parkNum)
        {
            case PARKNUM.PARK_1:
                if (direc == MOVEDIRECTION.TOP)
                {
                    parkNum = PARKNUM.PARK_2;
                }
                else if (direc == MOVEDIRECTION.RIGHT)
                {
                    parkNum = PARKNUM.PARK_3;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_2:

                if (direc == MOVEDIRECTION.BUTTOM)
                {
                    parkNum = PARKNUM.PARK_1;
                }
                else if (direc == MOVEDIRECTION.RIGHT)
                {
                    parkNum = PARKNUM.PARK_4;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_3:
                if (direc == MOVEDIRECTION.TOP)
                {
                    parkNum = PARKNUM.PARK_4;
                }
                else if (direc == MOVEDIRECTION.LEFT)
                {
                    parkNum = PARKNUM.PARK_1;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
            case PARKNUM.PARK_4:
                if (direc == MOVEDIRECTION.BUTTOM)
                {
                    parkNum = PARKNUM.PARK_3;
                }
                else if (direc == MOVEDIRECTION.LEFT)
                {
                    parkNum = PARKNUM.PARK_2;
                }
                else
                {
                    direc = MOVEDIRECTION.NONE;
                    IsMove = false;
                }
                break;
        }
        // Unlike OnDrag, an arrow press updates the signboard at once to the destination area;
        // SignBoardImage needs one sprite per PARKNUM value in enum order.
        Signboard.GetComponent<Image>().sprite = SignBoardImage[(int)parkNum];
    }

    public void CreateSelectNekoPanel()
    {
        // Ignored during a fade.
        if (FadeManager.instance.IsFade)
        {
            return;
        }
        // Switching to TOY stops Loop from sliding the park or reading toy taps while the cat
        // selection panel is open.
        nowParkState = PARKSTATE.TOY;

        // Creates the panel through PanelMaker, which BackButtom checks before MiddlePanelMaker
        // when closing panels.
        GameObject panel = this.PanelMaker.CreatePanel(nekoSelectPanel, Vector2.zero);
        NekoDictionary nekoDictionary = panel.GetComponent<NekoDictionary>();
        nekoDictionary.SetUp();
        UpButton.SetActive(false);
        UnderButton.SetActive(false);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
        AudioManager.instance.PlaySE("01_decision");
    }

    public void ChangeToy()
    {
        // Fades using the inspector value fadetime, then shows the header UI and the park and
        // choose buttons.
        FadeManager.instance.BlackFadeStart(fadetime, Fade.FADE_TYPE.FADE_IN);
        Signboard.GetComponent<Image>().sprite = SignBoardImage[(int)parkNum];
        headerBase.GetComponent<Image>().enabled = true;
        OptionButtom.SetActive(true);
        Stamina.SetActive(true);
        Fish.SetActive(true);
        Nyantike.SetActive(true);
        MainButtom.SetActive(false);
        ToyButtom.SetActive(false);
        ParkButtom.SetActive(true);
        ChoseButtom.SetActive(true);
        // Leaves the park paused in TOY state until ChangePark sets PARK again.
        nowParkState = PARKSTATE.TOY;
    }

    public void ChangeMain()
    {
        // At tutorial stage 13 this advances to 14 and loads the tutorial main scene instead of
        // the normal one.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_13)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_14;
            GameManager.instance.ChangeScene("TutorialMain");
        }
        else
        {

            GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
            GameManager.instance.ChangeScene("Main");
        }
        // The sound is requested after the scene change call in both branches.
        AudioManager.instance.PlaySE("01_decision");
    }

    public void ChageBilling()
    {
        // At tutorial stage 10 this advances to 11 and loads the tutorial capsule scene; otherwise
        // it loads the normal one.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_10)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_11;
            GameManager.instance.ChangeScene("TutorialPlaythingCapsule");
        }
        else
        {
            GameManager.instance.ChangeScene("PlaythingCapsule");
        }
        AudioManager.instance.PlaySE("01_decision");
    }

    public void ChangePark()
    {
        // Returns from TOY state: fades, refreshes the signboard and arrows for the current area,
        // then resumes sliding and toy taps.
        FadeManager.instance.BlackFadeStart(fadetime, Fade.FADE_TYPE.FADE_IN);
        Signboard.GetComponent<Image>().sprite = SignBoardImage[(int)parkNum];
        CheckArrow();
        nowParkState = PARKSTATE.PARK;
    }
    public void BackButtom()
    {
        AudioManager.instance.PlaySE("03_cancell");
        // 画面が通念
        if (nowParkState == PARKSTATE.PARK)
        {
            // In PARK state the PanelMaker panel is closed first; only when none is open is the
            // middle panel closed, and only when neither exists does back leave for the main
            // scene.
            if (PanelMaker.CheckPanel())
            {
                PanelMaker.PushBackButton();
                return;
            }
            else if (this.MiddlePanelMaker.CheckPanel())
            {
                // Closing the toy panel restores the arrows hidden by TouchToy and hides a banner
                // ad if one is showing.
                this.MiddlePanelMaker.PushBackButton();
                CheckArrow();
                if (AdfurikunManager.instance.isShowBanner)
                {
                    AdfurikunManager.instance.ShowBannerAd(false);
                }
                // CreateToySelectPanel sets FadeSet, so closing the toy panel here starts a fade.
                if(FadeManager.instance.FadeSet)
                {
                    FadeManager.instance.BlackFadeStart(1, Fade.FADE_TYPE.FADE_IN);
                }
                return;
            }
            else
            {
                // With no panel open, back in PARK state leaves for the main scene.
                GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
                GameManager.instance.ChangeScene("Main");
            }            
        }

        // In TOY state back only closes panels, with no scene change and no fade; the state stays
        // TOY.
        if (nowParkState == PARKSTATE.TOY)
        {
            if (PanelMaker.CheckPanel())
            {
                PanelMaker.PushBackButton();
            }
            else if (this.MiddlePanelMaker.CheckPanel())
            {
                this.MiddlePanelMaker.PushBackButton();
                CheckArrow();
                if(AdfurikunManager.instance.isShowBanner)
                {
                    AdfurikunManager.instance.ShowBannerAd(false);
                }
            }
        }
    }

    public void DeleteArrowButton()
    {
        UpButton.SetActive(false);
        UnderButton.SetActive(false);
        RightButton.SetActive(false);
        LeftButton.SetActive(false);
    }


    public void CreateToySelectPanel()
    {

        // The toy panel goes through MiddlePanelMaker, so BackButtom closes it only after any
        // PanelMaker panel.
        GameObject middlePanel = this.MiddlePanelMaker.CreatePanel(ToySelectPanel, Vector2.zero);

        ToyDictionary toyDictionary = middlePanel.GetComponent<ToyDictionary>();
        toyDictionary.SetUp();

        AudioManager.instance.PlaySE("01_decision");

        // Marks that a fade should follow when BackButtom closes this panel.
        FadeManager.instance.FadeSet = true;
    }

    public void ChangeSelectObjSize(ToyData data)
    {
        //おもちゃ編集用UIにサイズ適用
        switch(data.toySize)
        {
            // The child named "Image" is sized by toy size: S 40, M 80, L 200 on each side; any
            // other size keeps its current size.
            case ToyData.Size.SIZE_S:
                SelectToyObj.transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector3(40f, 40f, 0f);
                break;
            case ToyData.Size.SIZE_M:
                SelectToyObj.transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector3(80f, 80f, 0f);
                break;
            case ToyData.Size.SIZE_L:
                SelectToyObj.transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector3(200f, 200f, 0f);
                break;
        }
        // The slot's ToyData is overwritten whether or not the size matched a case.
        SelectToyObj.GetComponent<ToyData>().Copy(data);
    }

    //おもちゃ片付け
    public void SelectObjPutAway(Sprite NoneImage)
    {
        // Empties the selected slot by setting its toy id to TOY_NONE and showing the given
        // sprite.
        SelectToyObj.GetComponent<ToyData>().toyID = ToyData.ToyID.TOY_NONE;
        SelectToyObj.GetComponent<ToyData>().toyimage.sprite = NoneImage;
    }

    public void DeleteUICanvas()
    {
        // Ignored during a fade, so overview mode cannot toggle mid-fade.
        if (FadeManager.instance.IsFade)
        {
            return;
        }
        // Each call flips overview mode: the first branch enters it, the second leaves it.
        if(!IsOverLooking)
        {
            // Entering overview loads the park's cat list and spawns the cats; leaving destroys
            // them.
            MainNekoFactory mainNekoFactory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
            mainNekoFactory.LoadParkNekoList();
            mainNekoFactory.CreateNeko();

            headerBase.GetComponent<Image>().enabled = false;
            OptionButtom.SetActive(false);
            Stamina.SetActive(false);
            Fish.SetActive(false);
            Nyantike.SetActive(false);

            ParkButtom.SetActive(false);
            ChoseButtom.SetActive(false);
            MainButtom.SetActive(false);
            BillingButtom.SetActive(false);
            HeaderBackButtom.SetActive(false);

            // Set before the rest of the switch; from here TouchToy stops and slides finished in
            // overview keep the arrows hidden.
            IsOverLooking = true;

            UpButton.SetActive(false);
            UnderButton.SetActive(false);
            LeftButton.SetActive(false);
            RightButton.SetActive(false);

            // The signboard is hidden while in overview and refreshed when overview ends, because
            // slides there do not update it.
            Signboard.SetActive(false);

            //タッチイベントハンドラーを有効にする
            touchEventHandler.SetActive(true);

            overLookObj.SetActive(false);
            overLookingLogo.SetActive(true);

            // Each toy slot must have a child named "SetMark" with an Image; the marks are hidden
            // in overview and shown again on leaving it.
            foreach(GameObject toy in toys)
            {
                Image setMarkImage = toy.transform.Find("SetMark").GetComponent<Image>();
                setMarkImage.enabled = false;
            }

            // Both branches fade with a duration argument of 1 rather than fadetime.
            FadeManager.instance.BlackFadeStart(1, Fade.FADE_TYPE.FADE_IN);
            AudioManager.instance.PlaySE("01_decision");
        }
        else
        {
            MainNekoFactory mainNekoFactory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
            mainNekoFactory.DestroyNeko();

            headerBase.GetComponent<Image>().enabled = true;
            OptionButtom.SetActive(true);
            Stamina.SetActive(true);
            Fish.SetActive(true);
            Nyantike.SetActive(true);

            // ParkButtom stays hidden on leaving overview, while the choose, main, billing and
            // back buttons come back.
            ParkButtom.SetActive(false);
            ChoseButtom.SetActive(true);
            MainButtom.SetActive(true);
            BillingButtom.SetActive(true);
            HeaderBackButtom.SetActive(true);

            Signboard.SetActive(true);
            // Swipes in overview mode change the area without touching the signboard.
            Signboard.GetComponent<Image>().sprite = SignBoardImage[(int)parkNum];

            // Clearing the flag re-enables toy taps in Loop.
            IsOverLooking = false;

            //タッチイベントハンドラーを解除する
            touchEventHandler.SetActive(false);

            overLookObj.SetActive(true);
            overLookingLogo.SetActive(false);

            // The area may have changed during overview, so the arrows are rebuilt for the current
            // parkNum.
            CheckArrow();

            foreach (GameObject toy in toys)
            {
                Image setMarkImage = toy.transform.Find("SetMark").GetComponent<Image>();
                setMarkImage.enabled = true;
            }

            FadeManager.instance.BlackFadeStart(1, Fade.FADE_TYPE.FADE_IN);
            AudioManager.instance.PlaySE("03_cancell");
        }
    }
}
