/*
 * Long-lived singleton that forwards event requests to three serialized period components: Twitter
 * ranking, event gacha and login news. The Twitter and login-news forwarders run their period
 * checks themselves before delegating. The gacha add and banner forwarders do not, so they work
 * from whatever state the last ExcuteEventGtyaSeasonCheck call left.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    [SerializeField]
    private Twitterrankingperiod TwitterRankingCs;

    [SerializeField]
    private EventGatyaPeriod EventGatyaCs;

    [SerializeField]
    private LoginNewsPeriod LoginNewsCs;


    private static EventManager _instance = null;
    public static EventManager instance { get { return _instance; } }

    void Awake()
    {

        // A second copy, for example from reloading a scene that contains one, destroys itself so
        // the first instance and its serialized references are kept.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// ツイッター投稿のランキング用
    /// </summary>
    public void ExcuteTwitterRanking(GameObject objectParent)
    {
        // Only this forwarder tolerates a missing component; the other forwarders use theirs
        // directly.
        if (TwitterRankingCs == null)
        {
            return;
        }
        // Both period checks run on every call, before the plate is filled.
        TwitterRankingCs.CheckInEventSeason();
        TwitterRankingCs.CheckInEventSeasonContinuity();
        TwitterRankingCs.TwitterRankingObject(objectParent);
    }

    /// <summary>
    /// 開催中かをチェックした後に処理を行う
    /// </summary>
    public void ExcuteEventGtyaSeasonCheck()
    {
        EventGatyaCs.CheckInEventSeason();
        EventGatyaCs.CheckInEventSeasonContinuity();
    }

    /// <summary>
    /// ガチャにイベントでおもちゃの追加
    /// </summary>
    /// <param name="eventrare"></param>
    /// <returns></returns>
    public ToyData[] ExcuteEvntGatyaAdd(NPlaything.RARITY eventrare)
    {
        return EventGatyaCs.EvntGatyaAdd(eventrare);
    }

    /// <summary>
    /// ガチャのバナーとピックアップパネルのセット
    /// </summary>
    /// <param name="bunnerobj"></param>
    public void EventBunnerSet(GameObject bunnerobj)
    {
        EventGatyaCs.EventBunnerSet(bunnerobj);
    }

    /// <summary>
    /// LoginNewsがゲームのシーズンだったらの判定
    /// </summary>
    public bool LoginNewsSeasonCheck()
    {
        // Only the main-period check runs here, and the value returned is isEventSeasonReturn, not
        // isEventSeason.
        LoginNewsCs.CheckInEventSeason();
        return LoginNewsCs.isEventSeasonReturn;
    }

}
