/*
 * One row in the gift list, bound to a PresentData and to its position in PresentStock's list.
 * Claiming goes through GivePresent: ReflectPresent adds the reward through the matching manager.
 * DestroyPresent then removes the list entry at the stored position and has PresentObjectMaker
 * rebuild every row, which also destroys this one. Because rows are rebuilt after each removal,
 * stored positions keep matching the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresentObject : MonoBehaviour
{
    //1.プレゼントに書いてある文字列
    //2.プレゼントに書いてある文字列の末尾の日付
    //3.個数のテキスト
    //4.プレゼントのアイコン
    //---Public-------------------------------------------------------------------------
    public PresentData dat
    {
        set { _dat = value; }
        get { return _dat; }
    }
    public void SetPresentData(PresentData srcDat, int num)
    {
        _dat = srcDat;
        // presentNum here is the row's index in the stock list, not the gift count. The number
        // shown below is that index until PresentObjectMaker overwrites it through SetTextNum.
        presentNum = num;
        textExplain.text = dat.GetPresentReasonText();
        textDate.text = dat.GetPresentDateText();
        textNum.text = presentNum.ToString();
    }
    public void SetPresentimage(Sprite src)
    {
        itemImage.sprite = src;
    }
    public Sprite GetPresentimage()
    {
        return itemImage.sprite;
    }
    public void SetTextNum(string str)
    {
        textNum.text = str;
    }
    public void SetTextExplain(string str)
    {
        textExplain.text = str;
    }
    public void SetTextDate(string str)
    {
        textDate.text = str;
    }

    public void GivePresent()
    {
        ReflectPresent();
        DestroyPresent();
    }

    public void ReflectPresent()
    {
        int addNum = dat.presentNum;
        // A PRESENT_NO_KIND gift matches no case and grants nothing.
        switch (dat.kind)
        {
            case PresentData.KIND.PRESENT_NYANTIKE:
                PurchasableCurrencyManager.instance.AddCurrency(addNum);
                Debug.Log("にゃんちけを" + addNum + "個獲得しました");
                break;
            case PresentData.KIND.PRESENT_FISH:
                PlayerDataManager.instance.AddFish(addNum);
                Debug.Log("おさかなを" + addNum + "個獲得しました");
                break;
            case PresentData.KIND.PRESENT_HEART:
                StaminaManager.instance.AddStamina(addNum);
                Debug.Log("ハート(アイテム)を" + addNum + "個獲得しました");
                break;
            case PresentData.KIND.PRESENT_TOY:
                CollectToyNum.instance.AddNum(dat.toyid, addNum);
                break;
            case PresentData.KIND.PRESENT_NEKO:
                CollectNekoNumManager.instance.AddNum(dat.nekoid, addNum);
                Debug.Log(dat.nekoid);
                break;
        }
    }
    public void DestroyPresent()
    {
        // The entry is removed by index before ListUpdate because the rebuild renumbers every row
        // from the shortened list.
        PresentStock.instance.DestroyPresent(presentNum);
        var Maker = FindObjectOfType<PresentObjectMaker>();
        Maker.ListUpdate();
    }
    //---プロパティ終了-----------------------------------------------------------------

    //---Private------------------------------------------------------------------------
    private PresentData _dat;
    private int presentNum;
    [SerializeField]
    private Image itemImage;
    [SerializeField]
    private Text textExplain;
    [SerializeField]
    private Text textDate;
    [SerializeField]
    private Text textNum;
}
