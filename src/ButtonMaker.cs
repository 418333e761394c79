using UnityEngine;
using System.Collections.Generic;

public class ButtonMaker : MonoBehaviour
{
    [SerializeField]
    /// <summary>
    /// ボタン間のX
    /// </summary>
    public float betweenX;

    [SerializeField]
    /// <summary>
    /// ボタン間のY
    /// </summary>
    public float betweenY;

    [SerializeField]
    /// <summary>
    /// ボタンのベースになるGameObject
    /// </summary>
    public GameObject buttonBase;

    /// <summary>
    /// HideInInspector hides the list from the Inspector but does not stop it being serialized.
    /// </summary>
    [HideInInspector]
    /// <summary>
    /// 作成したボタンのゲームオブジェクトのリスト
    /// </summary>
    public List<GameObject> buttonList;

    /// <summary>
    /// ボタンの作成
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    protected Object ButtonMake(Vector3 position)
    {
        // Spawns at a world position with no rotation and no parent. The result comes back as
        // Object, so callers must cast it.
        return GameObject.Instantiate(buttonBase, position, Quaternion.identity);
    }

    /// <summary>
    /// ボタンデータを更新して、再生成する。
    /// </summary>
    public virtual void UpdateButtonCreate()
    {
    }
}
