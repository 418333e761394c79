/*
 * Builds one NekoButton under this object for each cat in NekoDataManager's list. It marks the
 * selected cat by locking its button and sets the last page index used by PageScrollRect.
 * PushNekoButton, called from the buttons, moves that lock to the pressed cat outside the park and
 * always hands the cat on to NekoDictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class NekoButtonMaker : ButtonMaker
{
    //! コレクトしているネコを見るオブジェクト
    [SerializeField]
    private NekoDictionary nekoDictionary;
    //! セレクトしているネコ自体を格納する
    private GameObject selectNekoButton;
    [HideInInspector]
    PageScrollRect pageScrollCs;
   
   

    public void ButtonCreate()
    {
        // ボタンのリストが未作成だったら作成する
        if (buttonList == null)
        {
            buttonList = new List<GameObject>();
        }

        //ネコデータのディクショナリ型でとってくる
        Dictionary<NekoData.NekoId, NekoData> data = NekoDataManager.instance.GetNekoDataList();
        //ネコデータのIDのキーをとってくる
        List<NekoData.NekoId> idKeyArray = new List<NekoData.NekoId>(data.Keys);
        //表示する総ページ数
        GameObject obj = GameObject.Find("Scroll View");
        pageScrollCs = obj.GetComponent<PageScrollRect>();
        int PageSizeMax = 0;
        //ボタンを作る
        for (int i = 0; i < data.Count; ++i)
        {
            PageSizeMax++;
            // Buttons follow the order of the dictionary's keys, and i serves both as the key
            // index and as the index passed to the page cursor.
            GameObject newButton = (GameObject)ButtonMake(this.transform.position);
            newButton.transform.SetParent(this.transform,false);    
            //位置調整
            RectTransform rect = newButton.GetComponent<RectTransform>();
            rect.localPosition = new Vector2(0,0);
            rect.localScale = new Vector3(1,1,1);

            NekoData dat = data[idKeyArray[i]];
            NekoButton nekoButton = newButton.GetComponent<NekoButton>();


            //セーブデータからネコデータのidが同じだったらボタンを非アクティブにする
            if (dat.nekoId == PlayerDataManager.instance.neko && GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
            {
                // Outside the park, the player's current cat starts locked and the cursor jumps to
                // its button.
                nekoButton.SetInteractable(false);
                selectNekoButton = newButton;
                pageScrollCs.CursulPageAwake(i);
            }
            // At tutorial stage 14 ID_NEKO_031 is preselected instead; being later, it takes over
            // from the player's cat, whose button is enabled again so only one stays locked.
            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
            {
                if (dat.nekoId == NekoData.NekoId.ID_NEKO_031)
                {
                    if (selectNekoButton != null)
                        selectNekoButton.GetComponent<NekoButton>().SetInteractable(true);
                    nekoButton.SetInteractable(false);
                    selectNekoButton = newButton;
                    pageScrollCs.CursulPageAwake(i);
                }
            }
            // SetUp runs after the lock has been decided; in the park, SetUp may call
            // PushNekoButton itself.
            nekoButton.SetUp(dat);
        }
        // This gives the zero-based index of the last page at six buttons per page. For example,
        // 12 buttons give 2 and then 1, 13 give 2, 5 give 0, and no buttons give -1.
        pageScrollCs.sizehikaku = PageSizeMax / 6;
        if(PageSizeMax % 6 == 0)
        {
            pageScrollCs.sizehikaku--;
        }
    }

    //! ネコボタンがどう押されたか
    public void PushNekoButton(NekoData nekoData, GameObject obj)
    {
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            // This relies on ButtonCreate having set selectNekoButton. The lock moves only when
            // the pressed cat differs from the one NekoDictionary currently holds.
            if (nekoData.nekoId != nekoDictionary.nekoData.nekoId)
            {
                selectNekoButton.GetComponent<NekoButton>().SetInteractable(true);
                selectNekoButton = obj;
                obj.GetComponent<NekoButton>().SetInteractable(false);
            }
        }
        // The dictionary is told of every press, in the park as well.
        nekoDictionary.PushNekoButton(nekoData);
    }
}
