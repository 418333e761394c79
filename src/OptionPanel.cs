/*
 * Drives the options screen. On Start it shows the user ID, shows the banner ad, and picks the
 * volume button sprite from the current BGM volume. Some buttons open sub-panels through the
 * scene's PanelMaker: data transfer, legal text, support and how to play. Each of these hides the
 * banner if it is showing. Other buttons open URLs, switch all audio between volume 0 and 1, or
 * clear cached assets.
 */
using UnityEngine;
using UnityEngine.UI;
public class OptionPanel : MonoBehaviour
{
    private AudioManager audioManager;
    //ボリューム用画像
    [SerializeField]
    private Sprite[] volumuSwitchSprite;
    [SerializeField]
    private Text IDText;

    [SerializeField]
    private Button volumuButton;

    [SerializeField]
    private GameObject DataObj;

    /// <summary>
    /// Indexes into volumuSwitchSprite: 0 is the sound-on sprite and 1 the sound-off sprite, so the
    /// array needs at least two entries.
    /// </summary>
    private const int VOLUMU_ON = 0;
    private const int VOLUMU_OFF = 1;  
    [SerializeField]
    private GameObject howtoPanel;
    [SerializeField]
    private GameObject supportPanel;
    [SerializeField]
    private GameObject specificPanel;

    [SerializeField]
    public string privacyPolicyURL = string.Empty;
    [SerializeField]
    public string questionURL = string.Empty;
    public string twetterURL = string.Empty; 

    void Start()
    {
        this.audioManager = FindObjectOfType<AudioManager>();
        SetIDText();

        AdfurikunManager.instance.ShowBannerAd(true);

        //ボリューム切り替えボタンの画像の変化処理
        if(AudioManager.instance.allBGMVolume == 1)
        {
            // Only an exact BGM volume of 1 counts as on; any other value shows the off sprite.
            this.volumuButton.GetComponent<Image>().sprite = volumuSwitchSprite[VOLUMU_ON];
        }else{
            this.volumuButton.GetComponent<Image>().sprite = volumuSwitchSprite[VOLUMU_OFF];
        }
    }
    void SetIDText()
    {
        
        // GameManager.instance is tested with Unity's object-to-bool conversion, so a missing or
        // destroyed manager falls back to a fixed placeholder ID.
        if(GameManager.instance)
        {
            // Concatenating with an empty string turns userID into its text form.
            IDText.text = string.Empty + GameManager.instance.userID;
        }else{
            IDText.text = "0000";
        }
        
    }
    public void PushDatButtom()
    {
        // PanelMaker is looked up by object name on each press, with no null check.
        GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CreatePanel(DataObj,Vector2.zero);
        //引き継ぎデータ作成
        AudioManager.instance.PlaySE("01_decision");

        // Checking isShowBanner first means the hide call is made only when a banner is showing.
        if(AdfurikunManager.instance.isShowBanner)
        {
            AdfurikunManager.instance.ShowBannerAd(false);
        }
    }
    //お知らせを開く
    public void OpenNotice()
	{
        Debug.Log("おしらせを開きます");
    }
    //公式ホームページを開く
    public void OpenPrivacyPolicy()
	{
        Debug.Log("公式ホームページを開きます");
		// The URL opened is privacyPolicyURL.
		Application.OpenURL(privacyPolicyURL);
        AudioManager.instance.PlaySE("01_decision");
    }
    // 問い合わせページを開く
    public void OpenQuestionPage()
	{
        Debug.Log("問い合わせページを開きます");
		Application.OpenURL(questionURL);
        AudioManager.instance.PlaySE("01_decision");
    }

    // 公式ツイッターを開く
    public void OpenTwetterPage()
	{
        Debug.Log("公式ツイッターを開きます");
		Application.OpenURL(twetterURL);
        AudioManager.instance.PlaySE("01_decision");
    }

    //特定商取引法による表記を開く
    public void OpenLegalText()
    {
        GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CreatePanel(specificPanel,Vector2.zero);
        AudioManager.instance.PlaySE("01_decision");
        Debug.Log("特定商取引法による表記を開きます");

        if(AdfurikunManager.instance.isShowBanner)
        {
            AdfurikunManager.instance.ShowBannerAd(false);
        }
    }
    //問い合わせページを開く
    public void OpenSupport()
    {
        GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CreatePanel(supportPanel,Vector2.zero);
        AudioManager.instance.PlaySE("01_decision");

        if(AdfurikunManager.instance.isShowBanner)
        {
            AdfurikunManager.instance.ShowBannerAd(false);
        }
    }


    //サウンドの切り替え
    public void AudioControl()
    {
        
        // BGM and SE are switched together between 1 and 0. The BGM volume alone decides the
        // direction, so the SE volume is overwritten to match.
        if(AudioManager.instance.allBGMVolume == 1)
        {
            AudioManager.instance.SetAllBGMVolume(0,true);
            AudioManager.instance.SetAllSEVolume(0,true);
            this.volumuButton.GetComponent<Image>().sprite = volumuSwitchSprite[VOLUMU_OFF];
        }
        else{
            AudioManager.instance.SetAllBGMVolume(1,true);
            AudioManager.instance.SetAllSEVolume(1,true);
            this.volumuButton.GetComponent<Image>().sprite = volumuSwitchSprite[VOLUMU_ON];
        }
        AudioManager.instance.PlaySE("01_decision");
    }

    //遊び方を開く
    public void OpenHowtoPlay()
	{
        GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CreatePanel(howtoPanel,Vector2.zero);
        AudioManager.instance.PlaySE("01_decision");
        if(AdfurikunManager.instance.isShowBanner)
        {
            AdfurikunManager.instance.ShowBannerAd(false);
        }
    }
    //キャッシュの削除
    public void ClearCache()
    {
        //メモリを解放
        Resources.UnloadUnusedAssets();
        //キャッシュを削除
		Caching.CleanCache();
        // UnloadUnusedAssets returns an asynchronous operation that is not awaited here, so this
        // log can appear before unloading finishes.
        Debug.Log("キャッシュを消去しました");
    }

    public void PlayEtcMenuButtonSE()
    {
        AudioManager.instance.PlaySE("01_decide_1");
    }
}
