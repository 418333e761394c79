/*
 * Builds the toy list buttons from ToyDataManager's dictionary, keeping only toys of rarity
 * SelectStar unless it is RARITY_ALL, and sets each one up through ToyButton.SetUp. While
 * building, it marks the toy placed on the selected park object as current. That toy's button is
 * disabled and remembered, and the scroll view opens on its page with the cursor on it.
 * PushToyButton later moves the disabled state to the pressed button and hands the chosen data to
 * ToyDictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToyButtonMaker : ButtonMaker
{

    [SerializeField]
    private ToyDictionary toyDictionary;

    private GameObject selectToyButton;


    //========================リストの数によってスクロール量を変更==========================

    [HideInInspector]
    private PageScrollRect pageScrollCs;

    [HideInInspector]
    public NPlaything.RARITY SelectStar = NPlaything.RARITY.RARITY_ALL;

    public void ButtonCreate()
    {
        if( buttonList == null ){
            buttonList = new List<GameObject>();
        }


        //生成したToyDataのリストを取得する
        Dictionary<ToyData.ToyID, ToyData> toydatasList = ToyDataManager.instance.GetToyDataList();

        var keylist = new List<ToyData.ToyID>(toydatasList.Keys);



        //ここでScrollフラグを取得する
        GameObject scroll = GameObject.Find("Scroll View");
        pageScrollCs = scroll.GetComponent<PageScrollRect>();

        int ColumnSize = 0;

        // Buttons are created in the order of keylist, and a toy removed by the filter adds
        // neither a button nor a column.
        for ( int i = 0; i < toydatasList.Count; i++ )
        {
            if(SelectStar != NPlaything.RARITY.RARITY_ALL)
            {
                ToyData dt = toydatasList[ keylist[i] ];
                if( dt.rarity != SelectStar )
                {
                    continue;
                }
            }

            ColumnSize += 1;



            //ButtonMaker → 親クラスのButtonMakeを使って生成 
            GameObject button = (GameObject)ButtonMake( this.transform.position );
            //生成したものを「子」にする
            button.transform.SetParent(this.transform, false);
            //親の１つ上からボタンを作成したい
            RectTransform rect = button.GetComponent<RectTransform>();
            //localで作ると親MaskのRectTransformを元に作られる( worldPositionだと、親を無視して絶対的に位置を決めるので、本来あるべき位置からズレる )
            rect.localPosition = new Vector2(0,0);
            //作成したボタンの大きさを、親の大きさに合わせている
            rect.localScale = new Vector3(1, 1, 1);

            ToyData dat    = toydatasList[ keylist[i] ];

            //BttonをとるComponentを取得
            ToyButton btn = button.GetComponent<ToyButton>();

            if( dat.toyID ==  ParkSceneManager.instance.SelectToyObj.GetComponent<ToyData>().toyID)
            {
                btn.SetInteractable( false );
                selectToyButton = button;

                //最初の時だけ選択してるおもちゃのページを開く
                pageScrollCs.CursulPageAwake(ColumnSize - 1);

                pageScrollCs.toycursourid = dat.toyID;
            }

            //なしだった場合
            if( ParkSceneManager.instance.SelectToyObj.GetComponent<ToyData>().toyID == ToyData.ToyID.TOY_NONE){
                // With no toy placed, the cursor is reset to TOY_NONE on every pass.
                pageScrollCs.toycursourid = ToyData.ToyID.TOY_NONE;
            }

            //セットアップを実行
            btn.SetUp(dat);
        }

        // sizehikaku is the index of the last group of six buttons: 13 buttons give 2, 12 give 1,
        // and none give -1.
        pageScrollCs.sizehikaku = ColumnSize / 6;

        if(ColumnSize % 6 == 0){
            pageScrollCs.sizehikaku -= 1;
        }

    }

    public void PushToyButton( ToyData toyData,GameObject obj )
    {
        

        //Toyデータに違いがあった場合
        if (toyData.toyID != toyDictionary.toyData.toyID){

            // The previous selection, when one is recorded, is enabled again; the pressed button
            // is recorded either way.
            if (selectToyButton != null) {
                selectToyButton.GetComponent<ToyButton>().SetInteractable(true);
            }
            selectToyButton = obj;
            
            //ボタンを押せなくする
            obj.GetComponent<ToyButton>().SetInteractable(false);
        }

        //クラスの値を変更させる
        toyDictionary.PushToyButton(toyData);
        
    }

}
