/*
 * Abstract base for timed events that gives each subclass two separately configured windows, a
 * main one and a Continuity one. Each window is set in inspector fields as year, month and day
 * plus an hour offset. CheckInEventSeason and CheckInEventSeasonContinuity compare the local clock
 * to their window and set the matching pair of flags. They call the subclass's InitializeContent
 * only when the current time is inside the window. The flags start false and stay false until a
 * check runs.
 */
using UnityEngine;

public abstract class EventBase : MonoBehaviour
{
    [SerializeField]
    [Header("EventStart")]
    public int startYear;
    [SerializeField]
    public int startMonth;
    [SerializeField]
    public int startDay;
    [SerializeField]
    public int startHour;

    [SerializeField]
    [Header("EventEnd")]
    public int endYear;
    [SerializeField]
    public int endMonth;
    [SerializeField]
    public int endDay;
    [SerializeField]
    public int endHour;
    /// <summary>
    /// Protected flag for subclasses; each check writes the same value to the public hidden copy
    /// below so other components can read it.
    /// </summary>
    protected bool isEventSeason = false;
    [HideInInspector]
    public bool isEventSeasonReturn = false;
    [SerializeField]
    [Header("EventStartContinuity")]
    public int startYearContinuity;
    [SerializeField]
    public int startMonthContinuity;
    [SerializeField]
    public int startDayContinuity;
    [SerializeField]
    public int startHourContinuity;

    [SerializeField]
    [Header("EventEndContinuity")]
    public int endYearContinuity;
    [SerializeField]
    public int endMonthContinuity;
    [SerializeField]
    public int endDayContinuity;
    [SerializeField]
    public int endHourContinuity;
    protected bool isEventSeasonContinuity = false;
    [HideInInspector]
    public bool isEventSeasonReturnContinuity = false;

    /// <summary>
    /// Both checks call this when their window contains the current time, so both running inside
    /// open windows initializes the content twice.
    /// </summary>
    public abstract void InitializeContent();

 public void CheckInEventSeason()
{
    // Uses local device time, so the result follows the device clock and time zone.
    System.DateTime Today = System.DateTime.Now;
    // The DateTime constructor throws for an invalid date, for example year or month 0, so all
    // date fields must be set before a check runs.
    System.DateTime StartDateTime = new System.DateTime(startYear,startMonth,startDay);
    // The hour is added as an offset instead of passed to the constructor, so values of 24 or more
    // roll over: day 10 with hour 30 becomes day 11 at 06:00.
    StartDateTime = StartDateTime.AddHours(startHour);
    System.DateTime EndDateTime = new System.DateTime(endYear,endMonth,endDay);
    EndDateTime = EndDateTime.AddHours(endHour);

    // The window is half-open: the start instant counts as inside and the end instant as outside.
    if(Today < StartDateTime)
    {
        Debug.Log("イベントガチャ期間外");
        this.isEventSeason = false;
        this.isEventSeasonReturn = false;
        return;
    }
    if(EndDateTime <= Today)
    {
        Debug.Log("イベントガチャ期間外");
        this.isEventSeason = false;
        this.isEventSeasonReturn = false;
        return;
    }
    //この条件分岐を抜けたらイベント期間内なのでイベントの内容を初期化する。
    InitializeContent();
    // The flags are set only after InitializeContent returns, so they stay as they were if it
    // throws.
    this.isEventSeason = true;
    this.isEventSeasonReturn = true;

}
 public void CheckInEventSeasonContinuity()
 {
    // Same steps as CheckInEventSeason, but this reads the Continuity fields and writes only the
    // Continuity flags.
    System.DateTime Today = System.DateTime.Now;
    System.DateTime StartDateTime = new System.DateTime(startYearContinuity,startMonthContinuity,startDayContinuity);
    StartDateTime = StartDateTime.AddHours(startHourContinuity);
    System.DateTime EndDateTime = new System.DateTime(endYearContinuity,endMonthContinuity,endDayContinuity);
    EndDateTime = EndDateTime.AddHours(endHourContinuity);

    if(Today < StartDateTime)
    {
        Debug.Log("イベントガチャ期間外");
        this.isEventSeasonContinuity = false;
        this.isEventSeasonReturnContinuity = false;
        return;
    }
    if(EndDateTime <= Today)
    {
        Debug.Log("イベントガチャ期間外");
        this.isEventSeasonContinuity = false;
        this.isEventSeasonReturnContinuity = false;
        return;
    }
    //この条件分岐を抜けたらイベント期間内なのでイベントの内容を初期化する。
    InitializeContent();
    this.isEventSeasonContinuity = true;
    this.isEventSeasonReturnContinuity = true;
 }
}
