/*
 * Drives one cat button in the cat list, used both in the dictionary and in the park selection.
 * SetUp fills in the image, the collected count capped at 999+, a dimmed secret look for
 * uncollected cats and the rarity star; in the park it also locks uncollected cats and reports
 * cats already chosen. A coroutine started in Start updates the selection highlight every frame.
 * In the dictionary the highlight follows the cursor of the PageScrollRect named Scroll View, and
 * in the park it shows the cat's position in the factory's park list. PushButton forwards each
 * press to NekoButtonMaker and, in the park, adds or removes the cat from that list within the
 * selectNum limit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class NekoButton : MonoBehaviour
{
    //! ネコ画像
    [SerializeField]
    private Image nekoImage;
    //! シークレット画像
    [SerializeField]
    private GameObject SecretImage;
    //! コレクション数
    [SerializeField]
    private Text collectNum;
    //! ネコデータ
    private NekoData nekoData;
    //! レアリティ画像
    [SerializeField]
    private Image RarityStar;
    //! レアリティ画像
    [SerializeField]
    private Sprite[] RarityStarImage;
    //ネコ図鑑用
    [SerializeField]
    private NekoDictionary nekoDictionaryCs;
    //! ネコファクトリー
    private MainNekoFactory fac;
    private PageScrollRect pageScrollRectCs;
    /// <summary>
    /// Index 0 is the dictionary highlight. Index 1 is the park highlight, whose Flashing text
    /// shows the selection number.
    /// </summary>
    [SerializeField]
    private GameObject[] SelectImageObj;
    GameObject _child;
    /// <summary>
    /// NekoButtonMaker calls this right after creating the button, before Start runs, which is why
    /// the park branch fetches fac itself.
    /// </summary>
    public void SetUp(NekoData dat)
    {
        nekoData = dat;
        nekoImage.sprite = dat.GetImage();
        int num = CollectNekoNumManager.instance.LoadNekoNum(nekoData.nekoId);
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            // Counts above 999 show as 999+: for example, 1500 shows as 999+ while 999 shows as
            // 999. A count of 0 tints the image 0.2 grey and shows the secret cover.
            if (num > 999)
            {
                num = 999;
                collectNum.text = num.ToString() + "+";
            }
            else
            {
                collectNum.text = num.ToString();
            }
            if (num == 0)
            {
                nekoImage.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1);
                this.SecretImage.SetActive(true);
            }
            else
            {
                nekoImage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                this.SecretImage.SetActive(false);
            }
        }
        else
        {
            if (num > 999)
            {
                num = 999;
                collectNum.text = num.ToString() + "+";
            }
            else
            {
                collectNum.text = num.ToString();
            }
            if (num == 0)
            {
                nekoImage.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1);
                // In the park, an uncollected cat also cannot be pressed.
                this.SetInteractable(false);
                this.SecretImage.SetActive(true);
            }
            else
            {
                nekoImage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                this.SecretImage.SetActive(false);
            }


            GameObject fact = GameObject.Find("MainNekoFactory").gameObject;
            fac = fact.GetComponent<MainNekoFactory>();
            // Cats already in the park list are reported to NekoButtonMaker when the button is
            // created, just as if they had been pressed.
            if (fac.CheckParkListSame(nekoData.nekoId) == true)
            {
                FindObjectOfType<NekoButtonMaker>().PushNekoButton(nekoData, gameObject);
            }

        }
        // RarityStarNum indexes RarityStarImage directly, so the array needs an entry for every
        // value.
        SetRarityStar(nekoData);
        // The cursor source is found by name, so an object named Scroll View carrying
        // PageScrollRect must exist when SetUp runs.
        pageScrollRectCs = GameObject.Find("Scroll View").GetComponent<PageScrollRect>();
    }
    void Start()
    {
        GameObject fact = GameObject.Find("MainNekoFactory").gameObject;
        fac = fact.GetComponent<MainNekoFactory>();
        StartCoroutine("loop");
    }
    IEnumerator loop()
    {
        // The highlight image is chosen once, from the scene state at start, and the other
        // highlight stays disabled from then on.
        Image selectimage;
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            selectimage = SelectImageObj[0].GetComponent<Image>();
            SelectImageObj[1].GetComponent<Image>().enabled = false;
        }
        else
        {
            selectimage = SelectImageObj[1].GetComponent<Image>();
            SelectImageObj[0].GetComponent<Image>().enabled = false;
        }
        while (true)
        {

            if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
            {
                // Only the button whose cat matches the cursor id shows the highlight.
                NekoData.NekoId checkid = pageScrollRectCs.cursourid;
                if (nekoData.nekoId == checkid)
                {
                    selectimage.enabled = true;

                }
                else
                {
                    selectimage.enabled = false;
                }
            }
            else
            {
                // The highlight and number are cleared at the start of every frame, so a cat
                // removed from the park list loses them.
                selectimage.enabled = false;
                SelectImageObj[1].GetComponent<Flashing>().text.SetActive(false);
                // num counts from 1 through parkNekolist, giving the cat's position. For a list A,
                // B, C, the button for C shows 3; if the cat appears more than once, the last
                // match sets the number.
                int num = 0;

                foreach (NekoData.NekoId check in fac.parkNekolist)
                {
                    num++;
                    if (nekoData.nekoId == check)
                    {
                        selectimage.enabled = true;
                        SelectImageObj[1].GetComponent<Flashing>().text.SetActive(true);
                        GameObject text = SelectImageObj[1].GetComponent<Flashing>().text;
                        SelectNumber selectnum = text.GetComponent<SelectNumber>();
                        selectnum.Set(num);
                    }
                }
            }
            yield return null;
        }


    }
    //ネコボタンが押されたとき
    public void PushButton()
    {


        // Every press is forwarded first, before any change to the park list below.
        FindObjectOfType<NekoButtonMaker>().PushNekoButton(nekoData, this.gameObject);

        //ネコ図鑑シーンの場合は
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {

            pageScrollRectCs.cursourid = nekoData.nekoId;
        }
        //公園シーンの場合は
        else
        {
            //枠が空いている場合
            if (fac.parkNekolist.Count < nekoDictionaryCs.selectNum)
            {
                //同じのが図鑑のリスト内にあるか
                bool inList = false;
                // While there are free slots (count below selectNum), a press toggles the cat: a
                // listed cat is removed and an unlisted one is added. Removal also needs
                // CheckParkListSame to return true, adding needs it to return false, and a
                // successful change is forwarded once more.
                foreach (NekoData.NekoId checknekoid in fac.parkNekolist)
                {

                    if (checknekoid == nekoData.nekoId)
                    {
                        inList = true;

                    }

                }
                //同じのが図鑑のリスト内にある場合
                if (inList == true)
                {
                    //公園リスト内に同じネコがいないかどうか
                    if (fac.CheckParkListSame(nekoData.nekoId))
                    {
                        fac.parkNekolist.Remove(nekoData.nekoId);
                        FindObjectOfType<NekoButtonMaker>().PushNekoButton(nekoData, this.gameObject);
                    }
                }
                else
                //同じのが図鑑のリスト内にない場合
                {
                    //公園リスト内に同じネコがいないか
                    if (!fac.CheckParkListSame(nekoData.nekoId))
                    {
                        // Example with selectNum 3: pressing C on a list of A, B gives A, B, C;
                        // pressing C again removes it.
                        fac.parkNekolist.Add(nekoData.nekoId);
                        FindObjectOfType<NekoButtonMaker>().PushNekoButton(nekoData, this.gameObject);
                    }
                }
            }
            //枠が埋まっている場合
            else if (fac.parkNekolist.Count == nekoDictionaryCs.selectNum)
            {
                //同じのが図鑑のリスト内にあるか
                bool inList = false;
                // With every slot in use, only removal works, so a press on an unlisted cat
                // changes nothing. A count above selectNum skips both branches.
                foreach (NekoData.NekoId checknekoid in fac.parkNekolist)
                {
                    if (checknekoid == nekoData.nekoId)
                    {
                        inList = true;
                    }
                }
                if (inList == true)
                {
                    //公園リスト内に同じネコがいないかどうか
                    if (fac.CheckParkListSame(nekoData.nekoId))
                    {
                        fac.parkNekolist.Remove(nekoData.nekoId);
                        FindObjectOfType<NekoButtonMaker>().PushNekoButton(nekoData, this.gameObject);
                    }
                }

            }

        }
    }

    public void SetInteractable(bool flag)
    {
        // The button object must carry a Button component.
        gameObject.GetComponent<Button>().interactable = flag;
    }

    private void SetRarityStar(NekoData data)
    {
        RarityStar.sprite = RarityStarImage[(int)data.RarityStarNum];

    }
}
