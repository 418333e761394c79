/*
 * Confirmation board for claiming one gift. SetUp shows the icon and count taken from its
 * PresentObject. The get button applies and removes the gift through GivePresent and moves
 * tutorial stage 7 on to stage 8, while the back button closes the board without claiming.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneGetBoard : MonoBehaviour
{
    [SerializeField]
    private Image itemImage;
    [SerializeField]
    private Text numText;
    [System.NonSerialized]
    public PresentObject presentObj;
    private int num;

    public void SetUp(PresentObject obj)
    {
        presentObj = obj;
        itemImage.sprite = presentObj.GetPresentimage();
        numText.text = presentObj.dat.presentNum.ToString();
        num = presentObj.dat.presentNum;
    }

    public void PushGetButton()
    {
        presentObj.GivePresent();
        AudioManager.instance.PlaySE("01_decision");
        //チュートリアルのときのみ
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_7)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_8;
            TutorialMainManager.instance.SetTutorial6();
        }
        Destroy(gameObject);
    }

    public void PushBackButton()
    {
        AudioManager.instance.PlaySE("01_decision");
        Destroy(gameObject);
    }
}
