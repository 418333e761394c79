/*
 * Keeps one persistent instance that stores two values per cat id in SaveData: a collected count
 * and an affection value, each under a fixed prefix plus the enum name. The count also gives a
 * luck level and a gauge. The level is the count divided by the cat's luckLavelUp from
 * NekoDataManager, capped at 99, and the gauge is the remainder.
 */
using UnityEngine;


public class CollectNekoNumManager : MonoBehaviour
{
    // Singleton
    private static CollectNekoNumManager _instance = null;
    public static CollectNekoNumManager instance { get { return _instance; } }

    private const string saveKey = "CollectNekoNum:";
    private const string natuki_saveKey = "NekoNatuki";

    //---------functions----------
    //毎度処理が追加されるため、処理しやすいように分割しておく
    //Managerの初期設定
    void Awake()
    {
        // A second copy destroys its own object and returns before taking over, so the first
        // instance survives scene loads.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;

        DontDestroyOnLoad(gameObject);
    }

    //指定したネコの獲得数
    public int LoadNekoNum(NekoData.NekoId id)
    {
        return SaveData.instance.LoadInt(saveKey + id, 0, false);
    }

    //指定したネコをカウントする
    public void AddNum(NekoData.NekoId id, int Presentnum = 1)
    {
        // Reads, adds and writes back with no bound, so a negative Presentnum lowers the count.
        int tmpNum = LoadNekoNum(id) + Presentnum;
        SaveData.instance.SaveInt(saveKey + id, tmpNum, false);
    }

    //強制書き換え
    public void ChangeNekoNum(NekoData.NekoId id, int num)
    {
        SaveData.instance.SaveInt(saveKey + id, num, false);
    }


    //指定したネコのなつき度
    public int LoadNekoNatuki(NekoData.NekoId id)
    {
        return SaveData.instance.LoadInt(natuki_saveKey + id, 0, false);
    }

    //指定したネコのなつき度を上げる
    public void AddNatuki(NekoData.NekoId id)
    {
        int Natuki = LoadNekoNatuki(id);
        Natuki += 1;

        // Capped at 100, so 100 + 1 is written back as 100.
        if(Natuki > 100)
        {
            Natuki = 100;
        }

        SaveData.instance.SaveInt(natuki_saveKey + id, Natuki, false);
    }

    //指定したネコの強さレベル
    public int LoadNekoLuckLevel(NekoData.NekoId id)
    {
        int tmpNum = SaveData.instance.LoadInt(saveKey + id, 0, false);
        NekoData nekoDataCs = NekoDataManager.instance.GetNekoData(id);
        // This is integer division: a count of 250 with luckLavelUp 10 gives level 25. A
        // luckLavelUp of 0 throws DivideByZeroException.
        tmpNum = tmpNum / nekoDataCs.luckLavelUp;
        if(tmpNum >= 99)
        {
            tmpNum = 99;
        }
        return tmpNum;
    }

    //指定したネコの強さゲージ
    public int LoadNekoLuckGarge(NekoData.NekoId id)
    {
        int tmpNum = SaveData.instance.LoadInt(saveKey + id, 0, false);
        int tmpDiviNum = SaveData.instance.LoadInt(saveKey + id, 0, false);
        NekoData nekoDataCs = NekoDataManager.instance.GetNekoData(id);
        tmpDiviNum = tmpDiviNum / nekoDataCs.luckLavelUp;
        // Once the level reaches 99 the gauge reads 0. Below that, a count of 257 with luckLavelUp
        // 10 gives 257 % 10 = 7.
        if(tmpDiviNum >= 99)
        {
            tmpNum = 0;
        }
        else
        {
            tmpNum %= nekoDataCs.luckLavelUp;
        }
        
        return tmpNum;
    }

    //指定したネコの差分数を加算
    public void ChangeModelNekoAddNum(NekoData.NekoId id, int nekoLuck)
    {
        int tmpNum = SaveData.instance.LoadInt(saveKey + id, 0, false);
        NekoData nekoDataCs = NekoDataManager.instance.GetNekoData(id);
        // Converts levels into raw count: nekoLuck 2 with luckLavelUp 10 adds 20.
        nekoLuck *= nekoDataCs.luckLavelUp;
        tmpNum += nekoLuck;
        SaveData.instance.SaveInt(saveKey + id, tmpNum, false);
    }

}
