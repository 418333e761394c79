/*
 * Holds a sprite and an animator controller assigned in the Inspector.
 */
using UnityEngine;

public class NekoAnimatorData : MonoBehaviour
{
    public Sprite spriteEnum;
    public RuntimeAnimatorController animatorControllerEnum;           // ねこの動作アニメーション格納先
}
