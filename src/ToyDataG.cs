/*
 * Per-object toy settings: a size plus two pairs of serialized lists, one of cat personalities
 * with point values and one of cat IDs with point values, all readable and replaceable through
 * properties. ObstacleDestroy reads toySize to choose how far around the toy obstacles are
 * removed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*

    使い方

    ToyDataGを生成し、作ったNekoObjにComponentする
    GameObjectのName,粒・Rareによって、表示位置を変える(PNGの描画順の設定)

 */

//ゲーム上で扱う道具を設定する
public class ToyDataG : MonoBehaviour
{
    /// <summary>
    /// S, M and L map to clearing radii of 2, 4 and 6 in ObstacleDestroy; TOYSIZE_ALL has no radius
    /// of its own there.
    /// </summary>
    public enum ToySize{
        TOYSIZE_S,
        TOYSIZE_M,
        TOYSIZE_L,
        TOYSIZE_ALL
    }
    
    [SerializeField]
    private ToySize _toySize;
    public ToySize toySize{
        set{
            _toySize = value;
        }
        get{
            return _toySize;
        }
    }


    //猫の性格の種類
    [SerializeField]
    //猫の性格リスト
    private List<NekoData.NekoPersonality> _nekoPersonalityList;
    public List<NekoData.NekoPersonality> nekoPersonalityList{
        set{
            _nekoPersonalityList = value;
        }
        get{
            return _nekoPersonalityList;
        }
    }


    //PersonalityのListにあるデータの足す値
    [SerializeField]
    private List<int> _personalityPoint;
    /// <summary>
    /// Nothing here keeps this list the same length as nekoPersonalityList, and the setters replace
    /// lists without checks.
    /// </summary>
    public List<int> personalityPoint{
        set{
            _personalityPoint = value;
        }
        get{
            return _personalityPoint;
        }
    }


    //猫の種類
    [SerializeField]
    //好きな猫リスト
    private List<NekoData.NekoId> _nekoList;
    public List<NekoData.NekoId> nekoList{
        set{
            _nekoList = value;
        }
        get{
            return _nekoList;
        }
    }

    //NekoListにあるでーたを足す値
    [SerializeField]
    private List<int> _nekoPoint;
    public List<int> nekoPoint{
        set{
            _nekoPoint = value;
        }
        get{
            return _nekoPoint;
        }
    }

}
