/*
 * Fills the toy detail panel from a ToyData. TOY_NONE hides the image and text groups; any other
 * toy shows its sprite, sized by the toy's size, and its name. The flavour text and full colour
 * appear only when CollectToyNum reports at least one copy collected; otherwise a dark silhouette
 * and the secret image are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToyDetail : MonoBehaviour
{
    [SerializeField]
    private Image toyImage;
    [SerializeField]
    private Text toyName;
    [SerializeField]
    private Text flaver;
    [SerializeField]
    private GameObject SecretImage;


    [SerializeField]
    private GameObject ImageObj;
    [SerializeField]
    private GameObject TextObj;


    //引数に受け取ったToyDataのものを表示する
    public void SetUp( ToyData data )
    {
        //NullToyでない場合
        if(data.toyID != ToyData.ToyID.TOY_NONE){
            //表示する
            ImageObj.SetActive(true);
            TextObj.SetActive(true);

            //sceneに出力するデータ。Spriteを指定
            toyImage.sprite = data.GetToySprite();
    
            //SizeのCheckをする
            SizeCheck(data);

            toyName.text = data.toyName;

            // Only the collected count matters here, so toys placed on the field still count as
            // held.
            int num = CollectToyNum.instance.LoadToyNum(data.toyID);
            //所持数が0なら、シルエットを表示するだけにする
            if (num == 0) {
                SecretImage.SetActive( true );
                flaver.text = string.Empty;
                toyImage.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            else{
                SecretImage.SetActive(false);

                flaver.text = data.flaver1.text;

                toyImage.color = new Color(1, 1, 1, 1);
            }
        }
        //NullToyの場合
        else{
            ImageObj.SetActive(false);
            TextObj.SetActive(false);
        }
        
    }

    //SizeのCheck [ImageのSizeをToyDataのSizeで変える]
    private void SizeCheck( ToyData data )
    {
        // Sizes are 60, 100 and 160 units square; Size.ALL matches no case and leaves the last
        // size in place.
        switch (data.toySize){
            case ToyData.Size.SIZE_S:
                toyImage.GetComponent<RectTransform>().sizeDelta = new Vector3 (60, 60, 0);
                break;

            case ToyData.Size.SIZE_M:
                toyImage.GetComponent<RectTransform>().sizeDelta = new Vector3 (100, 100, 0);
                break;

            case ToyData.Size.SIZE_L:
                toyImage.GetComponent<RectTransform>().sizeDelta = new Vector3 (160, 160, 0);
                break;
        }
    }

    //表示している物を隠す
    public void SetRemove ()
    {
        // Clears only the two texts; the image, its colour and the shown groups stay as they are.
        toyName.text = string.Empty;
        flaver.text = string.Empty;
    }
}
