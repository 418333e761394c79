/*
 * Sets up and drives the main screen. Start runs SetUp, which loads the player's cat into the
 * scene and loads login information. Outside the first start-up, SetUp also prepares daily and
 * weekly missions, the background for the login time zone, and the login bonus or news; after it,
 * Start begins a fade in. Update brings back the hidden button canvas on a press, opens the login
 * bonus panel while the scene state asks for it, and drives the first tutorial step. Each public
 * Create method opens one panel through MiddlePanelMaker and does nothing while FadeManager
 * reports a fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainSceneManager : MonoBehaviour
{
    //! ボタンを保持しているオブジェクト
    [SerializeField]
    private MiddlePanelMaker MiddlePanelMaker;
    //遷移用ボタンのパネル
    [SerializeField]
    private PanelMaker PanelMaker;
    //外枠ボタンリスト
    [SerializeField]
    private GameObject buttonList;

    //! ネコ図鑑パネル
    [SerializeField]
    private GameObject nekoDictionaryPanel;
    //! AndroidInfoパネル
    [SerializeField]
    private GameObject AndroidInfoPanel;
    //! IOSInfoパネル
    [SerializeField]
    private GameObject iOSInfoPanel;
    //! プレゼントパネル
    [SerializeField]
    private GameObject PresentPanel;
    //! ツイッターランキングパネル
    [SerializeField]
    private GameObject TwitterRankingPanel;
    //! ミッションパネル
    [SerializeField]
    private GameObject MissonPanel;
    //!　レディーパネル
    [SerializeField]
    private GameObject ReadyPanel;
    //! ボタン等のキャンバス
    [SerializeField]
    private GameObject UIcan;
    //! ログインボーナスパネル
    [SerializeField]
    private GameObject LoginBonusPanel;
    //! ログインニュースパネル
    [SerializeField]
    private GameObject LoginNewsPanel;
    //! 背景
    [SerializeField]
    private GameObject BgImage;
    //! ドカン　
    [SerializeField]
    private GameObject dokan;
    //! 背景画像
    [SerializeField]
    private Sprite[] bg_sprite;
    //! ドカンの画像
    [SerializeField]
    private Sprite[] donkan_sprite;
    /// <summary>
    /// Duration passed to BlackFadeStart for the opening fade in.
    /// </summary>
    [SerializeField]
    private float fadetime;
    //ツイッターランキングのプレートよう
    [SerializeField]
    private GameObject TwitterRankingPlate;

    IEnumerator loop;

    // Use this for initialization
    void Start()
    {
        // SetUp runs first, so the scene state and images are in place before the fade in starts.
        SetUp();
        FadeManager.instance.BlackFadeStart(fadetime, Fade.FADE_TYPE.FADE_IN);
    }

    /// <summary>
    /// Index 0, 1 and 2 of bg_sprite and donkan_sprite are daytime, morning and night, so both
    /// arrays need at least three entries; other time zones change nothing.
    /// </summary>
    public void ChangeImage()
    {
        if (GameManager.instance.ApplicationData.loginTimeZone == ApplicationData.LOGINTIME.DAYTIME)
        {
            BgImage.GetComponent<Image>().sprite = bg_sprite[0];
            dokan.GetComponent<SpriteRenderer>().sprite = donkan_sprite[0];
        }
        if (GameManager.instance.ApplicationData.loginTimeZone == ApplicationData.LOGINTIME.MORNING)
        {
            BgImage.GetComponent<Image>().sprite = bg_sprite[1];
            dokan.GetComponent<SpriteRenderer>().sprite = donkan_sprite[1];
        }
        if (GameManager.instance.ApplicationData.loginTimeZone == ApplicationData.LOGINTIME.NIGHT)
        {
            BgImage.GetComponent<Image>().sprite = bg_sprite[2];
            dokan.GetComponent<SpriteRenderer>().sprite = donkan_sprite[2];
        }
    }

    private void SetUp()
    {
        // Both branches start with the same steps. The object named MainPlayerNeko takes the
        // nekoId of the cat stored in PlayerDataManager, login info is loaded, and MainNekoFactory
        // rebuilds that cat. Objects named MainPlayerNeko and MainNekoFactory, plus a child named
        // NekoAnimator, must exist.
        if (GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            GameObject PlayerNeko = GameObject.Find("MainPlayerNeko");
            MainNekoFactory factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
            NekoData PlayerNekodat = GameObject.Find("MainPlayerNeko").GetComponent<NekoData>();
            NekoData mainNekodat = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
            FriendNekoAnimator playerNekoAnimator = PlayerNeko.transform.Find("NekoAnimator").gameObject.GetComponent<FriendNekoAnimator>();
            PlayerNekodat.nekoId = mainNekodat.nekoId;
            GameManager.instance.ApplicationData.LoadLoginInfo();
            factory.MainNekoChange(PlayerNeko, playerNekoAnimator, PlayerNekodat.nekoId);
            // In the FIRST login state, daily missions are created anew and the saved MovieAddKey
            // count is reset to 0. In any other state, the saved daily status is loaded.
            if (GameManager.instance.loginInfo == ApplicationData.LOGINSTATE.FIRST)
            {
                DailyMissonManager.instance.InitDailymission();
                SaveData.instance.SaveInt("MovieAddKey", 0, false);
            }
            else
            {
                DailyMissonManager.instance.LoadDailyStatus();
            }

            // InitWeekly decides whether weekly missions start fresh or are restored from save.
            if (GameManager.instance.ApplicationData.InitWeekly())
            {

                WeeklyMissionManager.instance.InitWeeklyMission();
            }
            else
            {
                WeeklyMissionManager.instance.LoadWeeklyStatus();


            }
            ChangeImage();
            // When login is DONE, the main state is set and the login news panel opens only while
            // LoginNewsKey is still 0. Any other state becomes GAMESTATE_LOGINBONUS, which Update
            // turns into the login bonus panel.
            if (GameManager.instance.ApplicationData.loginInfo == ApplicationData.LOGINSTATE.DONE)
            {
                GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
                if (SaveData.instance.LoadInt("LoginNewsKey", 0, false) == 0)
                {
                    CreateLoguinNewsPanel();
                }
            }
            else
            {
                GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_LOGINBONUS;
            }
            LimitMissionManager.instance.Init();
            UsuallyMissionManager.instance.CheckGataynekoNum();
            TwitterRankingPlateChange();

        }
        else
        {
            // The first start-up skips missions, background and login panels. At TUTORIAL_1 the
            // tutorial objects start switched off and are switched back on later through
            // NextButtomActive.
            GameObject PlayerNeko = GameObject.Find("MainPlayerNeko");
            MainNekoFactory factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
            NekoData PlayerNekodat = GameObject.Find("MainPlayerNeko").GetComponent<NekoData>();
            NekoData mainNekodat = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
            FriendNekoAnimator playerNekoAnimator = PlayerNeko.transform.Find("NekoAnimator").gameObject.GetComponent<FriendNekoAnimator>();
            PlayerNekodat.nekoId = mainNekodat.nekoId;
            GameManager.instance.ApplicationData.LoadLoginInfo();
            factory.MainNekoChange(PlayerNeko, playerNekoAnimator, PlayerNekodat.nekoId);
            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_1)
            {
                TutorialManager.instance.ObjActiveOff();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_TUTORIAL)
        {
            // Outside the tutorial, a press of the primary mouse button brings back UIcan when it
            // has been hidden.
            if (UIcan.activeSelf == false && Input.GetMouseButtonDown(0))
            {
                UIcan.SetActive(true);
            }
            if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_LOGINBONUS)
            {
                // This is called every frame in that state, but CreateLoguinBounusPanel opens a
                // panel only while CheckPanel returns false.
                CreateLoguinBounusPanel();
            }
        }
        else
        {
            // In the tutorial, the first step's text appears once no fade is running and
            // PanelMaker reports no panel. The check is repeated every frame.
            if (FadeManager.instance.IsFade == false && this.PanelMaker.CheckPanel() == false)
            {
                if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_1)
                {
                    TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
                    // Invoke calls the method by name, so renaming NextButtomActive breaks this
                    // 3-second delayed call.
                    Invoke("NextButtomActive", 3.0f);
                }
            }
        }
    }

    public void NextButtomActive()
    {
        TutorialManager.instance.ObjActiveOn();
    }

    public void SetActiveButtonList(bool flag)
    {
        buttonList.SetActive(flag);
    }

    public void CreateDictionaryPanel()
    {
        // Every panel opener returns early while a fade is running, so presses during a fade are
        // ignored.
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(nekoDictionaryPanel, Vector2.zero);
        // The dictionary prefab must carry a NekoDictionary component, whose SetUp fills the new
        // panel.
        panel.GetComponent<NekoDictionary>().SetUp();

        // ネコ飛び跳ねオブジェクト削除
        MainNekoFactory mainNekoFactory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
        // The factory's cats are removed while the dictionary is shown. An object named
        // MainNekoFactory must exist.
        mainNekoFactory.DestroyNeko();
        FadeManager.instance.FadeSet = true;
        AudioManager.instance.PlaySE("01_decision", false);
    }
    public void ChangeParkScene()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }

        // The scene state is set to park before the scene change. At TUTORIAL_9 the stage advances
        // to TUTORIAL_10, and TutorialTestPark loads instead of TestPark.
        GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_PARK;
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_9)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_10;
            GameManager.instance.ChangeScene("TutorialTestPark");
        }
        else
        {
            GameManager.instance.ChangeScene("TestPark");
        }
        AudioManager.instance.PlaySE("01_decision", false);


    }

    public void CreateRedayPanel()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(ReadyPanel, Vector2.zero);
        // The ReadyPanel prefab must carry a ReadyPanel component, whose SetUp fills the new
        // panel.
        panel.GetComponent<ReadyPanel>().SetUp();
        AudioManager.instance.PlaySE("01_decision", false);
    }

    public void CreateAndroidInfoPanel()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(AndroidInfoPanel, Vector2.zero);
        AudioManager.instance.PlaySE("01_decision", false);
    }

    public void CreateiOSPanel()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(iOSInfoPanel, Vector2.zero);
        AudioManager.instance.PlaySE("01_decision", false);
    }

    public void CreatePresentPanel()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(PresentPanel, Vector2.zero);
        AudioManager.instance.PlaySE("01_decision", false);
    }

    public void CreateTwitterRankingPanel()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(TwitterRankingPanel, Vector2.zero);
        AudioManager.instance.PlaySE("01_decision", false);

    }

    public void CreateMissonPnael()
    {
        if (FadeManager.instance.IsFade == true)
        {
            return;
        }
        GameObject panel = this.MiddlePanelMaker.CreatePanel(MissonPanel, Vector2.zero);
    }

    public void CreateLoguinBounusPanel()
    {
        // The bonus panel opens only when CheckPanel reports no open panel. Update relies on this
        // so it does not stack a new panel every frame.
        if (this.MiddlePanelMaker.CheckPanel() == false)
        {
            GameObject panel = this.MiddlePanelMaker.CreatePanel(LoginBonusPanel, Vector2.zero);
        }
    }
    public void CreateLoguinNewsPanel()
    {
        // The news opens only within the season that EventManager reports. LoginNewsKey is saved
        // as SHOW_NOW before the panel is created.
        if (EventManager.instance.LoginNewsSeasonCheck())
        {
            SaveData.instance.SaveInt("LoginNewsKey", (int)LoginNewsCheck.SHOW_NOW, false);
            GameObject panel = this.MiddlePanelMaker.CreatePanel(LoginNewsPanel, Vector2.zero);
        }
    }

    public void NextButtom()
    {
        TutorialManager.instance.ChangeScene();
    }

    private void TwitterRankingPlateChange()
    {
        // EventManager fills the ranking plate object. This runs only in the non-first start-up
        // path of SetUp.
        EventManager.instance.ExcuteTwitterRanking(TwitterRankingPlate);
    }
}
