/*
 * Keeps launch-date bookkeeping in PlayerPrefs: the first launch date, the previous launch date
 * and a weekly marker, each written in the sortable "s" form and read back through ParseSavedDate.
 * LoadDate records the very first launch and sets isFirstStartUp from the tutorial flag held by
 * SaveData. LoadLoginInfo compares the saved previous launch with today to set loginInfo, moves
 * the login streak through PlayerDataManager, then fills loginDayOfWeek and loginTimeZone.
 * InitWeekly reports whether a new weekly period has begun. Both LoadDate and LoadLoginInfo write
 * loginInfo, so whichever runs last decides it.
 */
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// \アプリ起動時のデータクラス/
/// </summary>
public class ApplicationData: MonoBehaviour
{
    /// <summary>
    /// FIRST is set both on the very first launch and on the first launch of a new calendar day in
    /// LoadLoginInfo; DONE means the app already ran today.
    /// </summary>
    public enum LOGINSTATE
    {
        NONE,   //ログインしていない
        DONE,   //ログイン済み
        FIRST,  //初回ログイン
    }

    /// <summary>
    /// IngameHour picks one from the local clock hour: 3–10 MORNING, 11–18 DAYTIME, 19–23 and 0–2
    /// NIGHT.
    /// </summary>
    public enum LOGINTIME 
    {
        MORNING,    //朝
        DAYTIME,    //昼
        NIGHT,      //夜
    }

    //PlayerPrefs用のキー
    private const string FIRST_START_UP_KEY = "FirstStartUp";               //初回起動時のキー
    private const string PREV_START_UP_KEY = "PrevStartUpKey";              //前回起動時のキー
    private const string PREV_WEEKLY_DAY_KEY = "PrevWeeklyDayKey";          //前回起動時のWEEKLY情報のキー
    /// <summary>
    /// Holds a day count, not a DayOfWeek value: the days from the saved weekly date to the
    /// following Monday, 1 to 7, as worked out in InitWeekly.
    /// </summary>
    private const string PREV_WEEKLY_DayOfWeek_KEY = "PrevWeeklyDayofWeekKey";  //前回起動時の起動日から、何日後が1ランク目なのか。
    /// <summary>
    /// Also exposed through isFirstStartUp; LoadDate overwrites it on every call from the stored
    /// tutorial flag.
    /// </summary>
    public bool _isFirstStartUp;            //初回かどうかのフラグ
    //プロパティ
    public DateTime firstStartUpDate
    {
        get;private set;
    }

    public DateTime prevStartUpDate
    {
        get;private set;
    }

    public DateTime latestStartUpDate
    {
        get;private set;
    }

    public bool isFirstStartUp
    {
        get
        {
            return _isFirstStartUp;
        }

        set
        {
            _isFirstStartUp = value;
        }
    }

    public LOGINSTATE loginInfo
    {
        get;
        private set;
    }

    public LOGINTIME loginTimeZone
    {
        get;
        private set;
    }

    public DayOfWeek loginDayOfWeek
    {
        get;
        private set;
    }
    
 

