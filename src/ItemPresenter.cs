/*
 * Moves gifts from the scene's PresentDataTable into the player's gift stock once per launch,
 * except on the first start-up. Start keeps one persistent instance, applies the inspector's
 * ChangeModelDataTable rewards straight to the player's counts, and looks up the table; with no
 * table it destroys itself. Update waits until PurchasableCurrencyManager exists with a count of
 * zero or more. It then filters every table entry through IsResceivable, stocks the ones that pass
 * via PresentStock, and destroys both the table and itself. SaveData keys named after each gift
 * record what was already received.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemPresenter : MonoBehaviour
{
    private static ItemPresenter _instance = null;

    //--------------------
    //初期データはここに↓　inspectorで
    private PresentDataTable presentDataTable;
    [SerializeField]
    private List<ChangeModelData> ChangeModelDataTable;

    private PresentObject presentObject = new PresentObject();

    private string[] kugiri = { ",", };

    public static ItemPresenter instance
    {
        get
        {
            return _instance;
        }
    }
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            if (!GameManager.instance.ApplicationData.isFirstStartUp)
            {
                DontDestroyOnLoad(gameObject);
                // PresentDataTable fills its array in Awake, which runs before any Start, so the
                // table found here is already populated.
                presentDataTable = FindObjectOfType<PresentDataTable>();
                // ChangeModel rewards are applied before the table check, so they are granted even
                // when the scene has no PresentDataTable.
                if(ChangeModelDataTable.Count!=0)
                {
                    SetPresent();
                }
                if (presentDataTable == null)
                {
                    Debug.Log("プレゼントはありません");
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // A presenter that Start destroys still gets this frame's Update, without a table.
        if (presentDataTable == null)
        {
            return;
        }
        // Ready means the currency manager singleton exists and its count is not negative. Until
        // then this returns, so the check and its log repeat every frame and nothing is stocked.
        if (IsOKToPresent() != true)
        {
            Debug.Log("プレゼントの準備ができてません");
            return;
        }

        if (presentDataTable.presentCount > 0)
        {
            foreach (PresentData dat in presentDataTable.presentDataTable)
            {
                Present(dat);
            }
        }
        // Both objects are destroyed after this single pass, so entries that failed a check are
        // not looked at again by this presenter.
        Destroy(presentDataTable.gameObject);
        Destroy(gameObject);
    }

    private bool IsOKToPresent()
    {
        if (PurchasableCurrencyManager.instance == null)
        {
            return false;
        }
        if (PurchasableCurrencyManager.instance.currencyCount < 0)
        {
            return false;
        }
        return true;
    }

    void Present(PresentData presentData)
    {
        if (IsResceivable(presentData) != true)
        {
            return;
        }
        // Only the ticket kind logs here. Every gift that passes is stocked the same way below,
        // and its reward is applied later by PresentObject.ReflectPresent when the player claims
        // it.
        switch (presentData.kind)
        {
            case PresentData.KIND.PRESENT_NYANTIKE:
                Debug.Log("ねこ缶を" + presentData.presentNum + "こプレゼントします");
                break;
        }
        presentData.presentDate = System.DateTime.Today;
        PresentStock.instance.AddPresent(presentData);
        // IsPresentReceived rejects a name that holds any stored value other than -1, so writing 1
        // marks it received. Two gifts with the same presentName share this mark.
        SaveData.instance.SaveInt(presentData.presentName, 1);
        SaveData.instance.Save();
        return;
    }

    /// <summary>
    /// Checks run in this order and stop at the first failure, so only the logs of checks already
    /// reached appear; e.g. an already received gift never logs its platform.
    /// </summary>
    bool IsResceivable(PresentData presentData)
    {
        //間違ったデータの場合
        if (presentData.kind == PresentData.KIND.PRESENT_NO_KIND)
        {
            return false;
        }

        //すでに受け取っているかどうか
        if (IsPresentReceived(presentData))
        {
            return false;
        }

        //プラットフォーム一致
        if (IsPlatformMatch(presentData) != true)
        {
            return false;
        }

        //コードネーム一致
        if (IsUserIDMatch(presentData) != true)
        {
            return false;
        }
        //期限内かどうか
        if (IsInTimeForPresent(presentData) != true)
        {
            return false;
        }


        return true;
    }
    bool IsPresentReceived(PresentData presentData)
    {
        if (SaveData.instance.LoadInt(presentData.presentName, -1) != -1)
        {
            Debug.Log("すでに" + presentData.presentName + "は受け取っています");
            return true;
        }
        else
        {
            return false;
        }
    }
    bool IsUserIDMatch(PresentData presentData)
    {
        //IDの指定がなければスルー
        if (presentData.presentUserIDList.Length == 0)
        {
            return true;
        }

        // The log runs for each listed ID until one matches. With the list {5, 9} and user 9, it
        // logs 5 and then 9, and returns true.
        foreach (uint userId in presentData.presentUserIDList)
        {
            Debug.Log("このプレゼントは、ID : " + userId + "のユーザーが対象です");
            if (GameManager.instance.userID == userId)
            {
                Debug.Log("IDが一致しました");
                return true;
            }
        }
        Debug.Log("IDが一致しませんでした");
        return false;
    }
    //期間制限付きプレゼントかどうかをチェック
    bool IsInTimeForPresent(PresentData presentData)
    {
        System.DateTime dateStandard = new System.DateTime();
        switch (presentData.condition)
        {
            case PresentData.PRESENTCONDITION.FIRST_APPLICATION_START_UP_TIME:
                dateStandard = GameManager.instance.firstStartUpDate;
                Debug.Log("初回起動日は" + dateStandard.Year + "年" + dateStandard.Month + "月" + dateStandard.Day + "日です");
                break;
            case PresentData.PRESENTCONDITION.LATEST_APPLICATION_START_UP_TIME:
                dateStandard = GameManager.instance.latestStartUpDate;
                Debug.Log("今回の起動日は" + dateStandard.Year + "年" + dateStandard.Month + "月" + dateStandard.Day + "日です");
                break;
            case PresentData.PRESENTCONDITION.NO_LIMIT:
                return true;
        }
        Debug.Log("期限日は" + presentData.limitYear + "年" + presentData.limitMonth + "月" + presentData.limitDay + "日です");
        // Limit fields default to 0 in PresentData, so a dated condition whose fields were never
        // set always fails here.
        if (presentData.limitYear <= 0 || presentData.limitMonth <= 0 || presentData.limitDay <= 0)
        {
            Debug.Log("データが正しくありません");
            return false;
        }
        // Parts beyond the calendar, such as month 13 or April 31, are not screened and make this
        // constructor throw.
        System.DateTime dateLimit = new System.DateTime(presentData.limitYear, presentData.limitMonth, presentData.limitDay);
        Debug.Log(dateLimit);

        if (Utility.CompareDate(dateStandard, dateLimit))
        {
            Debug.Log("期限内です");
            return true;
        }

        string textLog = "期限が過ぎています";
        Debug.Log(textLog);
        return false;
    }
    //データがプラットフォームに対応しているかをチェック
    bool IsPlatformMatch(PresentData presentData)
    {
        bool isPlartformMatchFlag = false;
        string textLog = string.Empty;
        // The Android and iPhone targets compare against Application.platform, which reports an
        // editor platform inside the Unity Editor, so those gifts fail when tested there.
        // NO_PLATFORM always fails.
        switch (presentData.platform)
        {
            case PresentData.TARGETPLATFORM.PLATFORM_ANDROID:
                isPlartformMatchFlag = Application.platform == RuntimePlatform.Android;
                textLog = "このプレゼントはAndroidユーザー対象です : ";
                textLog += isPlartformMatchFlag ? "対象プラットフォームです" : "このプラットフォームは対象外です";
                break;
            case PresentData.TARGETPLATFORM.PLATFORM_IPHONE:
                isPlartformMatchFlag = Application.platform == RuntimePlatform.IPhonePlayer;
                textLog = "このプレゼントはiPhoneユーザー対象です : ";
                textLog += isPlartformMatchFlag ? "対象プラットフォームです" : "このプラットフォームは対象外です";
                break;
            case PresentData.TARGETPLATFORM.PLATFORM_ALL:
                isPlartformMatchFlag = true;
                textLog = "このプレゼントは全てのプラットフォーム対象です";
                break;
            case PresentData.TARGETPLATFORM.NO_PLATFORM:
                textLog = "対象のプラットフォームを設定してください";
                break;
        }
        Debug.Log(textLog);
        return isPlartformMatchFlag;
    }

    /// <summary>
    /// Grants each matching ChangeModelDataTable entry straight to the player's counts, once per
    /// presentName. presentNum is split into fish, purchasable currency, one count per toy in
    /// GetToyIDs order, then one count per cat in GetNekoIDs order. With 3 toys and 2 cats,
    /// "10,5,1,0,2,1,1" gives 10 fish, 5 currency, toys 1,0,2 and cats 1,1.
    /// </summary>
    void SetPresent()
    {
        for (int i = 0; i < ChangeModelDataTable.Count; i++)
        {
            ChangeModelDataTable[i].presentNumArray = ChangeModelDataTable[i].presentNum.Split(kugiri, System.StringSplitOptions.RemoveEmptyEntries);
            List<ToyData.ToyID> _toyIDList = new List<ToyData.ToyID>();
            _toyIDList = ToyDataManager.instance.GetToyIDs();
            List<NekoData.NekoId> _nekoIDList = new List<NekoData.NekoId>();
            _nekoIDList = NekoDataManager.instance.GetNekoIDs();
            int num = _toyIDList.Count + _nekoIDList.Count + 2;
            // An entry applies only when its list has exactly toys + cats + 2 items and its user
            // ID is this player's. Otherwise it is skipped silently; e.g. a list written for one
            // toy fewer is one item short.
            if (num == ChangeModelDataTable[i].presentNumArray.Length && ChangeModelDataTable[i].presentUserID == GameManager.instance.userID)
            {
                ChangeModelDataTable[i].presentName = ChangeModelDataTable[i].presentDate + "ChangeModel" + ChangeModelDataTable[i].presenAddressee;
                if (SaveData.instance.LoadInt(ChangeModelDataTable[i].presentName, 0) != 0)
                {
                    continue;
                }

                int addNum = 0;
                addNum = int.Parse(ChangeModelDataTable[i].presentNumArray[0]);
                PlayerDataManager.instance.AddFish(addNum);
                addNum = int.Parse(ChangeModelDataTable[i].presentNumArray[1]);
                PurchasableCurrencyManager.instance.AddCurrency(addNum);
                int j,k = 0;
                // j walks the array from index 2 while k walks the toy list from 0. The cat loop
                // below resets k and starts j right after the last toy.
                for (j = 2; j < _toyIDList.Count + 2; j++)
                {
                    addNum = int.Parse(ChangeModelDataTable[i].presentNumArray[j]);
                    CollectToyNum.instance.AddNum(_toyIDList[k], addNum);
                    k++;
                }
                j = k = 0;
                for (j = _toyIDList.Count + 2; j < _nekoIDList.Count + _toyIDList.Count + 2; j++)
                {
                    addNum = int.Parse(ChangeModelDataTable[i].presentNumArray[j]);
                    CollectNekoNumManager.instance.ChangeModelNekoAddNum(_nekoIDList[k], addNum);
                    k++;
                }
                SaveData.instance.SaveInt(ChangeModelDataTable[i].presentName, 1);
            }
        }


    }
}
