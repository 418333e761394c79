/*
 * Runs the capsule opening scene. Start reads the drawn toy from the persistent CapsuleManager,
 * lays out its image and name by size, sets rarity flags, and fills the neko panel when the toy
 * has one. Loop then runs every frame: it animates the lever arrow, waits for a downward flick to
 * start the capsule animation once, and leaves the scene on a tap after CapsuleEffect sets
 * GatyaEnd. CheckGatyaflag turns the rarity flags into Animator booleans.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CapsuleOpenManeger : MonoBehaviour
{
    //結果UI
    [HideInInspector]
    public ToyData GetPlaythingData;
    [SerializeField]
    public Text PlaythingResultName;
    [SerializeField]
    public GameObject PlaythingNameBG;
    [SerializeField]
    public Image PlaythingResultImage;
    [SerializeField]
    public Image RarityStarResultImage;
    [SerializeField]
    protected Sprite[] RarityStar;

    //紐づけneko
    private bool AssociatedNeko;
    [SerializeField]
    public GameObject NekoDetails;
    [SerializeField]
    public Image NekoResulImage;
    [SerializeField]
    public Text NekoResultName;         //ねこ名
    [SerializeField]
    public Text Speedtext;
    [SerializeField]
    public Text Staminatext;
    [SerializeField]
    public Text Charismatext;
    [SerializeField]
    public Text LeaderSkill;
    [SerializeField]
    public Text LeaderText;

    //ラックアップ機能
    [SerializeField]
    private GameObject LuckText;
    [SerializeField]
    private Sprite[] Luckimage;

    //レアリティ参照
    private bool Gatya;
    private bool Normal;
    private bool Rare;
    private bool SRare;

    //ガチャが終了したかどうか
    [HideInInspector]
    public bool GatyaEnd;


    CapsuleManager capsuleManager;

    [SerializeField]
    Animator CapseleAnime;

    [SerializeField]
    GameObject SetCanvas;

    [SerializeField]
    private Image LeverArrow;
    private float arrowtime;


    IEnumerator loop;

    void Start()
    {
        // The CapsuleManager survives the scene load, and its draw must have set plaything before
        // this scene starts.
        capsuleManager = GameObject.Find("CapsuleManager").GetComponent<CapsuleManager>();
        GetPlaythingData = capsuleManager.plaything;
        PlaythingResultName.text = GetPlaythingData.toyName.ToString();
        PlaythingResultImage.sprite = GetPlaythingData.GetToySprite();
        SizeCheck(GetPlaythingData);
        RarityCheck(GetPlaythingData);
        arrowtime = 0;
        if (AssociatedNeko)
        {
            Associated();
        }

        loop = Loop();
        StartCoroutine(loop);
    }

    public IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            #region 矢印
            // The arrow fill rises from 0 to 1 over 1.5 seconds, stays clamped at 1 for one frame,
            // and restarts from 0 on the next frame.
            if (arrowtime == 1)
            {
                arrowtime = 0;
            }
            arrowtime += Time.deltaTime / 1.5f;
            if (arrowtime > 1) 
            { 
                arrowtime = 1;
             }
            LeverArrow.fillAmount = arrowtime;
            #endregion
            //ガチャ開始フリック
            TouchManager.instance.Flick();
            // Flick runs each frame to update Direction. Clearing Direction after a down flick
            // makes one gesture count once, and the Gatya flag keeps later flicks from restarting
            // the animation.
            if (TouchManager.instance.Direction == "down")
            {
                if (!Gatya)
                {
                    Gatya = true;
                    AudioManager.instance.Stop("02_gacha_wait");
                    AudioManager.instance.PlayBGM("08_gacha_start", true);
                    CheckGatyaflag();
                    SetCanvas.SetActive(false);
                }
                TouchManager.instance.Direction = string.Empty;
            }

            //ガチャが終わったらtapで終了していい
            if (GatyaEnd)
            {
                // GatyaEnd is set by CapsuleEffect when the reveal finishes; until then, taps are
                // ignored.
                if (Input.GetMouseButtonDown(0))
                {
                    AudioManager.instance.Stop("03_gacha_result");
                    AudioManager.instance.PlayBGM("01_home", true);
                    // At tutorial stage 12 the player returns to the tutorial capsule scene;
                    // otherwise sold-out toys are removed again before the regular capsule scene
                    // loads.
                    if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_12)
                    {
                        GameManager.instance.ChangeScene("TutorialPlaythingCapsule");
                    }
                    else
                    {
                        //おもちゃ売り切れチェック
                        capsuleManager.GatyaTableChack();
                        GameManager.instance.ChangeScene("PlaythingCapsule");
                    }
                    FadeManager.instance.BlackFadeStart(1.5f, Fade.FADE_TYPE.FADE_IN);
                }
            }
        }
    }

    /// <summary>
    /// Sets the image size and the name plate position for small, medium and large toys; any other
    /// size keeps the scene layout.
    /// </summary>
    private void SizeCheck(ToyData data)
    {
        switch (data.toySize)
        {
            case ToyData.Size.SIZE_S:
                PlaythingResultImage.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
                PlaythingResultImage.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
                PlaythingNameBG.GetComponent<RectTransform>().localPosition = new Vector3(175, 70, 0);
                break;
            case ToyData.Size.SIZE_M:
                PlaythingResultImage.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
                PlaythingResultImage.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
                PlaythingNameBG.GetComponent<RectTransform>().localPosition = new Vector3(185, 80, 0);
                break;
            case ToyData.Size.SIZE_L:
                PlaythingResultImage.GetComponent<RectTransform>().localPosition = new Vector3(0f, 28, 0);
                PlaythingResultImage.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
                PlaythingNameBG.GetComponent<RectTransform>().localPosition = new Vector3(236, 96, 0);
                break;
        }
    }

    private void RarityCheck(ToyData data)
    {
        // Rarity one and two set Normal only when a neko is linked, three and four set Rare, and
        // five sets both Rare and SRare. The neko check below runs for every rarity, so a linked
        // neko always shows the details, even after the first two cases hide them.
        switch (data.rarity)
        {
            case NPlaything.RARITY.RARITY_ONE:
                AssociatedNeko = false;
                NekoDetails.SetActive(false);
                if (GetPlaythingData.nekoDatacs != null)
                    Normal = true;
                break;
            case NPlaything.RARITY.RARITY_TWO:
                AssociatedNeko = false;
                NekoDetails.SetActive(false);
                if (GetPlaythingData.nekoDatacs != null)
                    Normal = true;
                break;
            case NPlaything.RARITY.RARITY_THREE:
                Rare = true;
                break;
            case NPlaything.RARITY.RARITY_FOUR:
                Rare = true;
                break;
            case NPlaything.RARITY.RARITY_FIVE:
                Rare = true;
                SRare = true;
                break;
        }

        if (GetPlaythingData.nekoDatacs != null)
        {
            AssociatedNeko = true;
            NekoDetails.SetActive(true);
        }

        // The star sprite array is indexed by the rarity's enum value and needs an entry for each
        // value.
        RarityStarResultImage.sprite = RarityStar[(int)data.rarity];


    }

    private void Associated()
    {
        NekoResulImage.sprite = GetPlaythingData.nekoDatacs.GetGatyaImage();
        NekoResultName.text = GetPlaythingData.nekoDatacs.nekoName.ToString();


        Speedtext.text = "はやさ " + GetPlaythingData.nekoDatacs.getSpeed();
        Staminatext.text = "スタミナ " + GetPlaythingData.nekoDatacs.getStamina();
        Charismatext.text = "カリスマ " + GetPlaythingData.nekoDatacs.getCharisma();
        LeaderSkill.text = "うちねこスキル:" + GetPlaythingData.nekoDatacs.nekoSkillData.skillName;
        LeaderText.text = "説明:" + GetPlaythingData.nekoDatacs.nekoSkillData.skillIndex;

        // NEW and LUCKUP show the badge with different sprites and widths; NONE hides it.
        switch (capsuleManager.isLuckup)
        {
            case Capsule.LUCKUP.NONE:
                LuckText.SetActive(false);
                break;
            case Capsule.LUCKUP.NEW:
                LuckText.SetActive(true);
                LuckText.GetComponent<Image>().sprite = Luckimage[1];
                LuckText.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 35);
                break;
            case Capsule.LUCKUP.LUCKUP:
                LuckText.SetActive(true);
                LuckText.GetComponent<Image>().sprite = Luckimage[0];
                LuckText.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(270, 35);
                break;
        }
    }
    /// <summary>
    /// All three rarity booleans are cleared before Gatya is set, so only this draw's flags stay
    /// on. SRare is set only together with Rare, and afterwards Rare and SRare are cleared while
    /// Normal is kept.
    /// </summary>
    public void CheckGatyaflag()
    {
        if (Gatya)
        {
            CapseleAnime.SetBool("Normal", false);
            CapseleAnime.SetBool("Rare", false);
            CapseleAnime.SetBool("SRare", false);

            CapseleAnime.SetBool("Gatya", true);
            if (Normal)
            {
                CapseleAnime.SetBool("Normal", true);
            }
            if (Rare)
            {
                CapseleAnime.SetBool("Rare", true);
                if (SRare)
                {
                    CapseleAnime.SetBool("SRare", true);
                }
            }
            Rare = false;
            SRare = false;
        }
    }
}
