/*
 * Drives a full-screen fade panel: a child named Panel whose Image shows a white or black sprite
 * and whose alpha a coroutine animates. The first instance to wake becomes the shared instance and
 * sets the panel up opaque, black and hidden. WhiteFadeStart and BlackFadeStart pick the sprite,
 * set the starting alpha, stop any fade still running and start Loop, which moves alpha over the
 * given seconds, then hides the panel and clears isFade. BlackScreen shows the black panel opaque
 * at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// \フェードインアウトを制御しているスクリプト/
/// シングルトンクラス asset
/// </summary>
public class FadeManager : MonoBehaviour {
    //プロパティ
    public static FadeManager instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// True from a fade start until Loop reaches its end value; can also be set from outside.
    /// </summary>
    public bool IsFade
    {
        get { return isFade; }
        set { isFade = value; }
    }

    /// <summary>
    /// Set true at the end of Init, so it tells whether the panel lookup has run.
    /// </summary>
    public bool SetUp
    {
        get { return setUp; }
        set { setUp = value; }
    }

    private static FadeManager _instance = null;

    [HideInInspector]
    //必要黒フェードスクリプト使用時は、画面が呼び出されていない状態ならtrueにする
    public bool FadeSet;

    //0:白 1:黒
    [SerializeField]
    private Sprite[] m_sprite = new Sprite[2];

    private bool isFade;
    private float red;      //赤色
    private float green;    //緑
    private float blue;     //色
    private float alpha;    //フェードの状態
    private Image fadeImage;

    //黒フェードの経過時間
    private float currentTime;

    //指定秒数
    private float fadeTime;

    //フェードのコルーチン
    private IEnumerator loop;

    //setupを行ったかどうか
    private bool setUp;

    //最初のインスタンスを登録して初期化
    private void Awake()
    {
        // Later instances are left as they are and never run Init, so their fields stay unset.
        if (_instance == null)
        {
            _instance = this;
            this.Init();
        }


    }

    private void Init()
    {
        // Needs a child named Panel with an Image and a RectTransform; both fade starts repeat the
        // same lookup.
        fadeImage = this.gameObject.transform.Find("Panel").gameObject.GetComponent<Image>();
        fadeImage.sprite = m_sprite[1];
        //フェード初期化
        this.red = this.fadeImage.color.r;
        this.green = this.fadeImage.color.g;
        this.blue = this.fadeImage.color.b;
        this.alpha = this.fadeImage.color.a;
        this.fadeImage.color = new Color(red, green, blue, 1.0f);
        this.fadeImage.enabled = false;

        //パネルの大きさと位置を変更
        Vector2 size = new Vector2(2000f, 2000f);
        Vector2 pos = new Vector2(0f, 0f);

        //サイズと位置の取得
        RectTransform rectPanel = this.gameObject.transform.Find("Panel").gameObject.GetComponent<RectTransform>();
        rectPanel.sizeDelta = size;
        rectPanel.anchoredPosition = pos;

        //フェードセットを切る。
        FadeSet = false;

        //SetUpを入れる
        SetUp = true;
    }

    //黒画面にする
    public void BlackScreen()
    {
        //フェード初期化
        fadeImage.sprite = m_sprite[1];
        this.red = this.fadeImage.color.r;
        this.green = this.fadeImage.color.g;
        this.blue = this.fadeImage.color.b;
        this.alpha = this.fadeImage.color.a;
        this.fadeImage.color = new Color(red, green, blue, 1.0f);
        this.fadeImage.enabled = true;
    }

    //フェードインかフェードアウトを選択してください
    private IEnumerator Loop(float time, Fade.FADE_TYPE type)
    {
        // Each frame after yielding, alpha is Lerp(start, end, currentTime / time); Lerp clamps
        // the ratio at 1, so the end value is reached once currentTime reaches time. With time
        // 0.5, about 0.25 s into a fade-in alpha is near 0.5.
        while (true)
        {
            //時間待ち
            yield return null;
            switch (type)
            {
                //フェードイン
                case Fade.FADE_TYPE.FADE_IN:
                    this.alpha = Mathf.Lerp(1.0f, 0.0f, currentTime / time);
                    this.fadeImage.color = new Color(this.red, this.green, this.blue, this.alpha);
                    //指定秒数経過でコルーチン終了
                    if (this.alpha <= 0)
                    {
                        //イメージを無効にして、Updateで重複して呼ばれるのを防ぐ
                        this.fadeImage.enabled = false;
                        currentTime = 0.0f;
                        isFade = false;
                        // Stopping its own enumerator ends the loop at the next yield; the line
                        // after still adds deltaTime, which the fade starts reset to zero before
                        // the next run.
                        StopCoroutine(this.loop);
                    }
                    currentTime += Time.deltaTime;
                    break;
                //フェードアウト
                case Fade.FADE_TYPE.FADE_OUT:
                    this.alpha = Mathf.Lerp(0.0f, 1.0f, currentTime / time);
                    this.fadeImage.color = new Color(this.red, this.green, this.blue, this.alpha);
                    //指定秒数経過でコルーチン終了
                    if (this.alpha >= 1.0f)
                    {
                        //イメージを無効にして、Updateで重複して呼ばれるのを防ぐ
                        this.fadeImage.enabled = false;
                        currentTime = 0.0f;
                        isFade = false;
                        StopCoroutine(this.loop);
                    }
                    currentTime += Time.deltaTime;
                    break;

                default:
                    break;
            }
        }
    }

    //引数(秒数,フェードタイプ)
    //フェードスタート処理
    public void WhiteFadeStart(float time,Fade.FADE_TYPE type)
    {
        this.fadeTime = time;

        // Only the tint's RGB is kept; the switch below sets the starting alpha, 1 for a fade-in
        // and 0 for a fade-out.
        this.red = this.fadeImage.color.r;
        this.green = this.fadeImage.color.g;
        this.blue = this.fadeImage.color.b;
        this.alpha = this.fadeImage.color.a;
        this.fadeImage.enabled = true;

        //白背景にして、普通のフェードにする
        fadeImage.sprite = m_sprite[0];
        //パネルの大きさと位置を変更
        Vector2 size = new Vector2(2000f, 2000f);
        Vector2 pos = new Vector2(0f, 0f);

        //サイズと位置の取得
        RectTransform rectPanel = this.gameObject.transform.Find("Panel").gameObject.GetComponent<RectTransform>();
        rectPanel.sizeDelta = size;
        rectPanel.anchoredPosition = pos;

        switch (type)
        {
            //フェードイン
            case Fade.FADE_TYPE.FADE_IN:
                this.fadeImage.color = new Color(this.red, this.green, this.blue, 1.0f);
                break;

            //フェードアウト
            case Fade.FADE_TYPE.FADE_OUT:
                this.fadeImage.color = new Color(this.red, this.green, this.blue, 0.0f);
                break;

            default:
                break;
        }

        this.isFade = true;
        // A fade still running is stopped, and the new one starts from zero time.
        if (this.loop != null)
        {
            StopCoroutine(this.loop);
        }
        this.currentTime = 0.0f;
        this.loop = this.Loop(this.fadeTime,type);
        StartCoroutine(this.loop);
    }

    /// <summary>
    /// Same steps as WhiteFadeStart, with the black sprite.
    /// </summary>
    public void BlackFadeStart(float time, Fade.FADE_TYPE type)
    {
        this.fadeTime = time;

        this.red = this.fadeImage.color.r;
        this.green = this.fadeImage.color.g;
        this.blue = this.fadeImage.color.b;
        this.alpha = this.fadeImage.color.a;
        this.fadeImage.color = new Color(this.red, this.green, this.blue, 1.0f);
        this.fadeImage.enabled = true;

        fadeImage.sprite = m_sprite[1];
        //パネルの大きさと位置を変更
        Vector2 size = new Vector2(2000f, 2000f);
        Vector2 pos = new Vector2(0f, 0f);

        //サイズと位置の取得
        RectTransform rectPanel = this.gameObject.transform.Find("Panel").gameObject.GetComponent<RectTransform>();
        rectPanel.sizeDelta = size;
        rectPanel.anchoredPosition = pos;

        switch (type)
        {
            //フェードイン
            case Fade.FADE_TYPE.FADE_IN:
                this.fadeImage.color = new Color(this.red, this.green, this.blue, 1.0f);
                break;

            //フェードアウト
            case Fade.FADE_TYPE.FADE_OUT:
                this.fadeImage.color = new Color(this.red, this.green, this.blue, 0.0f);
                break;

            default:
                break;
        }

        this.isFade = true;
        // Stopping the previous enumerator keeps two loops from writing alpha at once.
        if (this.loop != null)
        {
            StopCoroutine(this.loop);
        }
        this.currentTime = 0.0f;
        this.loop = this.Loop(this.fadeTime, type);
        StartCoroutine(this.loop);
    }
}
