/*
 * Keeps the player's unclaimed gifts across scenes and persists them in save data. Each gift is
 * stored under "Present[i]:field" keys, and the count under hasPresentNum. SetUp loads them once
 * in Awake and drops entries that are incomplete or point to unreleased toys or cats. AddPresent
 * and DestroyPresent change the list and then call SavePresent, which rewrites every slot from
 * index 0 together with the count; this also refreshes hasPresentNum for the icon and counter.
 * Saving also runs on pause and quit, except on the first start-up.
 */
using System.Collections.Generic;
using UnityEngine;


public class PresentStock : MonoBehaviour
{
    //1.所持数(リーダー)
    //2.中身(セーブでクラスをリストに残して読めるらしい)
    [System.NonSerialized]
    public bool hasPresent;
    //所持するプレゼントの最大数
    private int _hasPresentNum;
    [HideInInspector]
    private const int _hasPresentMax = 99;
    private const string hasPresentCheckKey = "hasPresentNum";
    //プレゼント本体
    List<PresentData> present;
    //デバッグチェック用
    bool isSetUp;
    //--------------------------------------------------------

    public static PresentStock instance
    {
        get
        {
            return _instance;
        }
    }
    public int hasPresentNum
    {
        get
        {
            return _hasPresentNum;
        }
    }

