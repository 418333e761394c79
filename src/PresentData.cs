/*
 * Describes one gift, either placed as a child component of a PresentDataTable in the inspector or
 * rebuilt from save data by PresentStock. The read-only limit and condition feed ItemPresenter's
 * time check; platform and the user ID list feed its targeting checks; presentName is its received
 * mark. Kind, cat or toy ID, reason and count are what the stock saves, shows and grants. The
 * enums are stored as ints and used as array indices, so their member order is part of the save
 * format and of the text and sprite tables.
 */
using UnityEngine;

public class PresentData : MonoBehaviour
{
    #region PublicEnum
    //対象のプラットフォームの列挙型
    public enum TARGETPLATFORM
    {
        PLATFORM_ANDROID,
        PLATFORM_IPHONE,
        PLATFORM_ALL,
        NO_PLATFORM
    };
    //プレゼントデータの制限条件の列挙型
    public enum PRESENTCONDITION
    {
        FIRST_APPLICATION_START_UP_TIME,
        LATEST_APPLICATION_START_UP_TIME,
        NO_LIMIT
    };

    //プレゼントの種類
    public enum KIND
    {
        /// <summary>
        /// Kinds are saved as ints and index kindText here and spritePresent in PresentObjectMaker,
        /// so inserting a member shifts every stored value and index after it.
        /// </summary>
        PRESENT_NYANTIKE,
        PRESENT_FISH,
        PRESENT_HEART,
        PRESENT_TOY,
        PRESENT_NEKO,
        PRESENT_NO_KIND
    };

    public enum REASON
    {
        /// <summary>
        /// Each reason indexes reasonString by position. REASON_ELSE, the last, maps to an empty
        /// entry and is answered from elseReasonText instead.
        /// </summary>
        REASON_LOGIN_BONUS,
        REASON_MOVIE_PLAY,
        REASON_FIRST_PLAY,
        REASON_APOLOGY,
        REASON_DAILY_BONUS,
        REASON_MISSION,
        REASON_ELSE
    };

    #endregion

    #region PublicProperty
    public int limitYear
    {
        get
        {
            return _limitYear;
        }
    }

    public int limitMonth
    {
        get
        {
            return _limitMonth;
        }
    }

    public int limitDay
    {
        get
        {
            return _limitDay;
        }
    }
    public PRESENTCONDITION condition
    {
        get { return _condition; }
    }
    public TARGETPLATFORM platform
    {
        get { return _platform; }
        set { _platform = value; }
    }
    public string presentName
    {
        get { return _presentName; }
        set { _presentName = value; }
    }
    public uint[] presentUserIDList
    {
        get { return _presentUserIDList; }
        set { _presentUserIDList = value; }
    }
    public KIND kind
    {
        get { return _kind; }
        set { _kind = value; }
    }
    public NekoData.NekoId nekoid
    {
        get { return _nekoid; }
        set { _nekoid = value; }
    }
    public ToyData.ToyID toyid
    {
        get { return _toyid; }
        set { _toyid = value; }
    }
    public REASON reason
    {
        get { return _reason; }
        set { _reason = value; }
    }
    public string elseReasonText
    {
        get { return _elseReasonText; }
        set { _elseReasonText = value; }
    }
    public int presentNum
    {
        get { return _presentNum; }
        set { _presentNum = value; }
    }
    public System.DateTime presentDate
    {
        get { return _presentDate; }
        set { _presentDate = value; }
    }
    #endregion

