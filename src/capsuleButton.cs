/*
 * Runs the gacha screen's buttons. The normal or rare panel opens only when the player has enough
 * fish or nyantike for the matching CapsulePlaythingPrice entry; otherwise a shortfall panel is
 * set up with that price. Other buttons open the list and pickup-banner panels. It also keeps a
 * saved count of reward-movie probability boosts, capped at 3 and shown as "n / 3", and hides a
 * cover object after one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CapsuleButton : MonoBehaviour
{
    [SerializeField]
    private GameObject NormalButton;
    [SerializeField]
    private GameObject RareButton;

    [SerializeField]
    private GameObject capsuleBanner;
    [SerializeField]
    private MiddlePanelMaker middlePnelMaker;
    [SerializeField]
    private PanelMaker PnelMaker;

    [SerializeField]
    private GameObject normalGatyaPanel;
    [SerializeField]
    private GameObject rareGatyaPanel;
    [SerializeField]
    private GameObject normalListTextPanel;
    [SerializeField]
    private GameObject rareListTextPanel;
    [SerializeField]
    private GameObject pickUpBannerPanel;
    [SerializeField]
    private GameObject iOSMeasuresScreenObj;

    //ねこのお魚さん無し時エラー表示
    public GameObject fishEmptyPlatePrefab;

    //真珠イクラ表示
    public GameObject nyantikeEmptyPanelPrefab;

    [SerializeField,Space(5)]
    private int[]  CapsulePlaythingPrice;

    private float iOSMeasuresScreenTime = 1.0f;


    // Use this for initialization
    void Start()
    {
        // On first startup the event checks, banner setup, counter reset and counter text are all
        // skipped, so the text keeps its scene value.
        if (!GameManager.instance.ApplicationData.isFirstStartUp)
        {
            EventManager.instance.ExcuteEventGtyaSeasonCheck();
            EventManager.instance.EventBunnerSet(capsuleBanner);

            //初回起動時はリセット
            if (GameManager.instance.loginInfo == ApplicationData.LOGINSTATE.FIRST)
            {
                // The boost counter goes back to 0 only when the login state is FIRST, so the
                // 3-use cap starts over from then.
                SaveData.instance.SaveInt("MovieProbabilityDoubledKey", 0, false);
            }

            ProbabilityDoubledTextSetUp();
        }
    }

    private void Update()
    {
        // After about one second of frame time the cover object is deactivated; the activeSelf
        // check then keeps SetActive from being called every frame.
        if(iOSMeasuresScreenTime > 0.0f)
        {
            iOSMeasuresScreenTime -= Time.deltaTime;
        }
        else
        {
            if (iOSMeasuresScreenObj.activeSelf)
            {
                iOSMeasuresScreenObj.SetActive(false);
            }
        }
    }

    public void OpenNormalGatyaPanel()
    {
        // Index 0 is the normal gacha price, paid in fish, and index 1 the rare price, paid in
        // nyantike, so the array needs at least two entries.
        if(PlayerDataManager.instance.isFishEnough(CapsulePlaythingPrice[0]))
            middlePnelMaker.CreatePanel(normalGatyaPanel, Vector2.zero);
        else
        {
            // Shortfall panels come from PnelMaker, not middlePnelMaker, and receive the price
            // through EnoughChargesItemPanel.SetUp, so each prefab must carry that component.
            GameObject EmptyPlatePanel = PnelMaker.CreatePanel(fishEmptyPlatePrefab, Vector2.zero);
            EmptyPlatePanel.GetComponent<EnoughChargesItemPanel>().SetUp(CapsulePlaythingPrice[0]);
        }
    }

    public void OpenRareGatyaPanel()
    {
        if (PurchasableCurrencyManager.instance.IsNyantikeEnough(CapsulePlaythingPrice[1]))
            middlePnelMaker.CreatePanel(rareGatyaPanel, Vector2.zero);
        else
        {
            GameObject ikuraPanel = PnelMaker.CreatePanel(nyantikeEmptyPanelPrefab, Vector2.zero);
            ikuraPanel.GetComponent<EnoughChargesItemPanel>().SetUp(CapsulePlaythingPrice[1]);
        }
    }

    public void OpenNomalListTextPanel()
    {
        middlePnelMaker.CreatePanel(normalListTextPanel, Vector2.zero);
    }

    public void OpenRareListTextPanel()
    {
        middlePnelMaker.CreatePanel(rareListTextPanel, Vector2.zero);
    }

    public void OpenPickUpBannerPanel()
    {
        middlePnelMaker.CreatePanel(pickUpBannerPanel, Vector2.zero);
    }

    //確率アップボタンを押した時
    public void ProbabilityDoubledButton()
    {
        // Nothing happens unless a reward ad is ready, and a stored count of 3 also returns before
        // any change. Example: a count of 2 becomes 3, the flag is set, the ad is shown and the
        // text reads "3 / 3"; the next press stops at the check.
        if (AdfurikunManager.instance.isRewardReady)
        {
            int value = SaveData.instance.LoadInt("MovieProbabilityDoubledKey", 0,false);
            if (value >= 3) return;
            value++;
            SaveData.instance.SaveInt("MovieProbabilityDoubledKey", value, false);
                
            AdfurikunManager.instance.ProbabilityDoubledFlag = true;
            AdfurikunManager.instance.ShowadfurikunMovieRewardAd();

            ProbabilityDoubledTextSetUp();
        }
    }

    //確率アップが何回できるかの更新処理
    public void ProbabilityDoubledTextSetUp()
    {
        // Finds ProbabilityDoubledButton/ProbabilityDoubledText under this object by name on every
        // call, so renaming either object breaks the lookup.
        Text text = gameObject.transform.Find("ProbabilityDoubledButton").transform.Find("ProbabilityDoubledText").GetComponent<Text>();
        int value = SaveData.instance.LoadInt("MovieProbabilityDoubledKey", 0,false);
        text.text = value.ToString() + " / 3";
    }
}
