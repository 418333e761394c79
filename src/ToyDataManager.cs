/*
 * A single persistent instance turns the toy prefabs in nameList into a dictionary and a list,
 * keyed by each prefab's ToyData ID. Both are built once, from Start through SetUp. Lookups go
 * through the dictionary, except GetToy and LoadToy, which index nameList by the ID's integer
 * value.
 */
using System.Collections.Generic;
using UnityEngine;

/*
    ゲーム上で扱うゲームオブジェクト(おもちゃ)を、
    NekoDataで作成したデータを基に扱い方を管理しています。

    ToyDataManagerには、ToyDataを生成したゲームオブジェクトをリストを作成します。
    作成したオブジェクトは、Hierarchy上でで管理してやると、生成した時に表示されてわかりやすいかと思います。
*/

//ゲーム上で扱うおもちゃを管理するMonoBehaviour
public class ToyDataManager : MonoBehaviour
{
    //-------------------作成したゲームオブジェクトはここに入れる------------------------

    [SerializeField]
    public GameObject[] nameList;


    //Dictionaryで生成したToyオブジェクト
    private Dictionary<ToyData.ToyID, ToyData> toyDatas;

    //toyのIDを取得するリスト
    private List<ToyData.ToyID> toyDataIds;

    public int ParkInToyMax;
    public int[] maxPossessionNum;
    
    //-------------------------------Singleton--------------------------------------

    private static ToyDataManager _instance = null;
    public static ToyDataManager instance{
        get{
            return _instance;
        }
    }

    /// <summary>
    /// Stays true after DestroyList, so SetUp will not rebuild; CreateList has to be called
    /// directly for that.
    /// </summary>
    bool isSetUp;

    private void Awake()
    {
        if(instance != null){
            Destroy(this.gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(this.gameObject);

        isSetUp = false;
    }

    void Start()
    {
        SetUp();
    }

    //------------------------Listの作成for ToyDictionary-----------------------------


    public void SetUp()
    {
        //２回以上Listを作る必要はないのでフラグ管理をする。
        if (isSetUp){
            return;
        }
        CreateList();

        isSetUp = true;
    }

    //Disctionaryへの代入
    public void CreateList()
    {
        // Returning when the dictionary exists keeps a second call from adding the same IDs again,
        // which Dictionary.Add would reject with an exception.
        if (toyDatas != null) {
            return;
        }

        toyDatas = new Dictionary<ToyData.ToyID, ToyData>();
        // Two prefabs with the same toyID make the Add in the loop throw, leaving the dictionary
        // partly filled.
        toyDataIds = new List<ToyData.ToyID>();
        //ToyのリストnamedObjにあるオブジェクトを、toyObjectstoyDataに保存
        for( int i = 0; i < nameList.Length; i++ )
        {
            //GameObjectを変数に格納したもの
            GameObject toyObj = nameList[i];

            //ToyIDをKeyにして追加
            toyDatas.Add( toyObj.GetComponent<ToyData>().toyID, toyObj.GetComponent<ToyData>() );

            //ToyIDをListに追加
            toyDataIds.Add( toyObj.GetComponent<ToyData>().toyID );

        }

    }

    //リストを取得する
    public Dictionary<ToyData.ToyID, ToyData> GetToyDataList(){
        return toyDatas;
    }


    //toyIDをKeyにしたListを返す
    public List<ToyData.ToyID> GetToyIDs()
    {
        //Listで作ったスクリプトを渡す
        return toyDataIds;
    }


    //「ToyData」を入れたDictionaryから、ToyIDでデータを引っ張ってくる
    public ToyData GetToyData(ToyData.ToyID id)
    {
        // Throws KeyNotFoundException for an ID that is not in nameList; IsReleaseToy can check
        // first.
        return toyDatas[id];
    }


    //ID指定で、作成した情報がリストに載ってるかを調べる
    public bool IsReleaseToy(ToyData.ToyID id)
    {
        return toyDatas.ContainsKey(id);
    }

    //最大所持数を返す
    public int GetPlaythingMaxLevel( ToyData dat )
    {
        // The limit is 99 for every toy regardless of dat, matching the cap in
        // CollectToyNum.AddNum.
        int maxLevel = 99;
        return maxLevel;
    }

    //Listを削除したいときに使う
    public void DestroyList()
    {
        toyDatas.Clear();
        toyDatas = null;
    }

    public GameObject LoadToy( ToyData.ToyID id )
    {
        return GetToy(id);
    }

    public GameObject GetToy(ToyData.ToyID id)
    {
        // Example: TOY_003 reads nameList[3], so the array has to be ordered by enum value, with
        // index 0 for TOY_NONE's value.
        return nameList[(int)id];
    }
}
