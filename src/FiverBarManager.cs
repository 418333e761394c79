/*
 * Runs the in-game fever gauge: a value from 0 to 1, mirrored in the image fill, that green cats
 * raise and yellow cats lower. UpdateFiverGauge subtracts Time.deltaTime, so it is meant to run
 * every frame. It turns an overflow into fever, then drains the gauge by 0.1 per second until the
 * fever ends. Entering and leaving fever both go through a white fade followed by a delayed
 * StartFiver. StartFiver swaps music and sprite, shifts every cat so the player sits at a fixed
 * point and back, and toggles the background objects. In the tutorial the gauge only moves on
 * stage 6.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FiverBarManager : MonoBehaviour
{
    private Image fiverImage;

    //fiver画像
    [SerializeField]
    private Sprite[] m_sprite = new Sprite[2];

    /// <summary>
    /// Number of green cats that fill an empty gauge when no skill modifiers apply; it grows by 5
    /// after each fever.
    /// </summary>
    [SerializeField]
    public int gaugeMaxNum = 20;

    [SerializeField]
    public int subtract = 1;

    /// <summary>ゲージの現在値</summary>
    public float fiverGauge;
    float subtractNalue;

    [HideInInspector]
    public float timeleft = 1.0f;

    /// <summary>ターゲット地点到達時true</summary>
    [HideInInspector]
    public bool infiver;

    /// <summary>
    /// Fixed point the player is moved to while fever lasts.
    /// </summary>
    private Vector3 FiverPos;
    /// <summary>
    /// Player position saved when fever starts and restored when it ends.
    /// </summary>
    private Vector3 PlayerOldPos;
    private GameObject PlayerNekoObj;
    private InGameManager InGameManagerCs;

    public int fiverNum;

    [SerializeField]
    private GameObject StopTime;

    //背景処理
    [SerializeField]
    private GameObject FiverBg;

    [SerializeField]
    private GameObject TimeFilter;





    //インスタンス
    private static FiverBarManager _instance = null;

    //アクセサ
    public static FiverBarManager instance { get { return _instance; } }
    public bool Infiver { get { return infiver; } set { infiver = value; } }




    #region アルゴリズム読み込み処理
    //Singltton読み込み
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
            return;
        }
        Destroy(this.gameObject);
    }
    #endregion

    private void Start()
    {
        Init();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {

        fiverImage = this.gameObject.GetComponent<Image>();
        // The chance of a head start depends on the player's cat rarity and luck level. The rate
        // per level grows with rarity and is capped. For example, a three-star cat at level 50
        // gets 50 × 0.20 = 10 percent; at level 120 it would get 24, capped to 20.
        int luckLevel = CollectNekoNumManager.instance.LoadNekoLuckLevel(PlayerDataManager.instance.neko);
        // Stays 0 for any rarity outside one to five stars.
        float probabilityNum = 0;
        NekoData data = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
        //ねこの種類でゲージ初期設定の確率が変わるようにするよ
        if (data.RarityStarNum == NPlaything.RARITY.RARITY_ONE)
        {
            probabilityNum = luckLevel * 0.1f;
            if (probabilityNum >= 10) { probabilityNum = 10; }
        }
        if (data.RarityStarNum == NPlaything.RARITY.RARITY_TWO)
        {
            probabilityNum = luckLevel * 0.15f;
            if (probabilityNum >= 15) { probabilityNum = 15; }
        }
        if (data.RarityStarNum == NPlaything.RARITY.RARITY_THREE)
        {
            probabilityNum = luckLevel * 0.20f;
            if (probabilityNum >= 20) { probabilityNum = 20; }
        }
        if (data.RarityStarNum == NPlaything.RARITY.RARITY_FOUR)
        {
            probabilityNum = luckLevel * 0.30f;
            if (probabilityNum >= 30) { probabilityNum = 30; }
        }
        if (data.RarityStarNum == NPlaything.RARITY.RARITY_FIVE)
        {
            probabilityNum = luckLevel * 0.50f;
            if (probabilityNum >= 50) { probabilityNum = 50; }
        }
        fiverGauge = 0;
        fiverImage.fillAmount = fiverGauge;
        // When ProbabilityCalclator.DetectFromPercent succeeds, the gauge starts at 0.8 instead of
        // empty.
        if (ProbabilityCalclator.DetectFromPercent(probabilityNum))
        {
            fiverImage.fillAmount = 0.80f;
            fiverGauge = 0.80f;
        }
        infiver = false;
        FiverPos = new Vector3(0.0f, -200.0f, 0.0f);
        // Both lookups by name happen once here, so PlayerNeko and InGameManager must exist when
        // Start runs.
        PlayerNekoObj = GameObject.Find("PlayerNeko");
        InGameManagerCs = GameObject.Find("InGameManager").GetComponent<InGameManager>();
    }

    //緑ねこを入れゲージ加算
    public void AddFiverGauge()
    {
        if (infiver)
        {
            return;
        }
        // Each call adds GaugeUpValue / (gaugeMaxNum − GaugeMaxDownValue). With gaugeMaxNum 20,
        // GaugeMaxDownValue 0 and GaugeUpValue 1, twenty calls reach 1.0. The sum is not clamped
        // here; UpdateFiverGauge handles the overflow.
        fiverGauge += (1.0f / (gaugeMaxNum - (SkillManager.instance.GaugeMaxDownValue)) * (SkillManager.instance.GaugeUpValue));
    }

    //黄色ねこ入れた時ゲージ消費
    public void SubFiverGauge()
    {
        if (infiver || TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_6)//チュートリアルの6ステージ目ではゲージが下がらない仕様
        {
            return;
        }
        // Each call subtracts subtract / ((10 + GaugeDecreaseValue) × gaugeMaxNum). With the
        // defaults and GaugeDecreaseValue 0 that is 1 / 200 = 0.005, so one yellow cat removes a
        // tenth of what one green cat adds.
        fiverGauge -= ((1.0f / (10.0f + (SkillManager.instance.GaugeDecreaseValue)))) / (gaugeMaxNum) * (subtract);
    }

    //ゲージの現在値
    public void UpdateFiverGauge()
    {
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_TUTORIAL)
        {
            // Outside the tutorial this test is strictly greater than 1.0, so a gauge at exactly
            // 1.0 waits for one more increment; the tutorial branch uses >= instead.
            if (fiverGauge > 1.0f && !infiver)
            {
                fiverGauge = 1.0f;
                // infiver is set before the fade, so adding and subtracting stop at once.
                // StartFiver, called after the 0.5-second fade, reads it to take the enter branch.
                infiver = true;
                NekoFiverDestroy();
                FadeManager.instance.WhiteFadeStart(0.5f, Fade.FADE_TYPE.FADE_OUT);
                Invoke("StartFiver", 0.5f);
            }

            if (fiverGauge < 0.0f && !infiver)
            {
                fiverGauge = 0.0f;
            }

            // Draining waits while any fade runs, so the transition does not use up fever time.
            // Then roughly one 0.1 drop happens per second of play.
            if (infiver && !FadeManager.instance.IsFade)
            {
                timeleft -= Time.deltaTime;

                if (timeleft < 0)
                {
                    fiverGauge -= 0.1f;
                    timeleft = 1;
                }

                if (fiverGauge <= 0.0f)
                {
                    // Clearing infiver before the delayed StartFiver makes that call take the exit
                    // branch.
                    infiver = false;
                    NekoFiverDestroy();
                    FadeManager.instance.WhiteFadeStart(0.5f, Fade.FADE_TYPE.FADE_OUT);
                    Invoke("StartFiver", 0.5f);
                }
            }
        }
        //ここから下はチュートリアル
        else
        {
            //チュートリアルの6ステージ目フィーバーを起こす
            if (TutorialManager.instance.nowTutorialStage != TutorialManager.TUTORIARUSTAGE.TUTORIAL_6)
            {
                // Before stage 6 the gauge is held at zero every frame.
                fiverGauge = 0.0f;
            }
            else
            {
                if (fiverGauge >= 1.0f && !infiver)
                {
                    fiverGauge = 1.0f;
                    infiver = true;
                    NekoFiverDestroy();
                    // Same entry sequence as outside the tutorial, with a tutorial text step added
                    // on entry and, below, on exit.
                    TutorialGameManager.instance.Text10();
                    FadeManager.instance.WhiteFadeStart(0.5f, Fade.FADE_TYPE.FADE_OUT);
                    Invoke("StartFiver", 0.5f);
                }

                if (infiver && !FadeManager.instance.IsFade)
                {
                    timeleft -= Time.deltaTime;

                    if (timeleft < 0)
                    {
                        fiverGauge -= 0.1f;
                        timeleft = 1;
                    }

                    if (fiverGauge <= 0.0f)
                    {
                        infiver = false;
                        NekoFiverDestroy();
                        TutorialGameManager.instance.Text11();
                        FadeManager.instance.WhiteFadeStart(0.5f, Fade.FADE_TYPE.FADE_OUT);
                        Invoke("StartFiver", 0.5f);
                    }
                }
            }
        }
        // The fill is written on every call, so it reflects the clamps and drains above.
        fiverImage.fillAmount = fiverGauge;
    }
    //フィーバー開始

    private void StartFiver()
    {
        // The branch is chosen by infiver when this runs, not when it was scheduled with Invoke.
        if (infiver)
        {
            AudioManager.instance.Stop("04_ingame");
            AudioManager.instance.PlayBGM("07_ingame_fever", true);
            fiverImage.sprite = m_sprite[1];

            PlayerOldPos = PlayerNekoObj.transform.position;

            Vector3 newPos = new Vector3(0.0f, 0.0f, 0.0f);
            // Every cat in NekoList moves by the same offset, so the player lands on FiverPos and
            // the others keep their spacing. For example, a player at (100, 50, 0) gives an offset
            // of (−100, −250, 0).
            newPos = FiverPos - PlayerNekoObj.transform.position;

            foreach (GameObject go in InGameManagerCs.NekoList)
            {
                go.transform.position += newPos;

            }

            FiverBg.SetActive(true);
            StopTime.SetActive(true);
            TimeFilter.SetActive(false);
        }
        else
        {
            AudioManager.instance.Stop("07_ingame_fever");
            AudioManager.instance.PlayBGM("04_ingame", true);
            fiverImage.sprite = m_sprite[0];

            Vector3 newPos = new Vector3(0.0f, 0.0f, 0.0f);
            // The reverse offset returns the player to PlayerOldPos, and every other cat moves
            // with it.
            newPos = PlayerOldPos - PlayerNekoObj.transform.position;

            foreach (GameObject go in InGameManagerCs.NekoList)
            {
                go.transform.position += newPos;

            }

            fiverNum++;
            // Each completed fever raises the next requirement by 5: with the default value, 20
            // cats, then 25, then 30.
            AddGaugeMax(5);

            FiverBg.SetActive(false);
            StopTime.SetActive(false);
            TimeFilter.SetActive(true);
        }
    }

    /// <summary>
    /// ゲージの量を増加させる
    /// </summary>
    /// <param name="num"></param>
    public void AddGaugeMax(int num)
    {
        gaugeMaxNum += num;
    }

    //フィーバー時にねこの状態の数だけ減らす
    public void NekoFiverDestroy()
    {
        //プレイヤーつけてるねこもっかと放浪時のねこの更新
        InGameManager InGameManager = GameObject.Find("InGameManager").GetComponent<InGameManager>();
        // First pass: removes from the normal stray list each active stray that is neither
        // following nor a nekodamari member.
        for (int i = 0; i < InGameManager.StrayNekoActiveList.Count; ++i)
        {
            GameObject go = InGameManager.StrayNekoActiveList[i];
            NekoData data = go.GetComponent<NekoData>();
            if (data.nekoKind == NekoData.NekoKind.NEKOKIND_FOLLOWING)
            {
                continue;
            }
            if (data.nekodamariMember == true)
            {
                continue;
            }

            for (int j = 0; j < InGameManager.NormalStrayNekoActiveList.Count; ++j)
            {
                if (InGameManager.NormalStrayNekoActiveList[j] == go)
                {
                    InGameManager.NormalStrayNekoActiveList.RemoveAt(j);
                    // Only the first matching entry is removed.
                    break;
                }
            }

        }

        //普通のねこをアクティブリストから消すよう１から始めてます１としてるのはプレイヤー
        for (int i = 1; i < InGameManager.StrayNekoActiveList.Count; ++i)
        {
            GameObject go = InGameManager.StrayNekoActiveList[i];
            NekoData data = go.GetComponent<NekoData>();
            if (data.nekoKind == NekoData.NekoKind.NEKOKIND_FOLLOWING)
            {
                continue;
            }
            if (data.nekodamariMember == true)
            {
                continue;
            }

            // Remove shifts the next cat into index i, so stepping i back first keeps the scan
            // from skipping it.
            i--;
            NekoMotion nekoMotion = go.GetComponent<NekoMotion>();
            nekoMotion.activeNeko = false;
            // Deactivated cats are parked at (0, 310, 0).
            go.transform.position = new Vector3(0.0f, 310.0f, 0.0f);

            InGameManager.StrayNekoActiveList.Remove(go);
        }
    }
}
