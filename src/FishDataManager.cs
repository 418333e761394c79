/*
 * Singleton registry, built once in Awake, that maps each fish id to the FishData component on its
 * configured object. getReleaseFish indexes a separate serialized id array by position.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishDataManager : MonoBehaviour
{
    [SerializeField] public GameObject[] FishDataObj;
    [SerializeField] private FishData.FishId[] fishId;

    public Dictionary<FishData.FishId, FishData> fishAnimeDat;


    private static FishDataManager _instance = null;
    public static FishDataManager instance { get { return _instance; } }

    public FishData.FishId getReleaseFish(int num)
    {
        return fishId[num];
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;

        fishAnimeDat = new Dictionary<FishData.FishId, FishData>();

        SetUp();
    }


    public void SetUp()
    {
        for (int i = 0; i < FishDataObj.Length; ++i)
        {
            FishData data = FishDataObj[i].GetComponent<FishData>();
            // Dictionary.Add throws on a duplicate key, so no two objects may share a fishId.
            fishAnimeDat.Add(data.fishId, data);
        }
    }


    public FishData GetFishAnimeData(FishData.FishId fishId)
    {
        // The indexer throws KeyNotFoundException for an id that SetUp did not register.
        return fishAnimeDat[fishId];
    }
}