    #region PublicMethod
    /// <summary>
    /// A cat or toy whose ID is left at its ID_ALL or TOY_MAX default, or a gift with no kind, gets
    /// an empty label; other kinds index kindText by enum value, so the two must stay in the same order.
    /// </summary>
    public string GetPresentCategoryText()
    {
        if (_kind == KIND.PRESENT_NEKO)
        {
            if (_nekoid != NekoData.NekoId.ID_ALL)
            {
                return GetNekoName();
            }
            return string.Empty;
        }
        else if (_kind == KIND.PRESENT_TOY)
        {
            if (_toyid != ToyData.ToyID.TOY_MAX)
            {
                return GetToyName();
            }
            return string.Empty;
        }
        else if (_kind == KIND.PRESENT_NO_KIND)
        {
            // kindText has five entries, none for PRESENT_NO_KIND (index 5).
            return string.Empty;
        }
        // Only ticket, fish and heart gifts reach this line; e.g. a heart gift with presentNum 3
        // yields "ハート×3".
        return kindText[(int)_kind] + "×" + presentNum;
    }

    public string GetToyName()
    {
        var toy = ToyDataManager.instance.GetToyData(_toyid);
        return toy.name;
    }
    public string GetNekoName()
    {
        var neko = NekoDataManager.instance.GetNekoData(_nekoid);
        return neko.name;
    }

    public string GetPresentReasonText()
    {
        if (reason == REASON.REASON_ELSE)
        {
            return elseReasonText;
        }
        // reason is not ELSE here, so the index runs 0 to 5, inside the seven-entry table.
        return reasonString[(int)_reason];
    }

    public string GetPresentDateText()
    {
        string text;
        int year = _presentDate.Year;
        int month = _presentDate.Month;
        int day = _presentDate.Day;
        // Parts are not zero-padded, so month 2 and day 8 give year/2/8.
        text = year + "/" + month + "/" + day;
        return text;
    }
    #endregion
    //---Private------------------------------------------------------------------------
    #region PrivateMember
    //有効期限
    [SerializeField] private int _limitYear = 0;
    [SerializeField] private int _limitMonth = 0;
    [SerializeField] private int _limitDay = 0;

    //データの制限条件
    [SerializeField] private PRESENTCONDITION
        _condition = PRESENTCONDITION.NO_LIMIT;
    //対象プラットフォーム
    [SerializeField] private TARGETPLATFORM
        _platform = TARGETPLATFORM.PLATFORM_ALL;
    //プレゼントの識別名
    [SerializeField] private string
        _presentName = string.Empty;
    //ユーザーIDの指定　未記入の場合は全ユーザー可 
    [SerializeField] private uint[]
        _presentUserIDList = default;

    //プレゼントの種類(にゃんちけ？はちちけ？)
    [SerializeField] private KIND
    _kind = KIND.PRESENT_NO_KIND;
    /// <summary>
    /// ID_ALL and TOY_MAX act as "no cat" and "no toy" markers; PresentStock uses the same values
    /// as load defaults.
    /// </summary>
    [SerializeField] private NekoData.NekoId
    _nekoid = NekoData.NekoId.ID_ALL;
    [SerializeField] private ToyData.ToyID
    _toyid = ToyData.ToyID.TOY_MAX;
    [SerializeField] private REASON
    _reason = REASON.REASON_ELSE;
    [SerializeField] private string
    _elseReasonText = string.Empty;
    /// <summary>
    /// Entries 3 and 4 are never read, because toy and cat gifts return their names before the
    /// index is used.
    /// </summary>
    private string[] kindText = { "にゃんちけ", "おさかな", "ハート", "「」", "「」" };
    //プレゼントの個数
    [SerializeField] private int _presentNum;
    private string[] reasonString =
    { "ログインボーナス","動画再生ボーナス","初回ボーナス","運営からのお詫び","デイリーミッション達成報酬","ミッション達成報酬",string.Empty};
    /// <summary>
    /// Not serialized: ItemPresenter stamps it when stocking the gift, or PresentStock parses it
    /// from save data; otherwise it stays the DateTime default.
    /// </summary>
    private System.DateTime _presentDate;
    #endregion
}
//プレゼントに記入して欲しいこと
//それの識別名(例、20190208DailyMissionInitial)
//期限付きならその年月日
//プラットフォーム
//ユーザーID
//プレゼントの名前がかぶってたら問答無用で上書きされちゃうから気をつけてね
