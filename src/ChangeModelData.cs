/*
 * Serializable record for a present: the sender ID, amount text, date and addressee come from
 * serialized data, and the amount can also be held split into an array.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChangeModelData
{
    [SerializeField]
    uint _presentUserID;
    [SerializeField]
    string _presentNum;
    /// <summary>
    /// Private and without SerializeField, so Unity's serializer skips it; it is set only through
    /// presentNumArray.
    /// </summary>
    string[] _presentNumArray;
    [SerializeField]
    string _presentDate = string.Empty;
    [SerializeField]
    string _presentAddressee = string.Empty;
    [HideInInspector]
    public string presentName = string.Empty;

    /// <summary>
    /// 送り主のUserIDのプロパティ
    /// </summary>        
    public uint presentUserID
    {
        get { return _presentUserID; }
    }

    /// <summary>
    /// プレゼント配布個数プロパティ
    /// </summary>
    public string presentNum
    {
        get { return _presentNum; }
        set { _presentNum = value; }
    }

    /// <summary>
    /// プレゼント配布個数の配列
    /// </summary>
    public string[] presentNumArray
    {
        get { return _presentNumArray; }
        set { _presentNumArray = value; }
    }

    /// <summary>
    /// プレゼント配布日プロパティ
    /// </summary>
    public string presentDate
    {
        get { return _presentDate; }
    }

    /// <summary>
    /// プレゼント配布者プロパティ
    /// </summary>
    public string presenAddressee
    {
        get { return _presentAddressee; }
    }
}
