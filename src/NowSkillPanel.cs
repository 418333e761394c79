/*
 * Shows the player's selected cat before a run starts, with its image, name, boosted stats, main
 * skill icon and one entry for each active sub-skill. All filling happens once, in Awake. It reads
 * NekoDataManager, PlayerDataManager and SkillManager, so those singletons must already exist when
 * the panel is instantiated. The stats are drawn digit by digit through NumberImage, showing each
 * value multiplied by its SkillManager factor to one decimal place. Pressing the back button
 * starts the game through InGameManager and destroys the panel, so the panel is built fresh each
 * time it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NowSkillPanel : MonoBehaviour
{
    [SerializeField]
    GameObject nekoImage;

    [SerializeField]
    GameObject nekoName;

    [SerializeField]
    GameObject mainSkillImage;

    [SerializeField]
    GameObject subskillObj;

    [SerializeField]
    Sprite[] mainskill_sprite;

    [SerializeField]
    Sprite[] subskill_sprite;

    /// <summary>
    /// Local positions for the sub-skill entries, taken in order; there must be at least as many as
    /// there are active sub-skills.
    /// </summary>
    [SerializeField]
    Vector3[] m_pos;

    /// <summary>
    /// Indexed as 0 speed, 1 stamina, 2 charisma, matching SetArrow.
    /// </summary>
    [SerializeField]
    GameObject[] arrows;

    NekoData nekoData;

    /// <summary>
    /// Digit image objects for each stat, lowest digit at index 0. Each array needs at least three
    /// entries, because index 2 is hidden for values below 10.
    /// </summary>
    [SerializeField]
    GameObject[] speedNum;
    [SerializeField]
    GameObject[] staminaNum;
    [SerializeField]
    GameObject[] charismaNum;

    NumberImage numberImage;

    /// <summary>
    /// Any NumberImage in the scene will do, because NumberImageUpadte writes to the target object
    /// passed to it, not to itself. nekoData must be loaded before the Set calls, which all read
    /// it.
    /// </summary>
    private void Awake()
    {
        numberImage = FindObjectOfType<NumberImage>();
        nekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);

        SetNekoImage();

        SetParameter();

        SetSubSkill();

        SetArrow();
    }

    /// <summary>
    /// The panel destroys itself right after starting the game, so a second press is not possible.
    /// </summary>
    public void PushBackBoutton()
    {
        InGameManager.instance.GameStart();
        Destroy(gameObject);
    }

    public void SetNekoImage()
    {
        nekoImage.GetComponent<Image>().sprite = nekoData.GetImage();
    }

    /// <summary>
    /// Each stat is multiplied by its skill factor, scaled by 10 and truncated. Example: speed 3.0
    /// × 1.2 = 3.6 → 36, so digit 0 shows 6, digit 1 shows 3, and digit 2 would show 0 but is
    /// hidden because 3.6 &lt; 10. A value of 12.37 gives 123 across the three digits.
    /// </summary>
    public void SetParameter()
    {
        nekoName.GetComponent<Text>().text = nekoData.nekoName;

        //小数点以下1桁まで表示にしたので
        float tempSpeed = nekoData.getSpeed() * SkillManager.instance.SpeedUpValue;
        int tempDigit = 1;
        for (int i = 0; i < speedNum.Length; i++)
        {
            // The cast truncates rather than rounds, so 3.69 shows as 36. The same value is
            // recomputed on each pass, and only tempDigit changes between digits.
            int tempNum = (int)(tempSpeed * 10);
            numberImage.NumberImageUpadte(tempNum, tempDigit, speedNum, i);
            tempDigit *= 10;
        }

        //本物は3桁だから桁0処理
        if(tempSpeed < 10)
        {
            speedNum[2].SetActive(false);
        }


        float tempStamina = nekoData.getStamina() * SkillManager.instance.StaminaUpValue;
        tempDigit = 1;
        for (int i = 0; i < staminaNum.Length; i++)
        {
            int tempNum = (int)(tempStamina * 10);
            numberImage.NumberImageUpadte(tempNum, tempDigit, staminaNum, i);
            tempDigit *= 10;
        }
        //本物は3桁だから桁0処理
        if (tempStamina < 10)
        {
            staminaNum[2].SetActive(false);
        }


        float tempCharisma = nekoData.getCharisma() * SkillManager.instance.CharismaUpValue;
        tempDigit = 1;
        for (int i = 0; i < charismaNum.Length; i++)
        {
            int tempNum = (int)(tempCharisma * 10);
            numberImage.NumberImageUpadte(tempNum, tempDigit, charismaNum, i);
            tempDigit *= 10;
        }
        //本物は3桁だから桁0処理
        if (tempCharisma < 10)
        {
            charismaNum[2].SetActive(false);
        }

        NekoSkill skillData = NekoDataManager.instance.GetNekoSkill(PlayerDataManager.instance.neko);

        //idからメインスキルのデータ
        NEKOSKILL.NEKO_MAIN_SKILL mainskillID = skillData.LeaderSkill;

        Image maniskillimage = mainSkillImage.GetComponent<Image>();

        // Maps each of twelve main skills to mainskill_sprite indices 0 to 11, so the array needs
        // twelve sprites. Any other value leaves the image's existing sprite in place.
        switch (mainskillID)
        {
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_UP:
                maniskillimage.sprite = mainskill_sprite[0];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_ADD:
                maniskillimage.sprite = mainskill_sprite[1];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GAUGE_DECREASE:
                maniskillimage.sprite = mainskill_sprite[2];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GUARD_NUM:
                maniskillimage.sprite = mainskill_sprite[3];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GURD_PROBABILITY:
                maniskillimage.sprite = mainskill_sprite[4];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_SCORE_UP:
                maniskillimage.sprite = mainskill_sprite[5];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_MATATABI:
                maniskillimage.sprite = mainskill_sprite[6];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_DASH_SPEED_UP:
                maniskillimage.sprite = mainskill_sprite[7];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_FISH_UP:
                maniskillimage.sprite = mainskill_sprite[8];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_NEKODAMARI:
                maniskillimage.sprite = mainskill_sprite[9];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_OBSTACLE_DECREASE:
                maniskillimage.sprite = mainskill_sprite[10];
                break;
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GAUGE_MAXDOWN:
                maniskillimage.sprite = mainskill_sprite[11];
                break;
        }
    }

    /// <summary>
    /// Builds one UI entry for each entry in SkillManager's current sub-skill dictionary. The
    /// values are copied in the order the keys enumerate, and entry i is placed at m_pos[i]. Two
    /// cats with the same sub-skill produce two separate entries.
    /// </summary>
    void SetSubSkill()
    {
        Dictionary<NekoData.NekoId, NEKOSKILL.NEKO_SUB_SKILL> dictionary = new Dictionary<NekoData.NekoId, NEKOSKILL.NEKO_SUB_SKILL>();
        List<NEKOSKILL.NEKO_SUB_SKILL> skillList = new List<NEKOSKILL.NEKO_SUB_SKILL>();

        dictionary = SkillManager.instance.GetNowSubSkillDictionary();

        List<NekoData.NekoId> entrys = new List<NekoData.NekoId>(dictionary.Keys);
        foreach (NekoData.NekoId key in entrys)
        {
            NEKOSKILL.NEKO_SUB_SKILL value = dictionary[key];
            skillList.Add(value);
        }

        for (int i = 0; i < dictionary.Count; i++)
        {
            GameObject tempSubSkillObj = Instantiate(subskillObj, new Vector3(0, 0, 0), Quaternion.identity);
            // Setting parent keeps the world position, but the localPosition on the next line then
            // overrides it, so only m_pos decides placement.
            tempSubSkillObj.transform.parent = gameObject.transform;
            tempSubSkillObj.transform.localPosition = new Vector3(m_pos[i].x, m_pos[i].y, m_pos[i].z);

            Image skillimage = tempSubSkillObj.transform.Find("skillImage").gameObject.GetComponent<Image>();
            Text skillText = tempSubSkillObj.transform.Find("skillText").gameObject.GetComponent<Text>();
            // Each case sets the icon from subskill_sprite (indices 0 to 13, so fourteen sprites
            // are needed) and builds the text from the matching SkillManager value's ToString. A
            // value not listed keeps the prefab's default icon and text.
            switch (skillList[i])
            {
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SPEED_UP:
                    skillimage.sprite = subskill_sprite[0];
                    skillText.text = "スピードが" + SkillManager.instance.SpeedUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STAMINA_UP:
                    skillimage.sprite = subskill_sprite[1];
                    skillText.text = "スタミナが" + SkillManager.instance.StaminaUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_CHARISMA_UP:
                    skillimage.sprite = subskill_sprite[2];
                    skillText.text = "カリスマが" + SkillManager.instance.CharismaUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_DASH_SPEED_UP:
                    skillimage.sprite = subskill_sprite[3];
                    skillText.text = "ダッシュのスピードが" + SkillManager.instance.DashSpeedUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SCORE_UP:
                    skillimage.sprite = subskill_sprite[4];
                    skillText.text = "リザルトのスコアが" + SkillManager.instance.ScoreUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GURD_PROBABILITY:
                    skillimage.sprite = subskill_sprite[5];
                    skillText.text = "障害物にぶつかったときに" + SkillManager.instance.GuardProbabilityValue.ToString() + "％の確率で無効にするよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_NEKODAMARI:
                    skillimage.sprite = subskill_sprite[6];
                    skillText.text = "ねこだまりが出現する確率が" + SkillManager.instance.NekodamariValue.ToString() + "％上がるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_FISHNEKO:
                    skillimage.sprite = subskill_sprite[7];
                    skillText.text = "お魚をくわえたねこの出現率が" + SkillManager.instance.FishUpvValue.ToString() + "％上がるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME:
                    skillimage.sprite = subskill_sprite[8];
                    skillText.text = "制限時間が" + SkillManager.instance.StopTimeValue.ToString() + "秒間止まるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MATATABI:
                    skillimage.sprite = subskill_sprite[9];
                    skillText.text = "つっこみねこの出現率が" + SkillManager.instance.MatatabiValue.ToString() + "％上がるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED:
                    skillimage.sprite = subskill_sprite[10];
                    skillText.text = "スタミナが" + SkillManager.instance.StaminaUnlimitedValue.ToString() + "秒間減らなくなるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_UP:
                    skillimage.sprite = subskill_sprite[11];
                    skillText.text = "フィーバーゲージの上昇値が" + SkillManager.instance.GaugeUpValue.ToString() + "倍になるよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_MAXDOWN:
                    skillimage.sprite = subskill_sprite[12];
                    skillText.text = "フィーバーゲージの最大値が" + SkillManager.instance.GaugeMaxDownValue.ToString() + "匹分減るよ";
                    break;
                case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP:
                    skillimage.sprite = subskill_sprite[13];
                    skillText.text = SkillManager.instance.MaxDashValue.ToString() + "秒間ダッシュ速度が2倍になるけどスタミナ消耗も2倍になる";
                    break;
            }
        }
    }

    /// <summary>
    /// An arrow stays visible only when its multiplier is above 1. A factor of exactly 1, meaning
    /// no boost, hides it.
    /// </summary>
    public void SetArrow()
    {
        if(SkillManager.instance.SpeedUpValue <= 1)
        {
            arrows[0].SetActive(false);
        }
        if (SkillManager.instance.StaminaUpValue <= 1)
        {
            arrows[1].SetActive(false);
        }
        if (SkillManager.instance.CharismaUpValue <= 1)
        {
            arrows[2].SetActive(false);
        }
    }
}