    /// <summary>
    /// Returns true when a new weekly period has begun, then stores today and the days left until
    /// the next Monday; otherwise returns false without writing. Saved on a Wednesday (5 days to
    /// Monday), a launch 4 days later on Sunday gives false and one 5 days later on Monday gives
    /// true. The very first call also returns true.
    /// </summary>
    public bool InitWeekly()
    {
        //保存データから前回起動日を引っ張る
        string prevWeekTmeString = PlayerPrefs.GetString(PREV_WEEKLY_DAY_KEY, string.Empty);

        //日付型変換する
        DateTime prevWeekTime;
        prevWeekTime = ParseSavedDate(prevWeekTmeString);

        //保存データから、何日後が1ランク目なのかを引っ張ってくる
        int prevStartDayOfWeek = PlayerPrefs.GetInt(PREV_WEEKLY_DayOfWeek_KEY, 0);

        //今日の年月日。
        DateTime todayDate = DateTime.Today;

        // Days from today until the next Monday; Monday itself gives 7, so a period started then
        // lasts a full week.
        int todayDayOfWeek = 0;

        //起動する曜日によって、何日後が1ランク目なのかを算出する
        switch (DateTime.Now.DayOfWeek)
        {
            //日曜日
            case DayOfWeek.Sunday:
                todayDayOfWeek = 1;
                break;

            //月曜日
            case DayOfWeek.Monday:
                todayDayOfWeek = 7;
                break;

            //火曜日
            case DayOfWeek.Tuesday:
                todayDayOfWeek = 6;
                break;

            //水曜日
            case DayOfWeek.Wednesday:
                todayDayOfWeek = 5;
                break;

            //木曜日
            case DayOfWeek.Thursday:
                todayDayOfWeek = 4;
                break;

            //金曜日
            case DayOfWeek.Friday:
                todayDayOfWeek = 3;
                break;

            //土曜日
            case DayOfWeek.Saturday:
                todayDayOfWeek = 2;
                break;
        }

        //初回起動時
        if (string.IsNullOrEmpty(prevWeekTmeString))
        {
            // Dates are written in the sortable form ("s"), which reads back under any culture.
            PlayerPrefs.SetString(PREV_WEEKLY_DAY_KEY, DateTime.Today.ToString("s"));
            PlayerPrefs.SetInt(PREV_WEEKLY_DayOfWeek_KEY, todayDayOfWeek);
            return true;
        }
        //初回でなければ、ここから先の処理へ。

        //前回起動日と今回起動日の差
        TimeSpan subWeeklySpan = todayDate - prevWeekTime;

        //Weekly抽選がされていない場合、抽選処理
        int WeeklyAfterCount = (int)subWeeklySpan.TotalDays;
        // Whole days since the saved date, cut to an int; dates this class writes are midnight
        // values, so the count is exact.
        if (WeeklyAfterCount >= prevStartDayOfWeek)
        {
            PlayerPrefs.SetString(PREV_WEEKLY_DAY_KEY, DateTime.Today.ToString("s"));
            PlayerPrefs.SetInt(PREV_WEEKLY_DayOfWeek_KEY, todayDayOfWeek);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 起動時の日付を更新する。
    /// </summary>
    public void LoadLoginInfo()
    {
        //保存データから前回起動日を引っ張る
        string prevStartUpString = PlayerPrefs.GetString(PREV_START_UP_KEY, string.Empty);

        //日付型に変換する
        DateTime prevStartUpDate;
        // This local hides the prevStartUpDate property; only the first-launch branch below writes
        // the property, through this.
        prevStartUpDate = ParseSavedDate(prevStartUpString);

        //今日の日付を保存する変数
        DateTime todayDate = DateTime.Today;

        ///前回起動日と本日の日付との差を求める
        TimeSpan subSpan = todayDate - prevStartUpDate;

        //引っ張ってきたデータにString.Emptyが入っていたら、初回起動とみなす。(アプリ初回起動時)
        if (string.IsNullOrEmpty(prevStartUpString))
        {
            //前回起動日が見つからなければ、本日の日付を設定
            this.prevStartUpDate = DateTime.Now;

            //ログイン情報を、   初回へ
            this.loginInfo = LOGINSTATE.FIRST;

            //ログイン連続日数リセットのメソッドを入れる。
            PlayerDataManager.instance.ContinuousLoginSum(0);

            //本日ログイン記録の日付を書き込む
            PlayerPrefs.SetString(PREV_START_UP_KEY, this.prevStartUpDate.ToString("s"));
        }
        //前回起動日が本日と同じだったら
        else if (subSpan.TotalDays <= 0)
        {
            // Zero or negative days means the saved date is today or later than the device clock;
            // the streak is left as it is.
            loginInfo = LOGINSTATE.DONE;

            Debug.Log("本日ログイン済み");
        }
        //引っ張ってきた日付が空じゃない場合、初回ログインとみなす。
        else if (!string.IsNullOrEmpty(prevStartUpString))
        {
            //ログイン日数を引っ張ってくる
            int countLoginCnt = SaveData.instance.LoadInt("ContinuousLoginNumKey", 0);

            // Reached only on a later calendar day. The stored streak count picks the argument: 6
            // or more passes 0, less passes 1, so a count of 2 passes 1 and a count of 6 passes 0.
            Debug.Log("ログイン" + countLoginCnt + "日目");

            //ログイン情報を、 初回へ
            loginInfo = LOGINSTATE.FIRST;

            //ログイン連続日数のメソッドを入れる
            //7回目になったら0にリセットする
            if (countLoginCnt >= 6)
            {
                //ログイン連続日数リセット。
                PlayerDataManager.instance.ContinuousLoginSum(0);
            }
            else
            {
                //ログイン連続日数足す1。
                PlayerDataManager.instance.ContinuousLoginSum(1); 
            }

            Debug.Log("本日初回ログイン");
        }

        //本日の日付を前回起動日として保存
    
        PlayerPrefs.SetString(PREV_START_UP_KEY, DateTime.Today.ToString("s"));

        //今日の曜日情報。
        GetDayOfWeek();

        // GetDayOfWeek above stored loginDayOfWeek and its return value is dropped; this call sets
        // loginTimeZone from the current hour.
        IngameHour();

        //(DEBUG)最新の起動時間を取得
        latestStartUpDate = DateTime.Today;
        Debug.Log("最新の起動日は" + latestStartUpDate.ToString() + "です");

        // Flushes every write above, including today saved as the previous launch, which sends a
        // second launch on the same day to the DONE branch.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 最新のログインを読み込んで、何日ぶりのログインなのか判断するための処理
    /// </summary>
    public void LoadDate()
    {
        //保存データから初回起動時の日付を引っ張りだす
        string firstStartUpString = PlayerPrefs.GetString(FIRST_START_UP_KEY, string.Empty);

        //引っ張ってきたデータにString.Emptyが入っていたら、
        //文字列の空
        if (string.IsNullOrEmpty(firstStartUpString))
        {
            //初回起動とみなす
            isFirstStartUp = true;

            //ここから、初回ログイン
            SaveData.instance.Set("NeedTutorialKey", 1);

            //ログイン情報を、   初回へ
            loginInfo = LOGINSTATE.FIRST;

            firstStartUpString = DateTime.Today.ToString("s");
            // Written only when no first-launch date exists, so later calls keep the original
            // date.
            PlayerPrefs.SetString(FIRST_START_UP_KEY, firstStartUpString);
        }

        //読み込んだ最初のログイン年月日
        firstStartUpDate = ParseSavedDate(firstStartUpString);
        Debug.Log("初回起動日は" + firstStartUpDate.ToString() + "です");

        //(DEBUG)前回起動日を取得
        string prevStartUpString = PlayerPrefs.GetString(PREV_START_UP_KEY, string.Empty);
        Debug.Log("前回の起動日は" + prevStartUpString + "です");

        // isFirstStartUp ends up following the stored NeedTutorialKey, not the branch above: any
        // nonzero value keeps it true on later launches until that key becomes 0.
        int needTutorial = SaveData.instance.LoadInt("NeedTutorialKey", 0);
        //初回起動とみなさない
        if (needTutorial == 0)
        {
            isFirstStartUp = false;
        }
        //チュートリアル動作中
        else
        {
            //初回起動とみなす
            isFirstStartUp = true;
        }

        //ログイン保存データの保存
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads a saved date: the sortable form ("s", the same under every culture), else the device
    /// culture's form that earlier versions wrote. An unreadable string gives DateTime.MinValue.
    /// </summary>
    public static DateTime ParseSavedDate(string text)
    {
        DateTime date;
        if (!DateTime.TryParseExact(text, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
            // Both parses fail on an empty string, so callers test for empty text themselves
            // rather than rely on the MinValue result.
            DateTime.TryParse(text, out date);
        }
        return date;
    }

    private DayOfWeek GetDayOfWeek()
    {
        //曜日の取得
        DayOfWeek DAY = System.DateTime.Now.DayOfWeek;

        switch (DAY)
        {
            case DayOfWeek.Sunday:
                Debug.Log("日曜日です");
                break;

            case DayOfWeek.Monday:
                Debug.Log("月曜日です");
                break;

            case DayOfWeek.Tuesday:
                Debug.Log("火曜日です");
                break;

            case DayOfWeek.Wednesday:
                Debug.Log("水曜日です");
                break;

            case DayOfWeek.Thursday:
                Debug.Log("木曜日です");
                break;

            case DayOfWeek.Friday:
                Debug.Log("金曜日です");
                break;

            case DayOfWeek.Saturday:
                Debug.Log("土曜日です");
                break;
        }

        // LoadLoginInfo relies on this assignment; the switch above only logs.
        loginDayOfWeek = DAY;

        return DAY;
    }

    private void IngameHour()
    {
        //見るポイント
        int loginHour = System.DateTime.Now.Hour;

        Debug.Log(loginHour + "時です");

        //3時～11時
        if (3 <= loginHour && 11 > loginHour)
        {
            // The ranges do not overlap, so one assignment runs: hour 11 gives DAYTIME and hour 2
            // gives NIGHT.
            this.loginTimeZone = LOGINTIME.MORNING;
        }
        //11時～19時
        if (11 <= loginHour && 19 > loginHour)
        {
            this.loginTimeZone = LOGINTIME.DAYTIME;
        }
        //19時～24時
        if (19 <= loginHour && 24 >= loginHour)
        {
            this.loginTimeZone = LOGINTIME.NIGHT;
        }
        //0時～3時
        if (0 <= loginHour && 3 > loginHour)
        {
            this.loginTimeZone = LOGINTIME.NIGHT;
        }

        if (this.loginTimeZone == LOGINTIME.MORNING)
        {
            Debug.Log("朝です");
        }
        if (this.loginTimeZone == LOGINTIME.DAYTIME)
        {
            Debug.Log("昼です");
        }
        if (this.loginTimeZone == LOGINTIME.NIGHT)
        {
            Debug.Log("夜です");
        }
    }
}
