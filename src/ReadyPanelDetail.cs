/*
 * Fills the pre-run detail panel with a cat's image, name, three stats and home-cat skill from
 * NekoData, then sets the affection gauge from the saved value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadyPanelDetail : MonoBehaviour
{
    [SerializeField]
    private Image nekoImage;
    [SerializeField]
    private Text nekoName;
    [SerializeField]
    private Text speed;
    [SerializeField]
    private Text stamina;
    [SerializeField]
    private Text charisma;
    [SerializeField]
    private Text leaderSkill;
    [SerializeField]
    private Text leaderText;

    public void SetUp(NekoData nekoData)
    {
        this.nekoImage.sprite = nekoData.GetImage();
        this.nekoName.text = nekoData.nekoName;
        int status = nekoData.getSpeed();
        this.speed.text = "スピード " + status;
        status = nekoData.getStamina();
        this.stamina.text = "スタミナ " + status;
        status = nekoData.getCharisma();
        this.charisma.text = "カリスマ " + status;
        this.leaderSkill.text = "うちねこスキル:" + nekoData.nekoSkillData.skillName;
        this.leaderText.text = "説明:" + nekoData.nekoSkillData.skillIndex;

        // The gauge is found by a scene-wide name search, so an object named NekoNatukiGauge must
        // exist when SetUp runs.
        Image NatukiGageImage = GameObject.Find("NekoNatukiGauge").GetComponent<Image>();
        // The loaded affection is stored on nekoData and divided by natsukiLevel; fillAmount
        // clamps the result to 0..1.
        nekoData._natsuki = CollectNekoNumManager.instance.LoadNekoNatuki(nekoData.nekoId);
        NatukiGageImage.fillAmount = (nekoData._natsuki) / nekoData.natsukiLevel;
    }
}
