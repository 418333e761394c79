/*
 * Plays the mission-clear effect and pays its reward. StartAnimation keeps the image's colour,
 * sets alpha to zero, shows the image, plays a sound and starts a coroutine that raises alpha each
 * frame. When the image is fully opaque, the coroutine hides it and copies the linked
 * MissionCatch's time, score and fish rewards for the current clearNum into InGameManager. It then
 * turns the mission and its progress display off, and only after that increments clearNum.
 * IsAnimation tells MissionCatch whether the fade is still running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionClear : MonoBehaviour {

    private GameObject InGMGameObject;
    private InGameManager InGameManagerCs;

    private GameObject missionFGameObject;
    private MissionFactory missionFactoryCs;

    [SerializeField]
    private GameObject Mission;
    [SerializeField]
    private GameObject MissionProgress;

    public bool IsAnimation { get; private set; }

    private Image image;
    private float red;
    private float green;
    private float blue;
    private float alpha;

    private IEnumerator loop;
    float currentTime;
    float time = 1.0f;

    void Start()
    {
        IsAnimation = false;

        InGMGameObject = GameObject.Find("InGameManager");
        InGameManagerCs = InGMGameObject.GetComponent<InGameManager>();

        missionFGameObject = GameObject.Find("MissionFactory");
        missionFactoryCs = missionFGameObject.GetComponent<MissionFactory>();
    }

    public void StartAnimation()
    {
        image = gameObject.GetComponent<Image>();
        red = image.color.r;
        green = image.color.g;
        blue = image.color.b;
        image.color = new Color(red, green, blue, 0.0f);
        currentTime = 0.0f;
        IsAnimation = true;
        image.enabled = true;
        AudioManager.instance.PlaySE("decision4");

        loop = Loop();
        StartCoroutine(loop);
    }

    private IEnumerator Loop()
    {
        while (true)
        {
            yield return null;
            // Lerp clamps its factor to 0–1, so alpha reaches exactly 1 once currentTime reaches
            // time (1 second). At about 60 frames per second that takes roughly 60 frames.
            alpha = Mathf.Lerp(0.0f, 1.0f, currentTime / time);
            image.color = new Color(red, green, blue, alpha);
            if (alpha >= 1.0f)
            {
                image.enabled = false;

                // 待たない為に止めておく
                currentTime = 0.0f;
                IsAnimation = false;
                image.enabled = false;

                // Rewards are read before clearNum is incremented below, so they come from the
                // entry for the mission just finished.
                InGameManagerCs.CompensationTime = Mission.GetComponent<MissionCatch>().CompensationTime[missionFactoryCs.clearNum];        //報酬の値取得
                InGameManagerCs.CompensationScore = Mission.GetComponent<MissionCatch>().CompensationScore[missionFactoryCs.clearNum];
                InGameManagerCs.CompensationFishCount = Mission.GetComponent<MissionCatch>().CompensationFish[missionFactoryCs.clearNum];
                InGameManagerCs.clearCount++;                                                 //報酬発生フラグをON
                missionFactoryCs.On = true;                                                   //回避を固定
                missionFactoryCs.timeleft = 1.0f;
                MissionProgress.SetActive(false);                                         //現在のミッションをオフに
                Mission.SetActive(false);                                                //ミッションオフ
                // Moving this above the reward reads would pay the next mission's rewards instead.
                missionFactoryCs.clearNum++;
                Debug.Log("ミッションボーナス" + InGameManagerCs.CompensationTime + "秒" + InGameManagerCs.CompensationScore + "点");
                StopCoroutine(loop);
            }
            currentTime += Time.deltaTime;
        }
    }
}
