/*
 * A single persistent instance caches one HaveToyNum per toy ID in a dictionary, so other code can
 * read a count without looking up components. Each entry loads its count once, when it is first
 * added through Add or on demand in GetHaveNum. DestroyList drops the cache so that the next call
 * loads again.
 */
using System.Collections.Generic;
using UnityEngine;


/*

    HaveToyNumを扱うスクリプト

    HaveToyNumManagerには、
    1つのToyDataが持っている「リアルタイムの所持数」(所持数は、HaveToyNumで作成するListに入っている)と、
    シーンが変わってもComponentしたGameObjectの消去を防ぐために、DontDestroyOnLoadを設定している。

    また、Singletonで扱うことで、他のスクリプトでも扱うことができるので、
    HaveToyNumをGetComponentすることなしに、いつでも呼び出すことができるとなる。
    それはつまり、１つのHaveToyNumに対する重複を防いでいて、必要な時に参照ができるようにしている

 */


public class HaveToyNumManager : MonoBehaviour
{
    //----------------------------------Singleton----------------------------------

    private static HaveToyNumManager _instance = null;
    public static HaveToyNumManager instance{
        get{
            return _instance;
        }
    }
    
    /// <summary>
    /// Any later copy destroys its own GameObject, keeping the first one as instance.
    /// </summary>
    private void Awake () {
        if(instance != null){
            Destroy(this.gameObject);
            return;
            }

        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }



    //----------------------------かぶらないように作る------------------------------



    private Dictionary<ToyData.ToyID, HaveToyNum> list;

    public void Add( ToyData.ToyID id )
    {
        if( list == null ){
            list = new Dictionary<ToyData.ToyID, HaveToyNum>();
        }
    
        // Adding an ID twice keeps the first entry and does not reload it.
        if( list.ContainsKey( id ) ){
            return;
        }

        var haveToyNum = new HaveToyNum();
        haveToyNum.Load( id );

        list.Add( id ,haveToyNum );
    }

    public void DestroyList()
    {
        if( list != null ){
            list.Clear();
        }
        list = null;
    }

    public int GetHaveNum( ToyData.ToyID id )
    {
        // The dictionary is null at start and after DestroyList, so it is rebuilt here before the
        // lookup.
        if( list == null ){
            list = new Dictionary<ToyData.ToyID, HaveToyNum>();
        }
        
        if( !list.ContainsKey( id ) ){
            var haveToyNum = new HaveToyNum();
            haveToyNum.Load( id );
            list.Add( id, haveToyNum );
        }

        return list[id].haveNum;
    }

}
