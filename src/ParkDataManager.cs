/*
 * Keeps one ToyData per park slot, built from the toysInParkData prefabs and the slot IDs stored
 * in PlayerPrefs, plus a parallel flag list that marks empty slots. Awake keeps a single instance
 * alive across scene loads. Init must run before any getter or change method, because it creates
 * both lists with one entry per slot, so index i means the same slot in each. Other components
 * read the slots through GetToysInPark, GetToyInPark and CheckNone.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class ParkDataManager : MonoBehaviour
{
    private static ParkDataManager _instance = null;
    public static ParkDataManager instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// One prefab per park slot; its ToyData is the fallback when the stored ID is 101 or more.
    /// </summary>
    [SerializeField]
    GameObject[] toysInParkData;

    List<ToyData> toysInPark;

    List<bool> noneFlag;

    void Awake()
    {
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    
    public void Init ()
    {
        toysInPark = new List<ToyData>();
        noneFlag   = new List<bool>();

        for (int i = 0; i < toysInParkData.Length; i++)
        {
            ToyData t = toysInParkData[i].GetComponent<ToyData>();

            ToyData copyToy = new ToyData();

            // -1 means no ID is stored; any other value below 101, negatives included, goes to the
            // else branch, is cast to ToyID and is looked up.
            int toyId = PlayerPrefs.GetInt("toysInPark" + i, -1);

            int rockFlag = PlayerPrefs.GetInt("toysInPark:rockFlag" + i, 0);

            // The flag is added before branching so that noneFlag[i] already exists when the
            // empty-slot branch sets it.
            noneFlag.Add(false);
            //おもちゃデータが不正な場合は初期データにしておく
            if (toyId >= 101)
            {
                Debug.Log("データが不正です。");
                copyToy.Copy(t);
            }
            //ロックされているおもちゃはないから
            else if (toyId == -1)
            {
                if(rockFlag == 0)
                {
                    GameObject obj = ToyDataManager.instance.GetToy(ToyData.ToyID.TOY_001);
                    ToyData cT = obj.GetComponent<ToyData>();
                    copyToy.Copy(cT);
                }
                else
                {
                    // The slot still receives the fresh, uncopied ToyData below, so GetToyInPark
                    // returns an entry here; callers check CheckNone first.
                    noneFlag[i] = true;
                    Debug.Log("未設置です。");
                }
            }
            else
            {
                GameObject obj = ToyDataManager.instance.GetToy((ToyData.ToyID)toyId);
                ToyData cToy = obj.GetComponent<ToyData>();

                Debug.Log("設置箇所" + i + "は" +  cToy.toyName);
                copyToy.Copy(cToy);
            }

            toysInPark.Add(copyToy);
        }
    }

    public void ChangeToyInPark(int placeID, ToyData.ToyID toyID)
    {
        GameObject obj = ToyDataManager.instance.GetToy(toyID);
        ToyData cToy = obj.GetComponent<ToyData>();

        // Unlike Init, which copies into a new ToyData, this stores the component fetched from
        // ToyDataManager itself.
        toysInPark[placeID] = cToy;
        noneFlag[placeID] = false;
    }

    public void RemoveToyInPark(int placeID)
    {
        // Only the flag changes; the previous ToyData stays in the list at that index.
        noneFlag[placeID] = true;
    }

    public bool CheckNone(int placeID)
    {
        return noneFlag[placeID];
    }

    public List<ToyData> GetToysInPark()
    {
        return toysInPark;
    }

    public ToyData GetToyInPark(int id)
    {
        return toysInPark[id];
    }

    private void OnApplicationQuit()
    {
        if(GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            Save();
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is not checked, so this runs on both pause and resume.
        if (GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            Save();
        }
    }

    public void Save()
    {
    }
}
