/*
 * Stores which fish kind an object is, through the fishId property over a serialized field, plus
 * an animator controller assigned in the Inspector.
 */
using UnityEngine;

// おさかな情報管理クラス
public class FishData : MonoBehaviour
{

    [SerializeField] private FishId _fishId;        // おさかなID
    // NekoData.cs NekoKindIdから特殊ねこを除いたもの
    public enum FishId
    {
        FISH_BLUE,              // 青色のおさかな
        FISH_RED,               // 赤色のおさかな
        FISH_GOLD,              // 金色のおさかな

        FISH_ALL                // すべて
    }

    public RuntimeAnimatorController animatorControllerEnum;           // おさかなの動作アニメーション格納先

    public FishId fishId
    {
        get { return _fishId; }
        set { _fishId = value; }
    }

}
