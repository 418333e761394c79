/*
 * Fills one detail card of the cat encyclopedia from a NekoData and the cat's saved values in
 * CollectNekoNumManager. When the cat's stored count is zero, the card shows a darkened image, a
 * secret overlay and placeholder text, with all stats and gauges hidden. Otherwise it shows stats,
 * skills, the affection gauge and a two-part luck gauge. SetUp always ends on the first of three
 * detail pages. ChangeDetailText cycles through them in the order 1, 2, 3, 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class NekoDictionaryDatail : MonoBehaviour
{
    [SerializeField]
    private Image nekoImage;
    [SerializeField]
    private GameObject SecretImage;
    [SerializeField]
    private Text nekoName;
    [SerializeField]
    private Text nekoLuckLevel;
    [SerializeField]
    private GameObject nekoLuckGauge1;
    [SerializeField]
    private GameObject nekoLuckGauge2;
    [SerializeField]
    private Image nekoLuckGaugeBase1;
    [SerializeField]
    private Image nekoLuckGaugeBase2;
    [SerializeField]
    private Sprite[] nekoLuckGaugeImage;
    [SerializeField]
    private Text flaver1;
    [SerializeField]
    private Text speed;
    [SerializeField]
    private Text stamina;
    [SerializeField]
    private Text charisma;
    [SerializeField]
    private Text leaderSkill;
    [SerializeField]
    private Text leaderSkillDescription;
    [SerializeField]
    private Text speed2;
    [SerializeField]
    private Text stamina2;
    [SerializeField]
    private Text charisma2;
    [SerializeField]
    private Text SubSkill;
    [SerializeField]
    private Text SubSkillDescription;
    [SerializeField]
    private GameObject NatukiGageBase;
    [SerializeField]
    private GameObject NatukiGage;
    [SerializeField]
    private GameObject DetailText1;
    [SerializeField]
    private GameObject DetailText2;
    [SerializeField]
    private GameObject DetailText3;
    

    //ねこ図鑑の近況ページのものは出現してない場合	???を表示
    public void SetUp(NekoData nekoData)
    {
        // 情報の表示
        nekoImage.sprite = nekoData.GetImage();
        // Found by child name on each call; if no child named FlaverChangeButton exists,
        // GetComponent is called on null and throws before any label is filled.
        Image buttonImage = this.gameObject.transform.Find("FlaverChangeButton").GetComponent<Image>();
        //名前
        nekoName.text = nekoData.nekoName;
        // A count of 0 means the cat is not collected yet and selects the locked branch.
        int num = CollectNekoNumManager.instance.LoadNekoNum(nekoData.nekoId);
        if (num == 0)
        {
            this.SecretImage.SetActive(true);
            this.flaver1.text = "ともだちになるまで、ナイショ!";
            this.speed.text = string.Empty;
            this.stamina.text = string.Empty;
            this.charisma.text = string.Empty;
            this.leaderSkill.text = string.Empty;
            this.leaderSkillDescription.text = string.Empty;
            this.speed2.text = string.Empty;
            this.stamina2.text = string.Empty;
            this.charisma2.text = string.Empty;
            this.SubSkill.text = string.Empty;
            this.SubSkillDescription.text = string.Empty;
            this.NatukiGage.SetActive(false);
            this.NatukiGageBase.SetActive(false);
            this.nekoLuckLevel.text = string.Empty;
            this.nekoLuckGauge1.SetActive(false);
            this.nekoLuckGauge2.SetActive(false);
            // Tints the sprite to 20% brightness so only a dark silhouette shows.
            this.nekoImage.color = new Color(0.2f, 0.2f, 0.2f, 1f);
            // Turning off raycasts on the button's image keeps taps from landing on it while the
            // card is locked.
            buttonImage.raycastTarget = false;
        }
        else
        {
            this.SecretImage.SetActive(false);
            // Only the first flavor text entry is shown, so FlavorText must have at least one
            // element.
            this.flaver1.text = nekoData.FlavorText[0].text;
            int status = nekoData.getSpeed();
            this.speed.text = "はやさ:" + status;
            status = nekoData.getStamina();
            this.stamina.text = "スタミナ:" + status;
            status = nekoData.getCharisma();
            this.charisma.text = "カリスマ:" + status;
            this.leaderSkill.text = "うちねこスキル :" + nekoData.nekoSkillData.skillName;
            this.leaderSkillDescription.text = "説明 :" + nekoData.nekoSkillData.skillIndex;
            // The same three stat values also fill a second set of labels.
            status = nekoData.getSpeed();
            this.speed2.text = "はやさ:" + status;
            status = nekoData.getStamina();
            this.stamina2.text = "スタミナ:" + status;
            status = nekoData.getCharisma();
            this.charisma2.text = "カリスマ:" + status;
            this.SubSkill.text = "おともスキル :" + nekoData.nekoSkillData.subSkillName;
            this.SubSkillDescription.text = "説明 :" + nekoData.nekoSkillData.subskillIndex;
            this.NatukiGage.SetActive(true);
            this.NatukiGageBase.SetActive(true);
            // なつき度
            Image NatukiGageImage = this.NatukiGage.GetComponent<Image>();
            // The saved affection is written back into nekoData before the gauge uses it.
            nekoData._natsuki = CollectNekoNumManager.instance.LoadNekoNatuki(nekoData.nekoId);
            // Image.fillAmount clamps to 0..1, so affection at or above natsukiLevel shows a full
            // gauge.
            NatukiGageImage.fillAmount = (nekoData._natsuki) / nekoData.natsukiLevel;
            // のらねこ好かれ度
            int luck = CollectNekoNumManager.instance.LoadNekoLuckLevel(nekoData.nekoId);
            nekoLuckLevel.text = luck.ToString();
            this.nekoLuckGauge1.SetActive(true);
            this.nekoLuckGauge2.SetActive(true);
            Image NekoLuckGaugeImage1 = this.nekoLuckGauge1.GetComponent<Image>();
            Image NekoLuckGaugeImage2 = this.nekoLuckGauge2.GetComponent<Image>();
            float nowLuck = CollectNekoNumManager.instance.LoadNekoLuckGarge(nekoData.nekoId);
            // The luck bar is divided into five steps: gauge 1 covers the first step and gauge 2
            // covers the other four. For example, luckLavelUp 100 gives oneStep 20.
            float oneStep = nekoData.luckLavelUp / 5f;

            // Sprites 0 to 3 are the normal base and fill images. Sprites 4 to 7 replace them at
            // level 99, so the array needs at least eight entries.
            nekoLuckGaugeBase1.sprite = nekoLuckGaugeImage[0];
            nekoLuckGaugeBase2.sprite = nekoLuckGaugeImage[1];
            NekoLuckGaugeImage1.sprite = nekoLuckGaugeImage[2];
            NekoLuckGaugeImage2.sprite = nekoLuckGaugeImage[3];

            // レベルMax
            if (luck == 99)
            {
                // Level 99 shows both gauges full with the max-level sprites, whatever the stored
                // progress is.
                NekoLuckGaugeImage1.fillAmount = 1;
                NekoLuckGaugeImage2.fillAmount = 1;
                nekoLuckGaugeBase1.sprite = nekoLuckGaugeImage[4];
                nekoLuckGaugeBase2.sprite = nekoLuckGaugeImage[5];
                NekoLuckGaugeImage1.sprite = nekoLuckGaugeImage[6];
                NekoLuckGaugeImage2.sprite = nekoLuckGaugeImage[7];
            }
            // レベル0
            else if (luck == 0 && nowLuck == 0)
            {
                // No level and no progress leaves both gauges empty.
                NekoLuckGaugeImage1.fillAmount = 0f;
                NekoLuckGaugeImage2.fillAmount = 0f;
            }
            // レベル1~98何かしらの好かれ度
            else if (luck != 0 && nowLuck == 0)
            {
                // A level above 0 with zero progress shows both gauges full rather than empty.
                NekoLuckGaugeImage1.fillAmount = 1f;
                NekoLuckGaugeImage2.fillAmount = 1f;
            }
            else if (nowLuck <= oneStep)
            {
                // Progress within the first step fills only gauge 1. For example, nowLuck 10 with
                // oneStep 20 gives 0.5.
                NekoLuckGaugeImage1.fillAmount = (nowLuck / oneStep);
                NekoLuckGaugeImage2.fillAmount = 0f;
            }
            else
            {
                NekoLuckGaugeImage1.fillAmount = 1f;
                // Past the first step, gauge 1 stays full and gauge 2 spans the remaining four
                // steps. For example, nowLuck 60 with oneStep 20 gives (60-20)/80 = 0.5.
                NekoLuckGaugeImage2.fillAmount = (nowLuck - oneStep) / (oneStep * 4);
            }
            // Resets the tint and raycast that the locked branch may have changed during an
            // earlier SetUp on this card.
            this.nekoImage.color = new Color(1f, 1f, 1f, 1f);
            buttonImage.raycastTarget = true;
        }
        // Every SetUp returns the card to the first detail page.
        DetailText1.SetActive(true);
        DetailText2.SetActive(false);
        DetailText3.SetActive(false);
    }


    public void ChangeDetailText()
    {
        // If none of the three pages is active, no page changes, but the sound still plays.
        if (this.DetailText1.activeSelf)
        {
            DetailText1.SetActive(false);
            DetailText2.SetActive(true);
            DetailText3.SetActive(false);
        }
        else if (this.DetailText2.activeSelf)
        {
            DetailText1.SetActive(false);
            DetailText2.SetActive(false);
            DetailText3.SetActive(true);
        }
        else if (this.DetailText3.activeSelf)
        {
            DetailText1.SetActive(true);
            DetailText2.SetActive(false);
            DetailText3.SetActive(false);
        }
        AudioManager.instance.PlaySE("page09", false);
    }
}
