/*
 * Keeps two counters per toy ID in SaveData. One counts how many copies have been collected and
 * the other how many are in use on the field, each under a key made of a prefix plus the enum
 * name. A single instance survives scene loads, and instance stays null until the first Awake
 * runs.
 */
using UnityEngine;

public class CollectToyNum : MonoBehaviour
{
    private static CollectToyNum _instance = null;
    public static CollectToyNum instance{
        get{
            return _instance;
        }
    }

    private void Awake()
    {
        // A later copy, such as one placed in another scene, destroys its own GameObject so the
        // first instance stays the only one.
        if(instance != null){
            Destroy(this.gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    const string saveKey = "CollectToyNum:";
    const string usesaveKey = "UseToyNum:";

    //ToyIDで持っている数を返す
    public int LoadToyNum(ToyData.ToyID id)
    {
        return SaveData.instance.LoadInt(saveKey + id, 0);
    }

    //番号の数を現在の保存データに追加する
    public void AddNum(ToyData.ToyID id,int Presentnum = 1)
    {
        // Example: 98 held plus 3 gives 101, which is stored as 99; a negative Presentnum is not
        // clamped from below.
        int num = LoadToyNum(id) + Presentnum;

        //MAXを99に設定
        if (num >= 99){
            num = 99;
        }

        SaveData.instance.SaveInt(saveKey + id, num);
    }

    //保存されている数を上書きする
    public void ChangeToyNum(ToyData.ToyID id,int num )
    {
        SaveData.instance.SaveInt(saveKey + id,num);
    }


    //フィールドで使われているToyの数を取得する
    public int LoadUseToyNum(ToyData.ToyID id)
    {
        return SaveData.instance.LoadInt(usesaveKey + id, 0);
    }

    //フィールドで使われているToyの数を上書きする
    public void AddUseNum(ToyData.ToyID id,int Presentnum)
    {
        // There is no cap or floor here; ToyDictionary passes -1 only after checking that the use
        // count is above zero.
        int num = LoadUseToyNum(id) + Presentnum;

        SaveData.instance.SaveInt(usesaveKey + id, num);
    }
}
