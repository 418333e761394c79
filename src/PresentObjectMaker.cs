/*
 * Builds the gift list from PresentStock each time it is enabled and clears it when disabled.
 * SetUp reads the list, enables the all-get button only when the list is non-empty, and sizes the
 * parent to one baseObject height per gift. Create then instantiates one PresentObject row per
 * gift with its list index, icon and texts. ListUpdate, called by PresentObject after each claim,
 * repeats the clear, SetUp and Create so row indices follow the shortened list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PresentObjectMaker : MonoBehaviour
{
    //--------------------
    //弄らない変数
    //--------------------
    private int _presenObjNum;
    //--------------------
    //いじる変数
    //--------------------
    [SerializeField]
    Button allGetButton;
    [SerializeField]
    Sprite[] spritePresent;
    [SerializeField]
    GameObject baseObject;
    /// <summary>
    /// Captured from baseObject in Awake. It stays zero when baseObject has no RectTransform, which
    /// gives the parent a zero height.
    /// </summary>
    Vector2 ObjectSize = Vector2.zero;
    //配置先変数
    List<PresentData> list;

    private void Awake()
    {
        RectTransform rect = baseObject.GetComponent<RectTransform>();
        if (rect != null)
        {
            ObjectSize = rect.sizeDelta;
        }
    }
    void OnEnable()
    {
        SetUp();
        Create();
    }

    void OnDisable()
    {
        for (int i = transform.childCount - 1; 0 <= i; i--)
        {
            Transform childTransform;
            GameObject target;
            childTransform = transform.GetChild(i);
            target = childTransform.gameObject;
            Destroy(target);
            target = null;
        }
        list = null;
        allGetButton.interactable = false;
    }

    public void SetUp()
    {
        list = PresentStock.instance.GetPresentList();
        _presenObjNum = list.Count;
        if (_presenObjNum != 0)
        {
            allGetButton.interactable = true;
        }
        else
        {
            allGetButton.interactable = false;
        }
        RectTransform rect = transform.parent.GetComponent<RectTransform>();
        // E.g. a 400×120 row and 5 gifts make the parent 400×600; with no gifts its height becomes
        // 0.
        rect.sizeDelta = new Vector2(ObjectSize.x, ObjectSize.y * _presenObjNum);

    }
    public void Destroy()
    {
        for (int i = transform.childCount - 1; 0 <= i; i--)
        {
            Transform childTransform;
            childTransform = transform.GetChild(i);
            // Detaching first lowers childCount at once, since Destroy only takes effect at the
            // end of the frame; PresentStock.AllGetPresent's loop depends on that count.
            childTransform.parent = null;
            Destroy(childTransform.gameObject);
        }
        list = null;
    }
    void Create()
    {
        //ここからは実体化時の指令分
        for (int i = 0; i < _presenObjNum; i++)
        {
            //生成実体化
            GameObject instance;
            instance = Instantiate(baseObject, transform.position, Quaternion.identity);
            //インスタンスの親、位置、大きさを設定(大きさが狂う感じがするので戻しておきました)
            instance.transform.SetParent(transform);
            RectTransform rect = instance.GetComponent<RectTransform>();
            rect.localPosition = new Vector2(0, 0);
            rect.localScale = new Vector3(1, 1, 1);
            //インスタンスの名前用意とデータの受け渡し
            PresentObject buttonObject = instance.GetComponent<PresentObject>();
            PresentData buttonData = list[i];
            instance.name = "button" + i;
            // The second argument is the list index later used to remove this gift, so i must
            // match the row's position in list.
            buttonObject.SetPresentData(buttonData, i);
            //画像設定は絶対に上記データの受け渡し完了を確認してからにしましょう
            SetObjectImage(buttonObject, buttonData);
            //テキスト設定
            buttonObject.SetTextNum(buttonData.presentNum.ToString());
            buttonObject.SetTextExplain(buttonData.GetPresentReasonText());
            buttonObject.SetTextDate(buttonData.GetPresentDateText());
        }
    }
    /// <summary>
    /// 画像設定用関数
    /// </summary>
    /// <param name="obj"></param>
    private void SetObjectImage(PresentObject obj, PresentData dat)
    {
        Sprite sprite;
        ToyData toyData = null;
        NekoData nekoData = null;
        switch (dat.kind)
        {
            case PresentData.KIND.PRESENT_TOY:
                toyData = ToyDataManager.instance.GetToyData(dat.toyid);
                sprite = toyData.GetToySprite();
                break;
            case PresentData.KIND.PRESENT_NEKO:
                nekoData = NekoDataManager.instance.GetNekoData(dat.nekoid);
                sprite = nekoData.GetPresentImage();
                if (sprite == null)
                {
                    sprite = nekoData.GetGatyaImage();
                }
                break;
            default:
                // Ticket, fish and heart sprites are taken by kind value, so spritePresent must
                // keep KIND order for indices 0 to 2.
                sprite = spritePresent[(int)dat.kind];
                break;
        }

        obj.SetPresentimage(sprite);
    }

    public void ListUpdate()
    {
        Destroy();
        SetUp();
        Create();
    }
}
