/*
 * Persistent singleton that maps obstacle ids to obstacle prefabs and their ObstacleData. SetUp
 * must run before the first data request: it fills bundleNames from nameList, using array
 * positions as ids. CreateList then builds the data dictionary once from those keys and caches it.
 * If CreateList runs before SetUp, an empty dictionary is cached and never rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//シーンに関わらず使用する情報を記述したクラスです。

public class ObstacleManager : MonoBehaviour
{
    // インスタンス //////////////////////////////////

	static ObstacleManager _instance = null;

	public static ObstacleManager instance { get { return _instance; } }

	// アセット /////////////////////////////////////

	[SerializeField]
	Dictionary<NObstacle.OBSTACLE_ID, string> bundleNames;

	[SerializeField]
	GameObject[] nameList;

	Dictionary<NObstacle.OBSTACLE_ID, ObstacleData> obstacleDatas;

	bool isSetUp;

	/// <summary>
	/// A later copy destroys itself, so only the first instance survives scene loads through
	/// DontDestroyOnLoad.
	/// </summary>
	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}

		_instance = this;

		DontDestroyOnLoad(gameObject);

		isSetUp = false;

		bundleNames = new Dictionary<NObstacle.OBSTACLE_ID, string>();
	}

	public void SetUp()
	{
		if (isSetUp)
		{
			return;
		}

		// Ids come from array positions, so nameList must be ordered by OBSTACLE_ID value. The
		// isSetUp flag stops a second call from adding duplicate keys.
		for (int i = 0; i < nameList.Length; i++)
		{
			bundleNames.Add((NObstacle.OBSTACLE_ID)i, nameList[i].name);
		}

		isSetUp = true;
	}



	/// <summary>
	/// Obstacleリストを作成
	/// </summary>
	public void CreateList()
	{
		// リストがあれば戻る
		if (obstacleDatas != null)
		{
			return;
		}

		obstacleDatas = new Dictionary<NObstacle.OBSTACLE_ID, ObstacleData>();

		List<NObstacle.OBSTACLE_ID> idList = new List<NObstacle.OBSTACLE_ID>(bundleNames.Keys);

		for (int i = 0; i < idList.Count; i++)
		{
			GameObject obj = LoadObstacle(idList[i]);

			// Stores the ObstacleData component of the prefab held in nameList itself, not of a
			// spawned copy.
			obstacleDatas.Add(idList[i], obj.GetComponent<ObstacleData>());
		}
	}

	// Obstacleリストを返す
	public Dictionary<NObstacle.OBSTACLE_ID, ObstacleData> GetObstacleDataList()
	{
		CreateList();
		return obstacleDatas;
	}

	// 障害物のデータを返す
	public ObstacleData GetObstacleData(NObstacle.OBSTACLE_ID id)
	{
		CreateList();
		// The dictionary indexer throws KeyNotFoundException for an id that was never added.
		return obstacleDatas[id];
	}

	// 障害物の読み込み
	public GameObject LoadObstacle(NObstacle.OBSTACLE_ID id)
	{
		return GetObstacle(id);
	}

	// 障害物を返す
	public GameObject GetObstacle(NObstacle.OBSTACLE_ID id)
	{
		return nameList[(int)id];
	}
}
