/*
 * A toggle button for a pre-run item that costs fish. Selecting it spends needFish through
 * PlayerDataManager and switches to the selected sprite; deselecting refunds the same amount. If
 * the player can't afford it, the header's error panel opens and nothing else changes. m_Sprite[0]
 * is the unselected look and m_Sprite[1] the selected one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadyButtom : MonoBehaviour
{
    [SerializeField]
    private Sprite[] m_Sprite;
    public READYBUTTOM.ITEMID id;
    [SerializeField]
    private Sprite text;
    [SerializeField]
    private GameObject boardtext;
    [SerializeField] public int needFish;
    public bool IsSelect { get; private set; }


    //のらねこ作戦の能力用
    [SerializeField] public float value;

    void Start()
    {
        this.IsSelect = false;
        this.gameObject.GetComponent<Image>().sprite = m_Sprite[0];
    }

    //おこさま食付き上画像　背景　上画像
    public void PushButtom()
    {
        if (this.IsSelect)
        {
            PlayerDataManager.instance.AddFish(this.needFish);
            this.IsSelect = false;
            this.gameObject.GetComponent<Image>().sprite = m_Sprite[0];
        }
        else
        {
            int fish = PlayerDataManager.instance.fishNum;
            // Spending down to exactly zero is allowed: fish 30 with needFish 30 leaves 0 and
            // passes this check.
            if (fish - this.needFish < 0)
            {
                HeaderManager headerManager = GameObject.Find("Header").GetComponent<HeaderManager>();
                headerManager.MakeErrorNyantikeTradePanel(needFish);
                return ;
            }
            PlayerDataManager.instance.SubFish(needFish);
            this.IsSelect = true;
            this.gameObject.GetComponent<Image>().sprite = m_Sprite[1];
        }
        // The board image changes to this button's sprite on both select and deselect, but not
        // when the purchase fails.
        boardtext.GetComponent<Image>().sprite = this.text;
        return ;
    }

}
