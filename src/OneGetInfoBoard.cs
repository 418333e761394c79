/*
 * Read-only board showing a gift's icon and "×count"; its back button just destroys the board.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneGetInfoBoard : MonoBehaviour
{
    [SerializeField]
    private Image itemImage;
    [SerializeField]
    private Text numText;
    public void SetUp(PresentObject obj)
    {
        itemImage.sprite = obj.GetPresentimage();
        numText.text = "×" + obj.dat.presentNum;
    }

    public void PushBackButton()
    {
        Destroy(gameObject);
    }
}
