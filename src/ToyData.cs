/*
 * Describes one toy as a component: name, ID, bundle name, size, sprite, flavour Text, rarity and
 * search point, all set in the Inspector and read through getters. Of these properties, only toyID
 * has a setter. Copy moves every one of them from another ToyData onto this one and refreshes
 * toyimage, leaving nekoDatacs as it was.
 */
using UnityEngine;
using UnityEngine.UI;

/*

    使い方

    ToyDataを生成し、作ったNekoObjにComponentする
    GameObjectのName,粒・Rareによって、表示位置を変える(PNGの描画順の設定)


    新しい猫を作った際、ToyID,Name,Sizeは必ず埋める


 */


//ゲーム上で扱う道具を設定する

public class ToyData : MonoBehaviour
{
    /// <summary>
    /// ALL is a fourth value besides the three sizes. ToyDetail's size switch has no case for it,
    /// so the image keeps its previous size.
    /// </summary>
    public enum Size{
        SIZE_S,
        SIZE_M,
        SIZE_L,
        ALL
    }
    
    /// <summary>
    /// Values count up from TOY_NONE = 0, so TOY_001 to TOY_004 are 1 to 4 and TOY_100 is 100.
    /// ToyDataManager.GetToy uses the value directly as an index into its nameList.
    /// </summary>
    public enum ToyID
    {
        TOY_NONE = 0,
        TOY_001,
        TOY_002,
        TOY_003,
        TOY_004,
        /// <summary>
        /// TOY_ROCK is set to 4, the same value as TOY_004, so the two compare equal; TOY_005
        /// continues at 5.
        /// </summary>
        TOY_ROCK = 4,
        TOY_005,
        TOY_006,
        TOY_007,
        TOY_008,
        TOY_009,
        TOY_010,
        TOY_011,
        TOY_012,
        TOY_013,
        TOY_014,
        TOY_015,
        TOY_016,
        TOY_017,
        TOY_018,
        TOY_019,
        TOY_020,
        TOY_021,
        TOY_022,
        TOY_023,
        TOY_024,
        TOY_025,
        TOY_026,
        TOY_027,
        TOY_028,
        TOY_029,
        TOY_030,
        TOY_031,
        TOY_032,
        TOY_033,
        TOY_034,
        TOY_035,
        TOY_036,
        TOY_037,
        TOY_038,
        TOY_039,
        TOY_040,
        TOY_041,
        TOY_042,
        TOY_043,
        TOY_044,
        TOY_045,
        TOY_046,
        TOY_047,
        TOY_048,
        TOY_049,
        TOY_050,
        TOY_051,
        TOY_052,
        TOY_053,
        TOY_054,
        TOY_055,
        TOY_056,
        TOY_057,
        TOY_058,
        TOY_059,
        TOY_060,
        TOY_061,
        TOY_062,
        TOY_063,
        TOY_064,
        TOY_065,
        TOY_066,
        TOY_067,
        TOY_068,
        TOY_069,
        TOY_070,
        TOY_071,
        TOY_072,
        TOY_073,
        TOY_074,
        TOY_075,
        TOY_076,
        TOY_077,
        TOY_078,
        TOY_079,
        TOY_080,
        TOY_081,
        TOY_082,
        TOY_083,
        TOY_084,
        TOY_085,
        TOY_086,
        TOY_087,
        TOY_088,
        TOY_089,
        TOY_090,
        TOY_091,
        TOY_092,
        TOY_093,
        TOY_094,
        TOY_095,
        TOY_096,
        TOY_097,
        TOY_098,
        TOY_099,
        TOY_100,
        /// <summary>
        /// TOY_MAX follows TOY_100 and so equals 101.
        /// </summary>
        TOY_MAX
    }

    [SerializeField]
    private string _toyName;
    public string toyName{
        get{
            return _toyName;
        }
    }

    //ToyNameを番号に置き換える
    [SerializeField]
    ToyID _toyID = ToyID.TOY_001;
    public ToyID toyID{
        get{
            return _toyID;
        }
        set{
            _toyID = value;
        }
    }


    //Resouceファイル内にあるかどうか
    [SerializeField]
    private string _bundleName;
    public string bundleName{
        get{
            return _bundleName;
        }
    }

    [SerializeField]
    private Size _toySize;
    public Size toySize{
        get{
            return _toySize;
        }
    }

    [SerializeField]
    private Sprite _image;
    public Sprite image{
        get{
            return _image;
        }
    }


    [SerializeField]
    private Text _flaver1;
    /// <summary>
    /// This is a Text component; ToyDetail shows its text as the flavour line only once the toy has
    /// been collected.
    /// </summary>
    public Text flaver1{
        get{
            return _flaver1;
        }
    }


    [SerializeField]
    public Image toyimage;

    [SerializeField]
    NPlaything.RARITY _rarity;
    public NPlaything.RARITY rarity{
        get{
            return _rarity;
        }
    }

    //探索時、検索する範囲。サイズに比例
    [SerializeField]
    private int _toyPoint;
    public int toyPoint{
        get{
            return _toyPoint;
        }
    }



    //現在扱っている値をそのままコピーする
    public void Copy(ToyData data)
    {
        _toyName    = data.toyName;
        _toyID      = data.toyID;
        _bundleName = data.bundleName;
        _toySize    = data.toySize;
        _image      = data.image;
        _flaver1    = data.flaver1;
        _rarity     = data.rarity;
        _toyPoint   = data.toyPoint;

        // toyimage is updated only when one is assigned; without it, Copy changes the data but
        // nothing on screen.
        if (toyimage != null) {
            toyimage.sprite = _image;
        }
    }


    //UIImageに渡す用
    public Sprite GetToySprite(){
        return _image;
    }

    [SerializeField]
    public NekoData nekoDatacs;

}
