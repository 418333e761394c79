/*
 * Shows one limited-mission row and handles claiming its reward. Set picks the reward icon and
 * amount, writes the title and the progress text for the mission's category, and for a cleared
 * mission switches the background and chooses between the claim button and the "received" marker.
 * PushButtom turns the reward into a PresentData, adds it to PresentStock and saves the received
 * flag, so a later Set shows the marker instead of the button.
 */
using UnityEngine;
using UnityEngine.UI;

//ミッションの画像表示をする子クラス
public class LimitMissionImage : MonoBehaviour
{
    [SerializeField]
    private Text titletext;

    [SerializeField]
    private Text achievement;

    [SerializeField]
    private GameObject Reward;

    [SerializeField]
    private Sprite[] PresentSprite;

    [SerializeField]
    private Sprite[] ClearSprite;

    [SerializeField]
    private Button buttom;

    [SerializeField]
    public LimitMissionData missiondat;

    [SerializeField]
    public GameObject getReward;

    public void Set(LimitMissionData dat,int index)
    {
        var image = Reward.GetComponent<Image>();
        Text rewardText = Reward.transform.Find("Text").gameObject.GetComponent<Text>();

        missiondat = dat;
        int require = 0;  //達成に必要な数
        long achieve = 0; //現在の達成数
        require = dat.require;

        // A cleared mission shows its full requirement. Otherwise each category case below reads
        // the live counter from LimitMissionManager.
        if (dat.IsClear)
        {
            achieve = dat.require;
        }
        
        // Amount and reward kind are read by the index passed in, which is the row's position.
        rewardText.text = LimitMissionManager.instance.REWARD_NUM[index].ToString();

        // Sprite indices: heart uses 0, fish uses 1 and ticket uses 2. A category not listed
        // leaves the sprite unchanged.
        switch (LimitMissionManager.instance.REWARDS[index])//REWARD_CATEGORYに基づいて
        {
            case Mission.REWARD_CATEGORY.REWARD_FISH:
                image.sprite = PresentSprite[1];
                break;

            case Mission.REWARD_CATEGORY.REWARD_HEART:
                image.sprite = PresentSprite[0];
                break;

            case Mission.REWARD_CATEGORY.REWARD_TICKET:
                image.sprite = PresentSprite[2];
                break;
        }
        //自身のミッション番号に基づいて
        //クリアの状況を見に行って当てはめる
        switch (dat.requireCategory)
        {
            case Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME:
                if (!dat.IsClear)
                {
                    achieve = LimitMissionManager.instance.limitHeart;
                }
                titletext.text = LimitMissionManager.instance.EventTargetName + "をつかってハートを" + require + "こ消費しよう";
                achievement.text = "達成度         " + achieve + "/" + require;
                break;
            case Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO:
                if (!dat.IsClear)
                {
                    achieve = LimitMissionManager.instance.nekoGetNum;
                }
                titletext.text = LimitMissionManager.instance.EventTargetName + "をつかってねこを" + require+ "ひきつなげよう";
                achievement.text = "達成度         " + achieve + "/" + require;
            
                break;
            case Mission.REQUIRE_CATEGORY.MISSION_GET_FISH:
                if (!dat.IsClear)
                {
                    achieve = LimitMissionManager.instance.getFish;
                }
        
                titletext.text = LimitMissionManager.instance.EventTargetName + "をつかっておさかなを" + require + "匹あつめよう";
                achievement.text = "達成度         " + achieve + "/" + require;
            
                break;
            case Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE:
                if (!dat.IsClear)
                {
                    achieve = LimitMissionManager.instance.getScore;
                }
        
                titletext.text = LimitMissionManager.instance.EventTargetName + "をつかってスコア" + require + "点めざそう";
                achievement.text = "達成度      " + achieve + "/" + require;
            
                break;
            case Mission.REQUIRE_CATEGORY.MISSION_PLAYTIME:
                if (!dat.IsClear)
                {
                    achieve = LimitMissionManager.instance.playTime;
                }
                titletext.text = LimitMissionManager.instance.EventTargetName + "をつかってげーむを" + require + "秒あそぼう";
                achievement.text = "達成度         " + achieve + "/" + require;
            
                break;
        }
        if(dat.IsClear)
        {
            base.gameObject.GetComponent<Image>().sprite = ClearSprite[0];

            // 0 means not yet received, so the button is enabled. Any other value shows getReward
            // instead.
            int receiveFlag = SaveData.instance.LoadInt("LimitMissionReceive" + missiondat.missionID, 0);
            if(receiveFlag == 0)
            {
                buttom.enabled = true;
            }
            else
            {
                getReward.SetActive(true);
            }
        }
    }

    public void PushButtom()
    {
        // Here the reward table is indexed by missionID rather than by the index given to Set.
        int index = missiondat.missionID;
        // The PresentData component on this same object is filled in and queued, so the row needs
        // one.
        PresentData data = base.gameObject.GetComponent<PresentData>();
        data.presentDate = System.DateTime.Now;
        switch (LimitMissionManager.instance.REWARDS[index])//REWARD_CATEGORYに基づいて
        {
            case Mission.REWARD_CATEGORY.REWARD_FISH:
                data.kind = PresentData.KIND.PRESENT_FISH;
                data.presentNum = LimitMissionManager.instance.REWARD_NUM[index];
                data.elseReasonText = "限定ミッション報酬";
                break;
            case Mission.REWARD_CATEGORY.REWARD_HEART:
                data.kind = PresentData.KIND.PRESENT_HEART;
                data.presentNum = LimitMissionManager.instance.REWARD_NUM[index];
                data.elseReasonText = "限定ミッション報酬";
                break;
            case Mission.REWARD_CATEGORY.REWARD_TICKET:
                data.kind = PresentData.KIND.PRESENT_NYANTIKE;
                data.presentNum = LimitMissionManager.instance.REWARD_NUM[index];
                data.elseReasonText = "限定ミッション報酬";
                break;
        }
        PresentStock.instance.AddPresent(data);

        buttom.enabled = false;         //受け取りボタンを押せなくする
        
        // Saving 1 here makes Set show getReward rather than the claim button on later displays.
        SaveData.instance.Set("LimitMissionReceive" + missiondat.missionID, 1);      //受け取り済み

        getReward.SetActive(true);
    }
}
