/*
 * Drives the page arrows and rarity tabs of the toy list through the "Scroll View" PageScrollRect,
 * handing it this object's arrow objects at Start. A tab press rebuilds the list through
 * ToyButtonMaker with the chosen rarity and returns to the first page.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToyDictionaryButton : MonoBehaviour
{
    private PageScrollRect pageScrollCs;
    [SerializeField]
    private GameObject NextArrow;
    [SerializeField]
    private GameObject BackArrow;

    [SerializeField]
    private GameObject Content;

    [SerializeField]
    private Image BottanBG;
    [SerializeField]
    private Sprite[] BGImage;

    void Start()
    {
        //スクロールのスクリプトを取得
        GameObject scroll = GameObject.Find("Scroll View");
        pageScrollCs = scroll.GetComponent<PageScrollRect>();

        pageScrollCs.NextArrow = NextArrow;
        pageScrollCs.BackArrow = BackArrow;

        if(pageScrollCs.pageIndex == 0){
            pageScrollCs.BackArrow.SetActive(false);

        }
        // Page indices go down from 0, so the last page is -sizehikaku; with a single page, both
        // arrows are hidden.
        if(pageScrollCs.pageIndex == -pageScrollCs.sizehikaku){
            pageScrollCs.NextArrow.SetActive(false);
        }

    }

    //ボタンが押された時に呼び出す
    public void PushArrowNext()
    {
        //次のページへ

        pageScrollCs.NextPage();

    }

    public void PushArrowBuck()
    {
        pageScrollCs.BuckPage();
    }



    /// <summary>
    /// setstar serves both as the rarity value and as the index into BGImage, so the two have to
    /// line up.
    /// </summary>
    public void PushPageChange( int setstar )
    {
        //見つけたコンテンツにある作られたオブジェクトの削除
        foreach (Transform child in Content.transform)
        {
            // Destroy takes effect at the end of the frame, so the old buttons are still children
            // while ButtonCreate adds the new ones.
            Destroy(child.gameObject);
        }

        //Contentの持っているObjectからScriptを抜き出して、SelectStarに設定
        Content.GetComponent<ToyButtonMaker>().SelectStar = (NPlaything.RARITY)setstar;

        //ボタンの背景変更
        BottanBG.sprite = BGImage[setstar];

        //リストを作る
        Content.GetComponent<ToyButtonMaker>().ButtonCreate();

        pageScrollCs.CursulPageAwake(0);

        //左側は押させられないようにする
        pageScrollCs.BackArrow.SetActive(false);
        //右側が、最端だった場合、ボタンを消す。
        if(pageScrollCs.sizehikaku == 0){
            pageScrollCs.NextArrow.SetActive(false);
        }
        else{
            pageScrollCs.NextArrow.SetActive(true);
        }
    }


}
