/*
 * Instantiates a prefab at the origin and parents it under a given Transform; flag goes to
 * SetParent as worldPositionStays, so the default false keeps the local values under the new
 * parent.
 */
using UnityEngine;

public static class CreateObject
{
    public static GameObject CreateGameObject(GameObject baseObj, Transform parent,bool flag=false)
    {
        //ゲームオブジェクトの作成
        GameObject obj = GameObject.Instantiate(baseObj, Vector2.zero, Quaternion.identity);

        Transform trans = obj.GetComponent<Transform>();
        trans.SetParent(parent, flag);

        return obj;
    }

    public static GameObject CreateGameObject(GameObject baseObj, Transform parent,Vector3 position, bool flag = false)
    {
        //ゲームオブジェクトの作成
        GameObject obj = GameObject.Instantiate(baseObj, Vector2.zero, Quaternion.identity);

        Transform trans = obj.GetComponent<Transform>();
        trans.SetParent(parent, flag);

        //ローカル座標初期を座標値で指定
        trans.localPosition = position;

        // position is set after parenting, so it is read in the parent's space.
        return obj;
    }

}
