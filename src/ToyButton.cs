/*
 * One entry in the toy list. SetUp fills it from a ToyData with the image, a silhouette when none
 * are collected, the in-use mark, the shown count and the rarity star, and it also finds the
 * "Scroll View" PageScrollRect. Every frame a coroutine lights the SelectCursor child when this
 * toy's ID equals the scroll view's toycursourid. Pressing the button reports to ToyButtonMaker
 * and moves that cursor here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToyButton : MonoBehaviour
{

    [SerializeField]
    private Image toyImage;
    [SerializeField]
    private GameObject SecretImage;
    [SerializeField]
    private Text collectNum;

    private ToyData toyData;


    [SerializeField]
    private GameObject UsedMark;

    [SerializeField]
    private Image RarityStar;
    [SerializeField]
    private Sprite[] RarityStarImage;

    private PageScrollRect pageScrollRectCs;
    private GameObject _child;
    
    //引数に受け取ったToyDataを代入
    public void SetUp( ToyData dat )
    {
        toyData = dat;

        toyImage.sprite = dat.GetToySprite();

        int num = CollectToyNum.instance.LoadToyNum(toyData.toyID);
        int usenum = CollectToyNum.instance.LoadUseToyNum(toyData.toyID);

        if(usenum != 0){
            UsedMark.SetActive(true);
        }
        else{
            UsedMark.SetActive(false);
        }

        //所持数0ならシルエットを表示する
        if (num == 0) {
            toyImage.GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,1.0f);
            SecretImage.SetActive(true);
        }
        else{
            toyImage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            SecretImage.SetActive(false);
        }

        // Counts above 99 show 99 without subtracting the in-use count. Otherwise the shown number
        // is held minus in use, so 5 held with 2 placed shows 3.
        if (num > 99){
            num = 99;
            collectNum.text = num.ToString();
        }
        else {
            num = num - usenum;
            collectNum.text = num.ToString();
        }

        SetRarityStar(dat);


        pageScrollRectCs = GameObject.Find("Scroll View").GetComponent<PageScrollRect>();
    }


    void Start()
    {
        // SetUp must run before the coroutine's first pass, since toyData and pageScrollRectCs are
        // assigned only there; ToyButtonMaker calls SetUp right after creating the button.
        StartCoroutine("loop");
    }

    IEnumerator loop()
    {
        //SelectCursourを持たせる
        _child = this.transform.Find("SelectCursor").gameObject;
        Image selectimage = _child.transform.GetComponent<Image>();

        while(true)
        {
            ToyData.ToyID selectid = pageScrollRectCs.toycursourid;

            if( toyData.toyID == selectid )
            {
                selectimage.enabled = true;
            }
            else
            {
                selectimage.enabled = false;
            }
            yield return null;
        }
    }

    //表示だけを行う
    public void PushButton()
    {
        FindObjectOfType<ToyButtonMaker>().PushToyButton(this.toyData, this.gameObject);

        pageScrollRectCs.toycursourid = toyData.toyID;
    }

    //自身のボタンのフラグを設定する
    public void SetInteractable(bool flag)
    {
        this.gameObject.GetComponent<Button>().interactable = flag;
    }

    private void SetRarityStar( ToyData data )
    {
        NPlaything.RARITY rarity = data.rarity;

        // The rarity's integer value indexes RarityStarImage, so the array needs an entry for
        // every rarity a toy can have.
        RarityStar.sprite = RarityStarImage[(int)rarity];
    }

}