    private static PresentStock _instance = null;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
            SetUp();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void SetUp()
    {
        if (isSetUp != true)
        {
            // hasPresentNum counts saved slots, not loaded gifts, until the next SavePresent sets
            // it to the list size; skipped slots make it larger than the list in the meantime.
            _hasPresentNum = SaveData.instance.LoadInt(hasPresentCheckKey, 0);
            if (_hasPresentNum != 0)
            {
                hasPresent = true;

            }
            present = new List<PresentData>();
            //仮にプレゼントが0の状態では無かったら、
            for (int i = 0; i < _hasPresentNum; i++)
            {
                //セーブデータから　何のプレゼントか　引き出して
                int kindInt = SaveData.instance.LoadInt("Present[" + i + "]:kind", (int)PresentData.KIND.PRESENT_NO_KIND);
                int reasonInt = SaveData.instance.LoadInt("Present[" + i + "]:reason", (int)PresentData.REASON.REASON_ELSE);
                int presentNum = SaveData.instance.LoadInt("Present[" + i + "]:presentNum", 0);
                string presentDate = PlayerPrefs.GetString("Present[" + i + "]:presentDate", string.Empty);
                int toyInt = SaveData.instance.LoadInt("Present[" + i + "]:toyid", (int)ToyData.ToyID.TOY_MAX);
                int nekoInt = SaveData.instance.LoadInt("Present[" + i + "]:nekoid", (int)NekoData.NekoId.ID_ALL);
                string elseText = string.Empty;
                // A missing kind key loads as NO_KIND, so absent slots are dropped here.
                if (kindInt == (int)PresentData.KIND.PRESENT_NO_KIND)
                {
                    continue;
                }
                else if (kindInt == (int)PresentData.KIND.PRESENT_TOY && ToyDataManager.instance.IsReleaseToy((ToyData.ToyID)toyInt) != true)
                {
                    Debug.LogError("遊具の情報が不適切です");
                    continue;
                }
                else if (kindInt == (int)PresentData.KIND.PRESENT_NEKO && NekoDataManager.instance.IsReleaseNeko((NekoData.NekoId)nekoInt) != true)
                {
                    Debug.LogError("ネコの情報が不適切です");
                    continue;
                }

                // An ELSE reason is kept only with non-empty saved text. A missing reason key also
                // loads as ELSE, so a slot lacking both is dropped.
                if (reasonInt == (int)PresentData.REASON.REASON_ELSE)
                {
                    elseText = SaveData.instance.LoadString("Present[" + i + "]:reasonElse", string.Empty);
                    if (elseText == string.Empty)
                    {
                        Debug.LogError("理由が保存されていません");
                        continue;
                    }
                }

                if (presentNum == 0)
                {
                    continue;
                }

                if (presentDate == null)
                {
                    continue;
                }

                PresentData dat = new PresentData();
                dat.kind = (PresentData.KIND)kindInt;
                dat.reason = (PresentData.REASON)reasonInt;
                dat.elseReasonText = elseText;
                dat.toyid = (ToyData.ToyID)toyInt;
                dat.nekoid = (NekoData.NekoId)nekoInt;
                dat.presentNum = presentNum;
                System.DateTime datetime = new System.DateTime();
                // The string was written by SavePresent with the "s" pattern; parsing is left to
                // ApplicationData.ParseSavedDate.
                datetime = ApplicationData.ParseSavedDate(presentDate);
                dat.presentDate = datetime;
                present.Add(dat);
            }
            // Skipped entries hold no gift, so the flag follows what was loaded.
            hasPresent = present.Count != 0;
            isSetUp = true;
        }
    }
    //---Public-------------------------------------------------------------------------
    public void DestroyPresent(int num)
    {
        // num is the row index PresentObject received when its row was created; an index outside
        // the list makes RemoveAt throw.
        present.RemoveAt(num);
        if (present.Count == 0)
        {
            hasPresent = false;
        }
        SavePresent();
    }
    //プレゼントを追加する関数
    public void AddPresent(PresentData src)
    {
        // At the cap of 99, the last gift at index 98 is dropped before the new one goes to index
        // 0, so the count stays 99.
        if (present.Count + 1 > _hasPresentMax)
        {
            present.RemoveAt(_hasPresentMax - 1);
        }
        //0番目に入れる
        present.Insert(0, src);
        if (hasPresent != true)
        {
            hasPresent = true;
        }
        SavePresent();
    }
    //セーブエリア__________________________
    public void SavePresent()
    {
        // Nothing is written before SetUp has loaded, so a save triggered early cannot replace
        // stored gifts with an empty list.
        if (isSetUp)
        {
            int i = 0;
            foreach (PresentData data in present)
            {
                SaveData.instance.SaveInt("Present[" + i + "]:kind", (int)data.kind);
                // Toy and cat IDs are written only for those kinds, and on load only those kinds
                // check them.
                if (data.kind == PresentData.KIND.PRESENT_TOY)
                {
                    SaveData.instance.SaveInt("Present[" + i + "]:toyid", (int)data.toyid);
                }
                if (data.kind == PresentData.KIND.PRESENT_NEKO)
                {
                    SaveData.instance.SaveInt("Present[" + i + "]:nekoid", (int)data.nekoid);
                }

                if (data.reason == PresentData.REASON.REASON_ELSE)
                {
                    if (data.elseReasonText != string.Empty)
                    {
                        SaveData.instance.SaveInt("Present[" + i + "]:reason", (int)data.reason);
                        SaveData.instance.SaveString("Present[" + i + "]:reasonElse", data.elseReasonText);
                    }
                }
                else
                {
                    SaveData.instance.SaveInt("Present[" + i + "]:reason", (int)data.reason);
                }
                SaveData.instance.SaveInt("Present[" + i + "]:presentNum", data.presentNum);
                // "s" is the sortable yyyy-MM-ddTHH:mm:ss pattern. This key goes straight through
                // PlayerPrefs rather than SaveData, the same way SetUp reads it.
                string date = data.presentDate.ToString("s");
                PlayerPrefs.SetString("Present[" + i + "]:presentDate", date);
                i++;
            }
            // Slots at or past the new count stay in storage but are not loaded, since SetUp reads
            // only up to this count.
            _hasPresentNum = present.Count;
            SaveData.instance.SaveInt(hasPresentCheckKey, _hasPresentNum);
            SaveData.instance.Save();
        }
    }
    //セーブエリア____終了________________________
    public List<PresentData> GetPresentList()
    {
        if (present != null)
        {
            return present;
        }
        Debug.Log("プレゼントが生成されていません");
        return null;
    }
    //---プロパティ終了-----------------------------------------------------------------

    //---イベント系___------------------------------------------------------------------
    void OnApplicationPause(bool pauseStatus)
    {
        if (!GameManager.instance.ApplicationData.isFirstStartUp)
        {
            if (pauseStatus)
            {
                SavePresent();
            }
        }
    }
    void OnApplicationQuit()
    {
        if (!GameManager.instance.ApplicationData.isFirstStartUp)
        {
            SavePresent();
        }
    }

    public void AllGetPresent()
    {
        Transform t = FindObjectOfType<PresentObjectMaker>().transform;
        // Each pass binds the first row to present[0] with index 0 and claims it. GivePresent
        // removes that entry and rebuilds the rows, so the child count falls by one each pass;
        // e.g. 3 gifts take three passes.
        while (t.childCount > 0)
        {
            var obj = t.GetChild(0).GetComponent<PresentObject>();
            obj.SetPresentData(present[0], 0);
            obj.GivePresent();
        }
    }
}
