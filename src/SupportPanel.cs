/*
 * On Start, shows the current local time and a data dump. The dump lists the saved count of every
 * toy ID, then a blank line, then the luck level of every cat ID, with each value followed by a
 * comma.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SupportPanel : MonoBehaviour
{
    [SerializeField]
    private Text TimeText;
    [SerializeField]
    private Text DataText;//表示させるデータはまた別の場所から引っ張ってくる。

    // 現在時刻の表示と、不正対策のためのねこレベルなどの数値を表示
    void Start()
    {
        // Formatted with the device culture's default date and time format.
        this.TimeText.text = System.DateTime.Now.ToString();
        SetUp();
    }
    //データ表示のパネル
    private void SetUp()
    {
        string text = string.Empty;
        List<ToyData.ToyID> toyIDs = new List<ToyData.ToyID>();
        // The empty list created above is replaced straight away by the manager's list.
        toyIDs = ToyDataManager.instance.GetToyIDs();
        for(int i = 0; i < toyIDs.Count; i++)
        {
            int num = CollectToyNum.instance.LoadToyNum(toyIDs[i]);
            text = text + num + ",";
        }
        // Two newline characters put a blank line between the toy section and the cat section.
        text = text + '\n' + '\n';
        List<NekoData.NekoId> NekoIDs = new List<NekoData.NekoId>();
        NekoIDs = NekoDataManager.instance.GetNekoIDs();
        for(int i = 0; i < NekoIDs.Count; i++)
        {
            int num = CollectNekoNumManager.instance.LoadNekoLuckLevel(NekoIDs[i]);
            text = text + num + ',';
        }
        
        this.DataText.text = text;
    }
}
