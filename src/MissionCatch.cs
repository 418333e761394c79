/*
 * Runs a catch, fever or streak mission, chosen by TYPE. Each activation looks up InGameManager
 * and MissionFactory, takes a baseline for its type and starts a coroutine that checks progress
 * every frame. Once progress since the baseline reaches GoalNum at MissionFactory's clearNum, it
 * starts the linked MissionClear fade. That fade pays the reward from this component's arrays at
 * the same index and turns this mission off.
 */
using UnityEngine;
using System.Collections;

public class MissionCatch : MonoBehaviour
{
    /// <summary>
    /// These four arrays are indexed by MissionFactory.clearNum, so each needs more entries than
    /// the number of missions cleared so far.
    /// </summary>
    public float[] CompensationTime;    //ミッション達成時の猫獲得秒数
    public long[] CompensationScore;    //ミッション達成時の猫獲得スコア数
    public int[] CompensationFish;		//ミッション完了時のおさかな獲得数
    public int[] GoalNum;               //ゴールテーブルで設定した数の確認用

    private GameObject InGMGameObject;
    private InGameManager InGameManagerCs;

    private GameObject missionFGameObject;
    public MissionFactory missionFactoryCs;

    private IEnumerator loop;

    [SerializeField]
    private GameObject missionClear;

    [SerializeField]
    public MissionType TYPE;
    [SerializeField]
    public int countNum;

    void Start()
    {
    }

    /// <summary>
    /// Runs on every activation, so the baseline is taken afresh each time the mission is shown
    /// again.
    /// </summary>
    void OnEnable()
    {
        InGMGameObject = GameObject.Find("InGameManager");
        InGameManagerCs = InGMGameObject.GetComponent<InGameManager>();

        missionFGameObject = GameObject.Find("MissionFactory");
        missionFactoryCs = missionFGameObject.GetComponent<MissionFactory>();

        switch (TYPE)
        {
            case MissionType.CATCH:
                countNum = InGameManagerCs.NekoList.Count - 1;
                break;
            case MissionType.CONTINUITY:
                InGameManager.instance.nekoContinuity = 0;
                break;
            case MissionType.FIVER:
                countNum = FiverBarManager.instance.fiverNum;
                break;
        }

        loop = Loop();
        StartCoroutine(loop);
    }

    private IEnumerator Loop()
    {
        while (true)
        {
            // Yields first, so the first check happens on the frame after activation.
            yield return null;
            switch (TYPE)
            {
                case MissionType.CATCH:
                    MissionCatchUpdate();
                    break;
                case MissionType.CONTINUITY:
                    MissionContinuity();
                    break;
                case MissionType.FIVER:
                    MissionFiverUpdate();
                    break;
            }
        }
    }

    //指定数分猫を捕まえさせるミッション
    void MissionContinuity()
    {
        MissionImage mImage = transform.Find("MissionImage").gameObject.GetComponent<MissionImage>();
        //ミッション可視化後だけ発動
        if (mImage.IsAnimation)
        {
            return;
        }

        // The IsAnimation guard keeps the clear fade from being restarted on every frame while it
        // plays.
        if (GoalNum[missionFactoryCs.clearNum] <= InGameManager.instance.nekoContinuity)
        {
            if (missionClear.GetComponent<MissionClear>().IsAnimation == false)
            {
                missionClear.GetComponent<MissionClear>().StartAnimation();
            }
        }
    }

    //指定数フィーバーさせるミッション
    void MissionFiverUpdate()
    {
        MissionImage mImage = transform.Find("MissionImage").gameObject.GetComponent<MissionImage>();
        //ミッション可視化後だけ発動
        if (mImage.IsAnimation)
        {
            return;
        }

        // Counts only fevers since activation: with fiverNum at 2 at the start and a goal of 3, it
        // clears when fiverNum reaches 5.
        if (GoalNum[missionFactoryCs.clearNum] <= FiverBarManager.instance.fiverNum - countNum)
        {
            if (missionClear.GetComponent<MissionClear>().IsAnimation == false)
            {
                missionClear.GetComponent<MissionClear>().StartAnimation();
            }
        }
    }


    //指定数猫を捕まえさせるミッション
    void MissionCatchUpdate()
    {
        MissionImage mImage = transform.Find("MissionImage").gameObject.GetComponent<MissionImage>();
        //ミッション可視化後だけ発動
        if (mImage.IsAnimation)
        {
            return;
        }

        // Example: NekoList holds 4 at activation, so countNum is 3. A goal of 5 is met once
        // NekoList reaches 9, since 9 - 1 - 3 = 5.
        if (GoalNum[missionFactoryCs.clearNum] <= InGameManagerCs.NekoList.Count - 1 - countNum)
        {
            if (missionClear.GetComponent<MissionClear>().IsAnimation == false)
            {
                missionClear.GetComponent<MissionClear>().StartAnimation();
            }
        }
    }

    public enum MissionType
    {
        CATCH,
        FIVER,
        CONTINUITY
    };
}
