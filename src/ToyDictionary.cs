/*
 * Runs the toy selection dialog for the park object chosen in ParkSceneManager. SetUp builds the
 * buttons and shows the placed toy. Picking a toy shows it and enables the change button only when
 * some copies are not in use. Changing or putting away moves one use count from the old toy to the
 * new one, saves the choice under "ParkToys" plus the object's name, and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToyDictionary : BackButton
{

    [SerializeField]
    private ToyButtonMaker toybuttonMaker;

    [SerializeField]
    private ToyDetail ToyDetail;

    [SerializeField]
    private Button changeButton;

    private ToyData _toyData;

    public ToyData toyData{
        set{
            _toyData = value;
        }
        get{
            return _toyData;
        }
    }

    //NekoDictioanryの物を使っている

    //Objectのデータ
    [HideInInspector]
    private GameObject SelectObject;

    [SerializeField]
    private Sprite NoneImage;

    public void SetUp()
    {
        //ButtonMakerに依頼してButtonをリストにたくさん作る。
        toybuttonMaker.ButtonCreate();

        //選択中のおもちゃのデータを持ってくる
        _toyData = ParkSceneManager.instance.SelectToyObj.GetComponent<ToyData>();
        // The change button stays disabled until a different toy with a free copy is picked.
        this.ToyDetail.SetUp( _toyData );

        //押せなくする
        changeButton.interactable = false;
    }

    //Imageボタンのイベント押したとき
    public void PushToyButton( ToyData data )
    {
        //直前に押したボタンと同じものが押されたとき
        if (_toyData == data )
        {
            // The comparison is by reference, so picking the same ToyData component again changes
            // nothing.
            return;
        }

        _toyData = data;

        //選択肢をアクティブにする
        //所持数を取得する
        int num = CollectToyNum.instance.LoadToyNum(data.toyID);
        int usenum = CollectToyNum.instance.LoadUseToyNum(data.toyID);

        // Example: 3 collected and 3 in use leave 0, so the change button is disabled.
        num = num - usenum;

        if (num > 0) {
            changeButton.interactable = true;
        }
        else { changeButton.interactable = false; }


        //表示する用のクラスにこのデータを渡す
        this.ToyDetail.SetUp( data );

    }

    private bool SetChangeButtonInteractable (bool flag ){
        return flag;
    }


    //ゲームの表示を到達させるためのイベント
    //Null 0 , 1 2 3
    public void PushchangeButton()
    {
        //このデータの選択ボタンを押した場合、保存してデータを呼び出す

        int SaveToyKind         =   (int)toyData.toyID;


        //配置中のおもちゃのデータを取得
        ToyData SelectData = ParkSceneManager.instance.SelectToyObj.GetComponent<ToyData>();

        int num = CollectToyNum.instance.LoadToyNum( SelectData.toyID );

        // The old toy's use count drops only when it was collected and its count is above zero, so
        // it never goes below zero here.
        if( num != 0 )
        {
            int usenum = CollectToyNum.instance.LoadUseToyNum( SelectData.toyID );
            //使用済みだったら
            if( usenum > 0 ){
                CollectToyNum.instance.AddUseNum( SelectData.toyID , -1);
            }
        }

        // The saved value is the ID's integer; PutAwayButton writes 0, which is TOY_NONE's value,
        // when clearing.
        SaveData.instance.SaveInt( "ParkToys" + ParkSceneManager.instance.SelectToyObj.name ,SaveToyKind );
        
        //フィールドで使われているToyの数を記録する
        CollectToyNum.instance.AddUseNum(  (ToyData.ToyID)SaveToyKind , 1);


        //サイズを変更させる
        ParkSceneManager.instance.ChangeSelectObjSize(toyData);

        //ボタンを押す
        PushButton();


    }


    public void PutAwayButton()
    {
        // 0 is TOY_NONE's value and marks the park object as empty.
        int SaveToyKind = 0;
        //配置中のおもちゃのデータを取得
        ToyData SelectData = ParkSceneManager.instance.SelectToyObj.GetComponent<ToyData>();
        int num = CollectToyNum.instance.LoadToyNum(SelectData.toyID);
        if (num != 0){
            int usenum = CollectToyNum.instance.LoadUseToyNum(SelectData.toyID);
            //使用済みだったら
            if (usenum > 0){
                CollectToyNum.instance.AddUseNum(SelectData.toyID, -1);
            }
        }

        SaveData.instance.SaveInt("ParkToys" + ParkSceneManager.instance.SelectToyObj.name, SaveToyKind);
        ParkSceneManager.instance.SelectObjPutAway(NoneImage);

        //ボタンを押す
        PushButton();
    }

    //もう一度押した時にダイアログを消す
    public void PushDictionaryBackButton()
    {
        // Assumes MiddlePanelMaker exists and has at least one child carrying a BackButton; the
        // newest child is the one closed.
        GameObject obj = GameObject.Find("MiddlePanelMaker");

        //最後の子を取得する
        GameObject child = obj.transform.GetChild(obj.transform.childCount - 1).gameObject;

        child.GetComponent<BackButton>().PushButton();

    }


    /// <summary>
    /// Closing ends by destroying this dialog, so it is the last step of PushchangeButton and
    /// PutAwayButton.
    /// </summary>
    public override void PushButton()
    {
        ParkSceneManager.instance.CheckArrow();
        AudioManager.instance.PlaySE("03_cancell", false );
        FadeManager.instance.BlackFadeStart(1.5f, Fade.FADE_TYPE.FADE_IN);
        Destroy(this.gameObject);
    }
}
