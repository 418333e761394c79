/*
 * Holds one toy's count, read from PlayerPrefs under "haveToyNum:" plus the ID when Load is
 * called. The count is written back on quit, pause and destroy, but quit and pause skip the write
 * during the first start-up.
 */
using UnityEngine;

/*

    1つのToyについてその所持数をリアルタイムに扱うスクリプト
    Inspectorでは扱わないためHideInInspectorをつけて非表示

    ToyDataで扱っている値とは違い、
    HaveToyNumは、
        所持数によって値が制限はありません。

    ゲーム内で実際に所持しているかどうか
    ToyDataは、持っているかどうかにかかわらずずっと持っています。

*/


public class HaveToyNum : MonoBehaviour
{

    private int _haveNum;

    [HideInInspector]
    public int haveNum{
        get{
            return _haveNum;
        }
    }


    private ToyData.ToyID _toyID;

    [HideInInspector]
    public ToyData.ToyID toyID{
        get{
            return _toyID;
        }
    }


    private const string saveKey = "haveToyNum:";

    public void Load(ToyData.ToyID id)
    {
        _toyID = id;

        _haveNum = PlayerPrefs.GetInt(saveKey + id, 0);
    }

    void OnApplicationQuit()
    {
        if(!GameManager.instance.ApplicationData.isFirstStartUp){
            Save();
        }
    }
    
    /// <summary>
    /// Saves on both pausing and resuming, since pauseStatus is not checked.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if(!GameManager.instance.ApplicationData.isFirstStartUp){
            Save();
        }
    }

    void OnDestroy()
    {
        Save();
    }

    /// <summary>
    /// Until Load runs, _toyID is the enum default TOY_NONE, so an earlier save writes under that
    /// key.
    /// </summary>
    private void Save()
    {
        PlayerPrefs.SetInt(saveKey + _toyID, _haveNum);
        PlayerPrefs.Save();
    }

}
