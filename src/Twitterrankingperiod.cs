/*
 * Fills a Twitter ranking plate with the ranking kind and a Japanese date range for whichever of
 * two configured periods is active. The start and end fields from EventBase become DateTime
 * values, and the end is shown one minute before its hour. Each date is tagged with its weekday.
 * Unlike the gacha event, the two flags are tested independently, so when both are true the
 * continuation period overwrites the main one's text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Twitterに投稿するランキングの期限
/// </summary>
public class Twitterrankingperiod : EventBase
{

    public enum TwttierRankinguKind
    {
        NekoChain_ALL,
        NekoChain_Rare,
        NekoChain_Nomal,
        PlayTime,
        TotalScore
    }
    [SerializeField]
    private TwttierRankinguKind RankingKind;
    [SerializeField]
    private TwttierRankinguKind RankingKindContinuity;

    /// <summary>
    /// Indexed by TwttierRankinguKind cast to int, so each string must sit at the same position as
    /// its enum value; adding a kind needs a matching entry here.
    /// </summary>
    private string[] KindText = { "すべてのねこのつなげた数", "レアねこのつなげた数", "ノーマルねこのつなげた数", "プレイ時間", "スコア" };

    /// <summary>
    /// 初期化
    /// </summary>
    public override void InitializeContent()
    {

    }

    /// <summary>
    /// ツイッターランキング投稿関係の処理
    /// </summary>
    /// <param name="TwitterRankingPlate"></param>
    public void TwitterRankingObject(GameObject TwitterRankingPlate)
    {
        if (isEventSeason)
        {
            // Find returns null for a missing child, so the plate needs children named
            // RankingKindText and Period.
            Text kindtext = TwitterRankingPlate.transform.Find("RankingKindText").gameObject.GetComponent<Text>();
            // The cast gives the declaration position, for example PlayTime → 3 → プレイ時間.
            kindtext.text = KindText[(int)RankingKind];

            // 開始時間情報をDateTime型に変換する
            DateTime dateStart = new DateTime(startYear, startMonth, startDay);
            // The hour is added to midnight of the start day, so a startHour of 24 or more rolls
            // into the next day.
            dateStart = dateStart.AddHours(startHour);
            //曜日の文字を表示ようする
            string starttime = ChackWeekJa(dateStart);

            // 終了時間情報をDateTime型に変換する
            DateTime dateEnd = new DateTime(endYear, endMonth, endDay);
            dateEnd = dateEnd.AddHours(endHour).AddMinutes(-1);
            //曜日の文字を表示ようする
            string endtime = ChackWeekJa(dateEnd);

            Text PeriodText = TwitterRankingPlate.transform.Find("Period").gameObject.GetComponent<Text>();
            // The end is shown as the minute before endHour, with its day. For example, endHour 12
            // prints 11:59まで, and endHour 0 23:59 of the day before.
            PeriodText.text = dateStart.Month + "/" + dateStart.Day + starttime + dateStart.Hour + ":00~" + dateEnd.Month + "/" + dateEnd.Day + endtime + dateEnd.Hour + ":59まで";

        }

        // This is an if, not an else if, so when both flags are true these values replace the main
        // period's.
        if (isEventSeasonReturnContinuity)
        {
            Text kindtext = TwitterRankingPlate.transform.Find("RankingKindText").gameObject.GetComponent<Text>();
            kindtext.text = KindText[(int)RankingKindContinuity];

            // 開始時間情報をDateTime型に変換する
            DateTime dateStart = new DateTime(startYearContinuity, startMonthContinuity, startDayContinuity);
            dateStart = dateStart.AddHours(startHourContinuity);
            //曜日の文字を表示ようする
            string starttime = ChackWeekJa(dateStart);

            // 終了時間情報をDateTime型に変換する
            DateTime dateEnd = new DateTime(endYearContinuity, endMonthContinuity, endDayContinuity);
            dateEnd = dateEnd.AddHours(endHourContinuity).AddMinutes(-1);
            //曜日の文字を表示ようする
            string endtime = ChackWeekJa(dateEnd);

            Text PeriodText = TwitterRankingPlate.transform.Find("Period").gameObject.GetComponent<Text>();
            // Hours print without a leading zero, so startHour 9 gives 9:00~.
            PeriodText.text = dateStart.Month + "/" + dateStart.Day + starttime + dateStart.Hour + ":00~" + dateEnd.Month + "/" + dateEnd.Day + endtime + dateEnd.Hour + ":59まで";
        }
    }

    /// <summary>
    /// Maps each DayOfWeek to its Japanese day character in parentheses. All seven days are
    /// covered, so the empty default is never returned for a valid date.
    /// </summary>
    private string ChackWeekJa(DateTime EventTime)
    {
        string week = string.Empty;
        switch (EventTime.DayOfWeek)
        {
            case DayOfWeek.Sunday:
                week = "(日)";
                break;
            case DayOfWeek.Monday:
                week = "(月)";
                break;
            case DayOfWeek.Tuesday:
                week = "(火)";
                break;
            case DayOfWeek.Wednesday:
                week = "(水)";
                break;
            case DayOfWeek.Thursday:
                week = "(木)";
                break;
            case DayOfWeek.Friday:
                week = "(金)";
                break;
            case DayOfWeek.Saturday:
                week = "(土)";
                break;
        }
        return week;
    }
}
