/*
 * Fills a debug panel of Text labels with the leader neko's stats and skill, then with each
 * SkillManager skill total. Closing the panel resumes play through InGameManager.GameStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugPanel : MonoBehaviour {

    /// <summary>
    /// Start indexes this from 0 through 18, so it needs at least 19 entries, each carrying a Text
    /// component.
    /// </summary>
    [SerializeField]
    private GameObject[] obj;

    // Use this for initialization
    void Start () {
        // The leader is whichever neko id PlayerDataManager currently holds.
        NekoData leaderNekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);

        obj[0].GetComponent<Text>().text = "リーダー猫  スピード:"+
            leaderNekoData.getSpeed()+
            "スタミナ:" + leaderNekoData.getStamina()+
            "カリスマ:" + leaderNekoData.getCharisma();


        // Shows the leader skill's name and its MainSkillValue, which is the same value the switch
        // below subtracts.
        obj[1].GetComponent<Text>().text = "リーダースキル  "+
            leaderNekoData.nekoSkillData.skillName+":"+
            leaderNekoData.nekoSkillData.MainSkillValue;

        // These are local copies of the SkillManager totals; the switch below edits only these
        // locals and never SkillManager itself.
        float speedUp = SkillManager.instance.SpeedUpValue;
        float staminaUp = SkillManager.instance.StaminaUpValue;
        float charismaUp = SkillManager.instance.CharismaUpValue;
        float dashSpeedUp = SkillManager.instance.DashSpeedUpValue;
        float scoreUp = SkillManager.instance.ScoreUpValue;
        float timeAdd = SkillManager.instance.TimeAddValue;
        float guardProbability = SkillManager.instance.GuardProbabilityValue;
        float nekodamari = SkillManager.instance.NekodamariValue;
        float fishUp = SkillManager.instance.FishUpvValue;
        float stopTime = SkillManager.instance.StopTimeValue;
        float guardNum = SkillManager.instance.GuardNumValue;
        float matatabi = SkillManager.instance.MatatabiValue;
        float staminaUnlimited = SkillManager.instance.StaminaUnlimitedValue;
        float gaugeUp = SkillManager.instance.GaugeUpValue;
        float gaugeMaxDown = SkillManager.instance.GaugeMaxDownValue;
        float maxDash = SkillManager.instance.MaxDashValue;

        // Subtracts the leader skill's MainSkillValue from the matching total, so that figure is
        // shown without that amount. For example, TimeAddValue 10 with a SKILL_TIME_ADD leader of
        // 3 shows 7. Skills not listed here, such as speed up, stop time or unlimited stamina, are
        // shown unchanged.
        switch (leaderNekoData.nekoSkillData.LeaderSkill) {
            /* リーダースキル処理 */
            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_ADD:
                timeAdd -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GUARD_NUM:
                guardNum -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GURD_PROBABILITY:
                guardProbability -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_SCORE_UP:
                scoreUp -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_MATATABI:
                matatabi -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_DASH_SPEED_UP:
                dashSpeedUp -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_FISH_UP:
                fishUp -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_NEKODAMARI:
                nekodamari -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

            case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GAUGE_MAXDOWN:
                gaugeMaxDown -= leaderNekoData.nekoSkillData.MainSkillValue;
                break;

        }

            // Shows how many entries the current sub skill dictionary holds rather than listing
            // them.
            obj[2].GetComponent<Text>().text = "発動サブスキル:" + SkillManager.instance.GetNowSubSkillDictionary().Count;
        // Labels 3 to 18 each pair a fixed caption with the adjusted or raw float total.
        obj[3].GetComponent<Text>().text = "スピードアップ" + speedUp;
        obj[4].GetComponent<Text>().text = "スタミナアップ" + staminaUp;
        obj[5].GetComponent<Text>().text = "カリスマアップ" + charismaUp;
        obj[6].GetComponent<Text>().text = "げんかいとっぱ" + dashSpeedUp;
        obj[7].GetComponent<Text>().text = "スコアアップ" + scoreUp;
        obj[8].GetComponent<Text>().text = "追加時間増加" + timeAdd;
        obj[9].GetComponent<Text>().text = "どきどきガード" + guardProbability;
        obj[10].GetComponent<Text>().text = "ねこだまり生成" + nekodamari;
        obj[11].GetComponent<Text>().text = "おさかな猫出現" + fishUp;
        obj[12].GetComponent<Text>().text = "時間停止" + stopTime;
        obj[13].GetComponent<Text>().text = "絶対ガード" + guardNum;
        obj[14].GetComponent<Text>().text = "またたび" + matatabi;
        obj[15].GetComponent<Text>().text = "スタミナ無限化" + staminaUnlimited;
        obj[16].GetComponent<Text>().text = "ゲージアップ" + gaugeUp;
        obj[17].GetComponent<Text>().text = "MAXゲージダウン" + gaugeMaxDown;
        obj[18].GetComponent<Text>().text = "全力ダッシュ" + maxDash;
    }


    /// <summary>
    /// Resumes the game before removing the panel, just as StopPanel's back button does.
    /// </summary>
    public void PushBackBoutton()
    {
        InGameManager.instance.GameStart();
        // Destroying the whole object removes every label with it, so Start runs again only on a
        // newly created panel.
        Destroy(this.gameObject);

    }
}
